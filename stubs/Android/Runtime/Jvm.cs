// Stands in for the Java virtual machine under Mono.Android: a small managed JVM that keeps classes,
// method ids, static fields and object references (local and global, a fresh handle for each) and
// dispatches calls: virtual ones from the object's runtime class, non-virtual ones from the given class.
// Java objects are JObject (fields by name), Java strings are .NET strings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Android.Runtime
{
	enum RefKind { Local, Global }

	delegate object JBody (object self, object [] args);

	class JObject
	{
		public JClass Class;
		public readonly Dictionary<string, object> Fields = new Dictionary<string, object> ();

		public JObject (JClass javaClass)
		{
			Class = javaClass;
		}

		public T Get<T> (string name) => Fields.TryGetValue (name, out var value) && value != null ? (T) value : default (T);

		public JObject Set (string name, object value)
		{
			Fields [name] = value;
			return this;
		}
	}

	/// <summary>A Java exception on its way through the stand-in runtime.</summary>
	sealed class JavaThrow : System.Exception
	{
		public readonly JObject Throwable;

		public JavaThrow (JObject throwable) : base (throwable.Class.Name + ": " + throwable.Get<string> ("message"))
		{
			Throwable = throwable;
		}
	}

	sealed class JMethod
	{
		public JClass Owner;
		public string Name, Signature;
		public bool IsStatic;
		public JBody Body;
		public string Connector;
		public Type Declarer;
		public Delegate Native;
		public IntPtr Id;
		public char [] Parameters;
		public char Return;

		public bool IsAbstract => Body == null && Connector == null;

		public void Parse ()
		{
			var parameters = new List<char> ();
			int i = 1;
			while (Signature [i] != ')')
				parameters.Add (Skip (Signature, ref i));
			i++;
			Parameters = parameters.ToArray ();
			Return = Skip (Signature, ref i);
		}

		// Returns the letter of the type at i (L for objects and arrays) and moves past it.
		static char Skip (string signature, ref int i)
		{
			char letter = signature [i];
			if (letter == '[') {
				i++;
				Skip (signature, ref i);
				return 'L';
			}
			i = letter == 'L' ? signature.IndexOf (';', i) + 1 : i + 1;
			return letter;
		}
	}

	sealed class JClass : JObject
	{
		public readonly string Name;
		public JClass Super;
		public readonly List<JClass> Interfaces = new List<JClass> ();
		public bool IsInterface;
		public Type ManagedType;
		readonly Dictionary<(string, string), JMethod> methods = new Dictionary<(string, string), JMethod> ();
		readonly Dictionary<(string, string), JMethod> statics = new Dictionary<(string, string), JMethod> ();
		public readonly Dictionary<string, object> StaticFields = new Dictionary<string, object> ();

		public JClass (string name, JClass super) : base (null)
		{
			Name = name;
			Super = super;
		}

		public JClass Implements (params string [] names)
		{
			foreach (var name in names)
				Interfaces.Add (Jvm.Class (name));
			return this;
		}

		public JClass Method (string name, string signature, JBody body) => Add (name, signature, body, null, null, false);

		public JClass Abstract (string name, string signature) => Add (name, signature, null, null, null, false);

		public JClass Native (string name, string signature, string connector, Type declarer) => Add (name, signature, null, connector, declarer, false);

		public JClass Init (string signature, Action<JObject, object []> body) => Add ("<init>", signature, (self, a) => { body ((JObject) self, a); return null; }, null, null, false);

		public JClass Static (string name, string signature, Func<object [], object> body) => Add (name, signature, (self, a) => body (a), null, null, true);

		public JClass Field (string name, object value)
		{
			StaticFields [name] = value;
			return this;
		}

		JClass Add (string name, string signature, JBody body, string connector, Type declarer, bool isStatic)
		{
			var method = new JMethod { Owner = this, Name = name, Signature = signature, Body = body, Connector = connector, Declarer = declarer, IsStatic = isStatic };
			method.Parse ();
			(isStatic ? statics : methods) [(name, signature)] = method;
			return this;
		}

		/// <summary>Looks a method up from this class through its superclasses, then its interfaces.</summary>
		public JMethod Find (string name, string signature)
		{
			for (var c = this; c != null; c = c.Super)
				if (c.methods.TryGetValue ((name, signature), out var method))
					return method;
			for (var c = this; c != null; c = c.Super)
				foreach (var i in c.Interfaces)
					if (i.Find (name, signature) is JMethod declared)
						return declared;
			return null;
		}

		public JMethod FindStatic (string name, string signature)
		{
			for (var c = this; c != null; c = c.Super)
				if (c.statics.TryGetValue ((name, signature), out var method))
					return method;
			return null;
		}

		public bool IsAssignableTo (JClass other)
		{
			for (var c = this; c != null; c = c.Super)
				if (c == other || c.Interfaces.Any (i => i.IsAssignableTo (other)))
					return true;
			return false;
		}
	}

	static class Jvm
	{
		static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass> ();
		static readonly Dictionary<IntPtr, (object Target, RefKind Kind)> references = new Dictionary<IntPtr, (object, RefKind)> ();
		static readonly Dictionary<IntPtr, JMethod> methodIds = new Dictionary<IntPtr, JMethod> ();
		static readonly Dictionary<IntPtr, (JClass Class, string Name)> fieldIds = new Dictionary<IntPtr, (JClass, string)> ();
		static long next = 0x10000;
		internal static readonly IntPtr Env = new IntPtr (0x7e57);

		static Jvm ()
		{
			Framework.Define ();
			Sdk.PaymentSdk.Define ();
		}

		static IntPtr Next () => new IntPtr (next += 8);

		public static JClass Define (string name, string super = "java/lang/Object")
		{
			var javaClass = new JClass (name, super == null ? null : Class (super));
			classes [name] = javaClass;
			javaClass.Class = name == "java/lang/Class" ? javaClass : classes.GetValueOrDefault ("java/lang/Class");
			return javaClass;
		}

		public static JClass DefineInterface (string name, params string [] supers)
		{
			var javaInterface = Define (name, null);
			javaInterface.IsInterface = true;
			return javaInterface.Implements (supers);
		}

		public static JClass Class (string name)
		{
			if (classes.TryGetValue (name, out var javaClass))
				return javaClass;
			if (name.StartsWith ("["))
				return Define (name);
			return JavaPeers.ClassForName (name) ?? throw new TypeLoadException ("No Java class " + name + " in the stand-in runtime.");
		}

		public static bool IsDefined (string name) => classes.ContainsKey (name);

		public static JClass ClassOf (object target) => target switch {
			JClass _ => classes ["java/lang/Class"],
			JObject javaObject => javaObject.Class,
			string _ => classes ["java/lang/String"],
			_ => throw new ArgumentException ("Not a Java object: " + target),
		};

		public static IntPtr NewRef (object target, RefKind kind)
		{
			if (target == null)
				return IntPtr.Zero;
			var handle = Next ();
			references [handle] = (target, kind);
			return handle;
		}

		public static object Deref (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			if (!references.TryGetValue (handle, out var reference))
				throw new InvalidOperationException ($"Invalid JNI reference 0x{handle.ToInt64 ():x}: deleted or never made.");
			return reference.Target;
		}

		public static void DeleteRef (IntPtr handle, RefKind kind)
		{
			if (handle == IntPtr.Zero)
				return;
			if (!references.TryGetValue (handle, out var reference))
				throw new InvalidOperationException ($"Deleting JNI reference 0x{handle.ToInt64 ():x} twice or never made.");
			if (reference.Kind != kind)
				throw new InvalidOperationException ($"JNI reference 0x{handle.ToInt64 ():x} is {reference.Kind}, deleted as {kind}.");
			references.Remove (handle);
		}

		public static IntPtr IdOf (JMethod method)
		{
			if (method.Id == IntPtr.Zero) {
				method.Id = Next ();
				methodIds [method.Id] = method;
			}
			return method.Id;
		}

		public static JMethod Method (IntPtr id) => methodIds.TryGetValue (id, out var method) ? method : throw new InvalidOperationException ("Invalid method id.");

		public static IntPtr FieldId (JClass javaClass, string name)
		{
			for (var c = javaClass; c != null; c = c.Super)
				if (c.StaticFields.ContainsKey (name)) {
					var id = Next ();
					fieldIds [id] = (c, name);
					return id;
				}
			throw new MissingFieldException (javaClass.Name, name);
		}

		public static object StaticField (IntPtr id) => fieldIds [id].Class.StaticFields [fieldIds [id].Name];

		public static JObject Allocate (JClass javaClass)
		{
			// This stub rejects interfaces with an InvalidOperationException and lets abstract
			// classes through. JNI's AllocObject raises java.lang.InstantiationException for both.
			if (javaClass.IsInterface)
				throw new InvalidOperationException ("Cannot instantiate interface " + javaClass.Name);
			return new JObject (javaClass);
		}

		/// <summary>Creates a Java object through one of its class's constructors.</summary>
		public static JObject New (string className, string signature, params object [] args)
		{
			var instance = Allocate (Class (className));
			Construct (instance, instance.Class, signature, args);
			return instance;
		}

		public static void Construct (JObject instance, JClass from, string signature, object [] args)
		{
			var constructor = from.Find ("<init>", signature) ?? throw new MissingMethodException (from.Name, "<init>" + signature);
			Invoke (constructor, instance, args);
		}

		public static JavaThrow Throwable (string className, string signature, params object [] args) => new JavaThrow (New (className, signature, args));

		/// <summary>A virtual call made by Java code: looked up from the target's runtime class.</summary>
		public static object Call (object target, string name, string signature, params object [] args)
		{
			if (target == null)
				throw Throwable ("java/lang/NullPointerException", "(Ljava/lang/String;)V", "Calling " + name + " on null");
			var method = ClassOf (target).Find (name, signature) ?? throw new MissingMethodException (ClassOf (target).Name, name + signature);
			return Invoke (method, target, args);
		}

		public static object CallStatic (string className, string name, string signature, params object [] args)
		{
			var method = Class (className).FindStatic (name, signature) ?? throw new MissingMethodException (className, name + signature);
			return Invoke (method, null, args);
		}

		public static object Invoke (JMethod method, object self, object [] args)
		{
			if (method.Body != null)
				return method.Body (self, args);
			if (method.IsAbstract)
				throw Throwable ("java/lang/AbstractMethodError", "(Ljava/lang/String;)V", method.Owner.Name + "." + method.Name + method.Signature);
			return InvokeNative (method, self, args);
		}

		// A managed method bound through the binding's own connector: its handler gives the delegate that
		// is called with (env, this, arguments), each object passed as a fresh local reference.
		static object InvokeNative (JMethod method, object self, object [] args)
		{
			method.Native ??= Bind (method);
			var locals = new List<IntPtr> ();
			var values = new object [args.Length + 2];
			values [0] = Env;
			values [1] = Local (self, locals);
			for (int i = 0; i < args.Length; i++)
				values [i + 2] = method.Parameters [i] == 'L' ? Local (args [i], locals) : args [i];
			object result;
			try {
				result = method.Native.DynamicInvoke (values);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			} finally {
				foreach (var local in locals)
					DeleteRef (local, RefKind.Local);
			}
			if (method.Return != 'L')
				return result;
			// This stub requires the native result to be a local reference and deletes it here, so
			// a global one throws. A JVM accepts any live reference as the return value.
			var handle = (IntPtr) result;
			var value = Deref (handle);
			DeleteRef (handle, RefKind.Local);
			return value;
		}

		static IntPtr Local (object value, List<IntPtr> locals)
		{
			var handle = NewRef (value, RefKind.Local);
			if (handle != IntPtr.Zero)
				locals.Add (handle);
			return handle;
		}

		static Delegate Bind (JMethod method)
		{
			var handler = method.Connector;
			var type = method.Declarer;
			int colon = handler.IndexOf (':');
			if (colon >= 0) {
				type = Type.GetType (handler.Substring (colon + 1).Replace ('/', '+'), true);
				handler = handler.Substring (0, colon);
			}
			var getter = type.GetMethod (handler, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				?? throw new MissingMethodException (type.FullName, handler);
			try {
				return (Delegate) getter.Invoke (null, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}
	}
}

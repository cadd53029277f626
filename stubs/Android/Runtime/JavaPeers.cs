// Stands in for Mono.Android's peer management: managed peers of Java objects, the Java classes made
// for C# types (their natives bound through the [Register] connectors of the interfaces they implement
// and of the members they override), and the Java-name-to-type map that GetObject uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
	static class JavaPeers
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<object, IJavaObject> peers = new Dictionary<object, IJavaObject> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<string, List<Type>> registered = new Dictionary<string, List<Type>> ();
		static readonly Dictionary<Type, JClass> generated = new Dictionary<Type, JClass> ();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly> ();

		/// <summary>Takes a reference for a peer: a global one of its own, registering the peer for the object.</summary>
		public static IntPtr Attach (IJavaObject peer, IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return IntPtr.Zero;
			var target = Jvm.Deref (handle);
			var global = Jvm.NewRef (target, RefKind.Global);
			Release (handle, transfer);
			peers.TryAdd (target, peer);
			return global;
		}

		public static void Detach (IJavaObject peer, IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return;
			var target = Jvm.Deref (handle);
			if (peers.TryGetValue (target, out var registeredPeer) && registeredPeer == peer)
				peers.Remove (target);
			Jvm.DeleteRef (handle, RefKind.Global);
		}

		public static void Release (IntPtr handle, JniHandleOwnership transfer)
		{
			if (transfer == JniHandleOwnership.TransferLocalRef)
				Jvm.DeleteRef (handle, RefKind.Local);
			else if (transfer == JniHandleOwnership.TransferGlobalRef)
				Jvm.DeleteRef (handle, RefKind.Global);
		}

		/// <summary>The peer of the object if there is one; else the registered type of its class (or of a
		/// superclass) that fits, else the wanted type, its invoker standing in for an interface or abstract class.</summary>
		public static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type wanted)
		{
			if (handle == IntPtr.Zero)
				return null;
			var target = Jvm.Deref (handle);
			if (peers.TryGetValue (target, out var peer) && wanted.IsInstanceOfType (peer)) {
				Release (handle, transfer);
				return peer;
			}
			Type type = null;
			for (var c = Jvm.ClassOf (target); c != null && type == null; c = c.Super)
				type = TypeOf (c.Name) is Type t && wanted.IsAssignableFrom (t) ? t : null;
			type ??= wanted;
			if (type.IsInterface || type.IsAbstract)
				type = InvokerOf (type);
			var constructor = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null)
				?? throw new MissingMethodException (type.FullName, ".ctor(IntPtr, JniHandleOwnership)");
			try {
				return constructor.Invoke (new object [] { handle, transfer });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		static Type InvokerOf (Type type)
		{
			var name = type.IsInterface ? Register (type)?.Connector : null;
			var invoker = string.IsNullOrEmpty (name)
				? type.Assembly.GetType (type.FullName + "Invoker")
				: type.Assembly.GetType (name.Replace ('/', '+'));
			return invoker ?? throw new TypeLoadException ("No invoker for " + type.FullName);
		}

		// The class registered under a Java name; invokers share their interface's name and are skipped.
		static Type TypeOf (string name)
		{
			Scan ();
			if (generated.Values.FirstOrDefault (c => c.Name == name)?.ManagedType is Type made)
				return made;
			return registered.TryGetValue (name, out var types) ? types.FirstOrDefault (t => !t.IsInterface && !t.Name.EndsWith ("Invoker")) : null;
		}

		/// <summary>FindClass of a name the Java side has not defined: an interface declared by a binding,
		/// or the Java class of a managed type such as an implementor.</summary>
		public static JClass ClassForName (string name)
		{
			Scan ();
			if (!registered.TryGetValue (name, out var types))
				return null;
			var javaInterface = types.FirstOrDefault (t => t.IsInterface);
			if (javaInterface != null) {
				var supers = javaInterface.GetInterfaces ().Select (Register).Where (r => r != null).Select (r => r.Name).ToArray ();
				var declared = Jvm.DefineInterface (name, supers);
				foreach (var method in javaInterface.GetMethods ())
					if (Register (method) is RegisterAttribute r)
						declared.Abstract (r.Name, r.Signature);
				return declared;
			}
			var type = types.FirstOrDefault (t => !Register (t).DoNotGenerateAcw);
			return type == null ? null : ClassFor (type);
		}

		/// <summary>The Java class of a managed type: a bound class's own, or one made for a C# type.</summary>
		public static JClass ClassFor (Type type)
		{
			if (generated.TryGetValue (type, out var made))
				return made;
			var register = Register (type);
			if (register != null && register.DoNotGenerateAcw)
				return Jvm.Class (register.Name);
			var super = ClassFor (type.BaseType);
			var name = register?.Name ?? "managed/" + type.FullName.Replace ('.', '/').Replace ('+', '_');
			made = Jvm.Define (name, super.Name);
			made.ManagedType = type;
			generated [type] = made;
			foreach (var javaInterface in type.GetInterfaces ()) {
				if (Register (javaInterface) is not RegisterAttribute interfaceRegister)
					continue;
				made.Interfaces.Add (Jvm.Class (interfaceRegister.Name));
				foreach (var method in javaInterface.GetMethods ())
					if (Register (method) is RegisterAttribute r && !string.IsNullOrEmpty (r.Connector))
						made.Native (r.Name, r.Signature, r.Connector, javaInterface);
			}
			foreach (var method in type.GetMethods (Members)) {
				if (!method.IsVirtual || method.GetBaseDefinition ().DeclaringType == method.DeclaringType)
					continue;
				var parameters = method.GetParameters ().Select (p => p.ParameterType).ToArray ();
				for (var b = type.BaseType; b != null; b = b.BaseType) {
					var overridden = b.GetMethod (method.Name, Members, null, parameters, null);
					if (overridden == null || Register (overridden) is not RegisterAttribute r)
						continue;
					if (!string.IsNullOrEmpty (r.Connector))
						made.Native (r.Name, r.Signature, r.Connector, b);
					break;
				}
			}
			return made;
		}

		static RegisterAttribute Register (MemberInfo member) => member.GetCustomAttribute<RegisterAttribute> (false);

		static void Scan ()
		{
			var stub = typeof (JavaPeers).Assembly;
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				if (scanned.Contains (assembly))
					continue;
				scanned.Add (assembly);
				if (assembly != stub && !assembly.GetReferencedAssemblies ().Any (r => r.Name == stub.GetName ().Name))
					continue;
				Type [] types;
				try {
					types = assembly.GetTypes ();
				} catch (ReflectionTypeLoadException e) {
					types = e.Types.Where (t => t != null).ToArray ();
				}
				foreach (var type in types)
					if (Register (type) is RegisterAttribute r) {
						if (!registered.TryGetValue (r.Name, out var list))
							registered [r.Name] = list = new List<Type> ();
						list.Add (type);
					}
			}
		}
	}
}

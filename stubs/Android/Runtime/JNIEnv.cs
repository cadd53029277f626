// Stands in for Mono.Android's Android.Runtime surface (JNIEnv, JValue, JniHandleOwnership, IJavaObject,
// the Register/StringDef/GeneratedEnum attributes, JNINativeWrapper, JavaList), working on the stand-in JVM.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.All)]
	public sealed class StringDefAttribute : Attribute
	{
		public string Type { get; set; }
		public string [] Fields { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// This stub hands the delegate back unchanged, unlike Mono.Android, which wraps it so that
		/// a managed exception thrown by the callback is passed to the Java side rather than
		/// escaping.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	/// <summary>
	/// Only boolean, int, long, double and reference values are carried in this stub. JNI's jvalue
	/// also holds byte, char, short and float, and the B, C, S and F letters make Read throw.
	/// </summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] readonly bool z;
		[FieldOffset (0)] readonly int i;
		[FieldOffset (0)] readonly long j;
		[FieldOffset (0)] readonly double d;
		[FieldOffset (0)] readonly IntPtr l;

		public JValue (bool value) { this = default; z = value; }
		public JValue (int value) { this = default; i = value; }
		public JValue (long value) { this = default; j = value; }
		public JValue (double value) { this = default; d = value; }
		public JValue (IntPtr value) { this = default; l = value; }
		public JValue (IJavaObject value) { this = default; l = value == null ? IntPtr.Zero : value.Handle; }

		// The argument as the Java side sees it, read by the letter of its type in the signature.
		internal object Read (char letter) => letter switch {
			'Z' => z,
			'I' => i,
			'J' => j,
			'D' => d,
			'L' => Jvm.Deref (l),
			_ => throw new NotSupportedException ("JNI type " + letter),
		};
	}

	public static unsafe class JNIEnv
	{
		public static IntPtr FindClass (string classname) => Jvm.NewRef (Jvm.Class (classname), RefKind.Global);

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		static JClass ClassAt (IntPtr jclass) => (JClass) Jvm.Deref (jclass);

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
			=> Jvm.IdOf (ClassAt (kls).Find (name, signature) ?? throw new MissingMethodException (ClassAt (kls).Name, name + signature));

		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature)
			=> Jvm.IdOf (ClassAt (kls).FindStatic (name, signature) ?? throw new MissingMethodException (ClassAt (kls).Name, name + signature));

		/// <summary>
		/// The signature is ignored in this stub, so the field is found by name alone. JNI also
		/// matches the field's type.
		/// </summary>
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => Jvm.FieldId (ClassAt (kls), name);

		public static IntPtr GetStaticObjectField (IntPtr kls, IntPtr fieldID) => Jvm.NewRef (Jvm.StaticField (fieldID), RefKind.Local);

		public static IntPtr GetObjectClass (IntPtr jobject) => Jvm.NewRef (Jvm.ClassOf (Jvm.Deref (jobject)), RefKind.Local);

		public static IntPtr NewGlobalRef (IntPtr jobject) => Jvm.NewRef (Jvm.Deref (jobject), RefKind.Global);

		public static void DeleteGlobalRef (IntPtr jobject) => Jvm.DeleteRef (jobject, RefKind.Global);

		public static void DeleteLocalRef (IntPtr jobject) => Jvm.DeleteRef (jobject, RefKind.Local);

		/// <summary>
		/// A null object gives false in this stub, whereas JNI's IsInstanceOf returns true for
		/// null, since null can be cast to any class.
		/// </summary>
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => obj != IntPtr.Zero && Jvm.ClassOf (Jvm.Deref (obj)).IsAssignableTo (ClassAt (clazz));

		public static string GetClassNameFromInstance (IntPtr jobject) => Jvm.ClassOf (Jvm.Deref (jobject)).Name.Replace ('/', '.');

		public static IntPtr NewString (string text) => Jvm.NewRef (text, RefKind.Local);

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var text = (string) Jvm.Deref (value);
			JavaPeers.Release (value, transfer);
			return text;
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : Jvm.NewRef (Jvm.Deref (value.Handle), RefKind.Local);

		public static IntPtr NewArray (string [] array)
			=> array == null ? IntPtr.Zero : Jvm.NewRef (Jvm.Allocate (Jvm.Class ("[Ljava/lang/String;")).Set ("items", array.Cast<object> ().ToArray ()), RefKind.Local);

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var items = ((JObject) Jvm.Deref (array_ptr))?.Get<object []> ("items");
			JavaPeers.Release (array_ptr, transfer);
			if (items == null)
				return null;
			var copy = Array.CreateInstance (element_type, items.Length);
			Array.Copy (items, copy, items.Length);
			return copy;
		}

		public static void CopyArray (IntPtr src, string [] dest) => Array.Copy (((JObject) Jvm.Deref (src)).Get<object []> ("items"), dest, dest.Length);

		public static void CopyArray (string [] src, IntPtr dest) => Array.Copy (src, ((JObject) Jvm.Deref (dest)).Get<object []> ("items"), src.Length);

		// Creating objects: Start allocates (of a bound class, a managed type's class or a class by JNI name),
		// Finish runs the constructor once the managed peer holds the handle.

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => Allocate (ClassAt (jclass));
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters) => Allocate (ClassAt (jclass));
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) => Allocate (JavaPeers.ClassFor (type));
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue [] constructorParameters) => Allocate (JavaPeers.ClassFor (type));
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, JValue* constructorParameters) => Allocate (Jvm.Class (jniClassName));
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue [] constructorParameters) => Allocate (Jvm.Class (jniClassName));

		static IntPtr Allocate (JClass javaClass) => Jvm.NewRef (Jvm.Allocate (javaClass), RefKind.Local);

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
			=> Construct (instance, null, jniCtorSignature, constructorParameters);
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				Construct (instance, null, jniCtorSignature, p);
		}
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
			=> Construct (instance, ClassAt (jclass), Jvm.Method (constructorId).Signature, constructorParameters);
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				Construct (instance, ClassAt (jclass), Jvm.Method (constructorId).Signature, p);
		}

		static void Construct (IntPtr instance, JClass from, string signature, JValue* args)
		{
			var target = (JObject) Jvm.Deref (instance);
			from ??= target.Class;
			var constructor = from.Find ("<init>", signature) ?? throw new MissingMethodException (from.Name, "<init>" + signature);
			Managed (() => Jvm.Invoke (constructor, target, Read (constructor, args)));
		}

		static object [] Read (JMethod method, JValue* args)
		{
			var values = new object [method.Parameters.Length];
			for (int i = 0; i < values.Length; i++)
				values [i] = args [i].Read (method.Parameters [i]);
			return values;
		}

		// A Java exception that reaches managed code is thrown as its managed peer, the mapped managed type.
		static object Managed (Func<object> call)
		{
			try {
				return call ();
			} catch (JavaThrow thrown) {
				throw (System.Exception) JavaPeers.GetObject (Jvm.NewRef (thrown.Throwable, RefKind.Local), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Throwable));
			}
		}

		static object Call (IntPtr jobject, IntPtr jclass, IntPtr methodId, JValue* args)
		{
			var method = Jvm.Method (methodId);
			var target = Jvm.Deref (jobject);
			if (target == null)
				throw new NullReferenceException ("JNI call of " + method.Name + " on a null object.");
			var from = jclass == IntPtr.Zero ? Jvm.ClassOf (target) : ClassAt (jclass);
			var resolved = from.Find (method.Name, method.Signature) ?? throw new MissingMethodException (from.Name, method.Name + method.Signature);
			return Managed (() => Jvm.Invoke (resolved, target, Read (method, args)));
		}

		static object CallStatic (IntPtr jclass, IntPtr methodId, JValue* args)
		{
			var method = Jvm.Method (methodId);
			return Managed (() => Jvm.Invoke (method, null, Read (method, args)));
		}

		static IntPtr Local (object value) => Jvm.NewRef (value, RefKind.Local);

		static object Pinned (JValue [] args, Func<IntPtr, object> call)
		{
			fixed (JValue* p = args)
				return call ((IntPtr) p);
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => Call (jobject, IntPtr.Zero, jmethod, null);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call (jobject, IntPtr.Zero, jmethod, parms);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Pinned (parms, p => Call (jobject, IntPtr.Zero, jmethod, (JValue*) p));

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => Local (Call (jobject, IntPtr.Zero, jmethod, null));
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Local (Call (jobject, IntPtr.Zero, jmethod, parms));
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Local (Pinned (parms, p => Call (jobject, IntPtr.Zero, jmethod, (JValue*) p)));

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => (bool) Call (jobject, IntPtr.Zero, jmethod, null);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool) Call (jobject, IntPtr.Zero, jmethod, parms);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (bool) Pinned (parms, p => Call (jobject, IntPtr.Zero, jmethod, (JValue*) p));

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => Convert.ToInt32 (Call (jobject, IntPtr.Zero, jmethod, null));
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Convert.ToInt32 (Call (jobject, IntPtr.Zero, jmethod, parms));
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Convert.ToInt32 (Pinned (parms, p => Call (jobject, IntPtr.Zero, jmethod, (JValue*) p)));

		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod) => Convert.ToInt64 (Call (jobject, IntPtr.Zero, jmethod, null));
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Convert.ToInt64 (Call (jobject, IntPtr.Zero, jmethod, parms));
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Convert.ToInt64 (Pinned (parms, p => Call (jobject, IntPtr.Zero, jmethod, (JValue*) p)));

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call (jobject, jclass, jmethod, null);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call (jobject, jclass, jmethod, parms);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => Pinned (parms, p => Call (jobject, jclass, jmethod, (JValue*) p));

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Local (Call (jobject, jclass, jmethod, null));
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Local (Call (jobject, jclass, jmethod, parms));
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => Local (Pinned (parms, p => Call (jobject, jclass, jmethod, (JValue*) p)));

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (bool) Call (jobject, jclass, jmethod, null);
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (bool) Call (jobject, jclass, jmethod, parms);
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (bool) Pinned (parms, p => Call (jobject, jclass, jmethod, (JValue*) p));

		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Convert.ToInt32 (Call (jobject, jclass, jmethod, null));
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Convert.ToInt32 (Call (jobject, jclass, jmethod, parms));
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => Convert.ToInt32 (Pinned (parms, p => Call (jobject, jclass, jmethod, (JValue*) p)));

		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Convert.ToInt64 (Call (jobject, jclass, jmethod, null));
		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Convert.ToInt64 (Call (jobject, jclass, jmethod, parms));
		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => Convert.ToInt64 (Pinned (parms, p => Call (jobject, jclass, jmethod, (JValue*) p)));

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => Local (CallStatic (jclass, jmethod, null));
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Local (CallStatic (jclass, jmethod, parms));
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => Local (Pinned (parms, p => CallStatic (jclass, jmethod, (JValue*) p)));

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod) => CallStatic (jclass, jmethod, null);
		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => CallStatic (jclass, jmethod, parms);
		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => Pinned (parms, p => CallStatic (jclass, jmethod, (JValue*) p));
	}

	/// <summary>java.util.List of strings or Java objects, copied across.</summary>
	public class JavaList<T>
	{
		/// <summary>
		/// This stub returns a managed copy, so changes to the list never reach the Java object.
		/// Mono.Android's JavaList instead wraps the Java list itself.
		/// </summary>
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var javaList = (JObject) Jvm.Deref (handle);
			JavaPeers.Release (handle, transfer);
			if (javaList == null)
				return null;
			return javaList.Get<List<object>> ("items").Select (item => item is string || item == null
				? (T) item
				: (T) JavaPeers.GetObject (Jvm.NewRef (item, RefKind.Local), JniHandleOwnership.TransferLocalRef, typeof (T))).ToList ();
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			var values = items.Select (item => item is IJavaObject javaObject ? Jvm.Deref (javaObject.Handle) : (object) item).ToList ();
			return Jvm.NewRef (Jvm.Allocate (Jvm.Class ("java/util/ArrayList")).Set ("items", values), RefKind.Local);
		}
	}
}

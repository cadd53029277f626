// Stands in for Mono.Android's Java.Lang, Java.Lang.Annotation, Java.Util and Java.Interop surface:
// the peer base classes Java.Lang.Object and Java.Lang.Throwable and the few boxed types the binding uses.
using System;
using Android.Runtime;

namespace Java.Lang
{
	/// <summary>
	/// GetHashCode is .NET's own here, unlike Mono.Android, where it calls Java's hashCode; two
	/// Integer peers of one value hash apart.
	/// </summary>
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IDisposable
	{
		IntPtr handle;

		/// <summary>A C# object that Java can see: its Java peer is made from its own type's Java class.</summary>
		public Object ()
		{
			CreatePeer ("()V");
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Object", ref object_class);
		static IntPtr object_class;

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = JavaPeers.Attach (this, value, transfer);
		}

		internal void CreatePeer (string signature, params JValue [] args)
		{
			SetHandle (JNIEnv.StartCreateInstance (GetType (), signature, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, signature, args);
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing)
		{
			JavaPeers.Detach (this, handle);
			handle = IntPtr.Zero;
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T) JavaPeers.GetObject (handle, transfer, typeof (T));

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T) JavaPeers.GetObject (handle, transfer, typeof (T));

		public override string ToString () => JavaText (handle);

		/// <summary>The Java object's toString; a local reference given here is deleted.</summary>
		internal static string JavaText (IntPtr handle, bool local = false)
		{
			if (handle == IntPtr.Zero)
				return null;
			var javaClass = JNIEnv.GetObjectClass (handle);
			try {
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (handle, JNIEnv.GetMethodID (javaClass, "toString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (javaClass);
				if (local)
					JNIEnv.DeleteLocalRef (handle);
			}
		}
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IDisposable
	{
		IntPtr handle;

		/// <summary>
		/// InnerException stays null here, unlike Mono.Android, whose Throwable takes it from
		/// getCause.
		/// </summary>
		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Throwable", ref throwable_class);
		static IntPtr throwable_class;

		protected virtual Type ThresholdType => typeof (Throwable);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = JavaPeers.Attach (this, value, transfer);
		}

		/// <summary>The Java exception's own message (getMessage).</summary>
		public override string Message {
			get {
				var local = JNIEnv.GetObjectClass (handle);
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (handle, JNIEnv.GetMethodID (local, "getMessage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (local);
				}
			}
		}

		public override string ToString () => Object.JavaText (handle);

		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing)
		{
			JavaPeers.Detach (this, handle);
			handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		protected Exception (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed class Integer : Object
	{
		internal Integer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public Integer (int value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			CreatePeer ("(I)V", new JValue (value));
		}

		public int IntValue () => JNIEnv.CallIntMethod (Handle, JNIEnv.GetMethodID (JNIEnv.FindClass ("java/lang/Integer", ref integer_class), "intValue", "()I"));
		static IntPtr integer_class;
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object
	{
		internal Boolean (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public Boolean (bool value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			CreatePeer ("(Z)V", new JValue (value));
		}

		public bool BooleanValue () => JNIEnv.CallBooleanMethod (Handle, JNIEnv.GetMethodID (JNIEnv.FindClass ("java/lang/Boolean", ref boolean_class), "booleanValue", "()Z"));
		static IntPtr boolean_class;
	}

	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed class Double : Object
	{
		internal Double (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed class Class : Object
	{
		internal Class (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
	public interface ICharSequence : IJavaObject, IDisposable
	{
	}

	[Register ("java/lang/CharSequence", DoNotGenerateAcw = true)]
	internal sealed class ICharSequenceInvoker : Object, ICharSequence
	{
		public ICharSequenceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed class String : Object, ICharSequence
	{
		internal String (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Java.Lang.Annotation
{
	[Register ("java/lang/annotation/Annotation", "", "")]
	public interface IAnnotation : IJavaObject, IDisposable
	{
		Java.Lang.Class AnnotationType ();
		bool Equals (Java.Lang.Object obj);
		int GetHashCode ();
		string ToString ();
	}
}

namespace Java.Util
{
	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public class Date : Java.Lang.Object
	{
		protected Date (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>A date at the given milliseconds since 1970-01-01 UTC.</summary>
		public Date (long date) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			CreatePeer ("(J)V", new JValue (date));
		}

		public long Time => JNIEnv.CallLongMethod (Handle, JNIEnv.GetMethodID (JNIEnv.FindClass ("java/util/Date", ref date_class), "getTime", "()J"));
		static IntPtr date_class;
	}
}

namespace Java.Interop
{
	public static class EventHelper
	{
		/// <summary>The first handler makes the listener and hands it to Java; later ones join it.</summary>
		public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			if (implementor?.Target is not TImplementor listener) {
				listener = creator ();
				implementor = new WeakReference (listener, true);
				setListener (listener);
			}
			add (listener);
		}

		/// <summary>The last handler removed takes the listener back from Java.</summary>
		public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			if (implementor?.Target is not TImplementor listener)
				return;
			remove (listener);
			if (empty (listener)) {
				unsetListener (listener);
				implementor = null;
				listener.Dispose ();
			}
		}
	}
}

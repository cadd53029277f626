/*
 * Exposes the Java class com.stripe.android.RequestOptions and its nested builder to .NET through
 * JNI. Each static Builder overload converts its .NET strings into Java local string references
 * and calls the matching static Java builder method. It then wraps the returned Java builder,
 * whose Build method calls the Java build method to get a RequestOptions wrapper. Class handles
 * and method IDs are looked up by name and signature on first use and cached in fields. The nested
 * invoker wraps Java objects implementing the RequestType annotation and forwards annotationType,
 * equals, hashCode and toString in both directions through JNI.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android']/class[@name='RequestOptions']"
	[global::Android.Runtime.Register ("com/stripe/android/RequestOptions", DoNotGenerateAcw=true)]
	public class RequestOptions : global::Java.Lang.Object {

		/// <summary>
		/// Bound to the Java field TYPE_JSON; this and TypeQuery are the two values the StringDef
		/// attribute lists for the requestType parameters below.
		/// </summary>
		[global::Android.Runtime.Register ("TYPE_JSON")]
		public const string TypeJson = (string) "json_data";

		[global::Android.Runtime.Register ("TYPE_QUERY")]
		public const string TypeQuery = (string) "source";

	/// <summary>
	/// Zero until class_ref is first read, then holds the cached handle that FindClass fills in
	/// through the ref argument; new hides the member of the same name in the base type.
	/// </summary>
	internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// The ref overload reuses java_class_handle once it is set, so the class lookup by
				// name happens on first access.
				return JNIEnv.FindClass ("com/stripe/android/RequestOptions", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper is bound to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (global::Com.Stripe.Android.RequestOptions); }
		}

		/// <summary>
		/// Used to wrap an existing Java reference; transfer says whether this wrapper takes
		/// ownership of that handle.
		/// </summary>
		protected RequestOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static method ID for the one-argument builder, zero until the first call resolves it.
		/// </summary>
		static IntPtr id_builder_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='RequestOptions']/method[@name='builder' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("builder", "(Ljava/lang/String;)Lcom/stripe/android/RequestOptions$RequestOptionsBuilder;", "")]
		public static unsafe global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder Builder (string publishableApiKey)
		{
			// The JNI signature must match the Java method exactly; the lookup runs only while the
			// cached ID is still zero.
			if (id_builder_Ljava_lang_String_ == IntPtr.Zero)
				id_builder_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "builder", "(Ljava/lang/String;)Lcom/stripe/android/RequestOptions$RequestOptionsBuilder;");
			// NewString creates a Java string local reference, which the finally block releases.
			IntPtr native_publishableApiKey = JNIEnv.NewString (publishableApiKey);
			try {
				// One JValue slot per Java parameter, allocated on the stack for this call only.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_publishableApiKey);
				// TransferLocalRef hands ownership of the returned builder's local reference to
				// the managed wrapper, so it is not deleted here.
				global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_builder_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs even if the Java call throws, so the local reference for the key is always
				// released.
				JNIEnv.DeleteLocalRef (native_publishableApiKey);
			}
		}

		/// <summary>
		/// Each overload keeps its own cached ID because the three builder signatures differ.
		/// </summary>
		static IntPtr id_builder_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='RequestOptions']/method[@name='builder' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("builder", "(Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/RequestOptions$RequestOptionsBuilder;", "")]
		public static unsafe global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder Builder (string publishableApiKey, [global::Android.Runtime.StringDef (Type = "Com.Stripe.Android.RequestOptions", Fields = new string[] { "TypeQuery", "TypeJson" })] string requestType)
		{
			// Resolves the two-string builder on first call only.
			if (id_builder_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_builder_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "builder", "(Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/RequestOptions$RequestOptionsBuilder;");
			// Both strings become separate local references, and each one is deleted in the
			// finally block.
			IntPtr native_publishableApiKey = JNIEnv.NewString (publishableApiKey);
			IntPtr native_requestType = JNIEnv.NewString (requestType);
			try {
				// Slot order must follow the Java parameter order, key first and request type
				// second.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_publishableApiKey);
				__args [1] = new JValue (native_requestType);
				global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_builder_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_publishableApiKey);
				JNIEnv.DeleteLocalRef (native_requestType);
			}
		}

		static IntPtr id_builder_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='RequestOptions']/method[@name='builder' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("builder", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/RequestOptions$RequestOptionsBuilder;", "")]
		public static unsafe global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder Builder (string publishableApiKey, string stripeAccount, [global::Android.Runtime.StringDef (Type = "Com.Stripe.Android.RequestOptions", Fields = new string[] { "TypeQuery", "TypeJson" })] string requestType)
		{
			if (id_builder_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_builder_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "builder", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/RequestOptions$RequestOptionsBuilder;");
			IntPtr native_publishableApiKey = JNIEnv.NewString (publishableApiKey);
			IntPtr native_stripeAccount = JNIEnv.NewString (stripeAccount);
			IntPtr native_requestType = JNIEnv.NewString (requestType);
			try {
				// Three slots, filled in Java parameter order: key, account, request type.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_publishableApiKey);
				__args [1] = new JValue (native_stripeAccount);
				__args [2] = new JValue (native_requestType);
				// The returned builder reference is owned by the wrapper, as in the other
				// overloads.
				global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_builder_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// All three local references are deleted whether or not the Java call succeeds.
				JNIEnv.DeleteLocalRef (native_publishableApiKey);
				JNIEnv.DeleteLocalRef (native_stripeAccount);
				JNIEnv.DeleteLocalRef (native_requestType);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android']/class[@name='RequestOptions.RequestOptionsBuilder']"
		[global::Android.Runtime.Register ("com/stripe/android/RequestOptions$RequestOptionsBuilder", DoNotGenerateAcw=true)]
		public sealed class RequestOptionsBuilder : global::Java.Lang.Object {
	/// <summary>
	/// The nested class caches its own handle separately from the outer class, because it resolves
	/// a different Java class name containing the $ separator.
	/// </summary>
	internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/stripe/android/RequestOptions$RequestOptionsBuilder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (global::Com.Stripe.Android.RequestOptions.RequestOptionsBuilder); }
			}

			/// <summary>
			/// Internal constructor, so managed code gets builders by wrapping Java references such
			/// as those returned by Builder.
			/// </summary>
			internal RequestOptionsBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Instance method ID, cached statically and shared by every builder wrapper.
			/// </summary>
			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='RequestOptions.RequestOptionsBuilder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/stripe/android/RequestOptions;", "")]
			public unsafe global::Com.Stripe.Android.RequestOptions Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/stripe/android/RequestOptions;");
				// Calls build on the wrapped Java builder (Handle) and takes ownership of the
				// returned RequestOptions local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.RequestOptions> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='RequestOptions.RequestType']"
		public interface IRequestType : global::Java.Lang.Annotation.IAnnotation {
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='RequestOptions.RequestType']"
		[global::Android.Runtime.Register ("com/stripe/android/RequestOptions$RequestType", DoNotGenerateAcw=true)]
		internal class IRequestTypeInvoker : global::Java.Lang.Object, IRequestType {
			/// <summary>
			/// Per-instance global reference to the runtime class of the wrapped object, set in the
			/// constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;
			/// <summary>
			/// Resolved once when the type is initialized; Validate uses it for the instance check.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/RequestOptions$RequestType");

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IRequestTypeInvoker); }
			}

			/// <summary>
			/// Returns the managed IRequestType for a Java handle, with transfer deciding who owns
			/// that handle.
			/// </summary>
			public static new IRequestType GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IRequestType> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor initializer, before the base constructor, so an object
			/// of the wrong Java type throws InvalidCastException with both class names before the
			/// handle is taken.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.RequestOptions.RequestType"));
				return handle;
			}

			/// <summary>
			/// Zeroing class_ref after deleting it means a second Dispose call skips
			/// DeleteGlobalRef instead of deleting the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IRequestTypeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The local class reference is promoted to a global one so it stays valid after
				// the current JNI frame, then the local one is deleted at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate that lets Java call into n_AnnotationType, created on the first
			/// request.
			/// </summary>
			private static Delegate cb_annotationType;
#pragma warning disable 169
			/// <summary>
			/// Builds the delegate through JNINativeWrapper.CreateDelegate once and returns the
			/// same delegate afterwards.
			/// </summary>
			static Delegate GetAnnotationTypeHandler ()
			{
				if (cb_annotationType == null)
					cb_annotationType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AnnotationType);
				return cb_annotationType;
			}

			/// <summary>
			/// Entry point from Java: finds the managed object for native__this without taking
			/// ownership, calls AnnotationType, and returns the result as a new local reference.
			/// </summary>
			static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.RequestOptions.IRequestType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.RequestOptions.IRequestType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AnnotationType ());
			}
#pragma warning restore 169

			/// <summary>
			/// Instance field, not static, because the ID is looked up against this instance's own
			/// class_ref.
			/// </summary>
			IntPtr id_annotationType;
			public unsafe global::Java.Lang.Class AnnotationType ()
			{
				if (id_annotationType == IntPtr.Zero)
					id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
				// Calls annotationType on the wrapped object and wraps the returned Class, owning
				// its local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
			}

			private static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 169
			static Delegate GetEquals_Ljava_lang_Object_Handler ()
			{
				if (cb_equals_Ljava_lang_Object_ == null)
					cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Equals_Ljava_lang_Object_);
				return cb_equals_Ljava_lang_Object_;
			}

			/// <summary>
			/// Both handles are borrowed with DoNotTransfer because Java still owns them during the
			/// callback.
			/// </summary>
			static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
			{
				global::Com.Stripe.Android.RequestOptions.IRequestType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.RequestOptions.IRequestType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);			bool __ret = __this.Equals (p0);
				return __ret;
			}
#pragma warning restore 169

			IntPtr id_equals_Ljava_lang_Object_;
			/// <summary>
			/// Forwards to Java equals on the wrapped object, passing obj as the single argument.
			/// </summary>
			public unsafe bool Equals (global::Java.Lang.Object obj)
			{
				if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (obj);
				// The boolean result comes straight back from CallBooleanMethod.
				bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_equals_Ljava_lang_Object_, __args);
				return __ret;
			}

			private static Delegate cb_hashCode;
#pragma warning disable 169
			/// <summary>
			/// Creates the hashCode callback delegate once and reuses it.
			/// </summary>
			static Delegate GetGetHashCodeHandler ()
			{
				if (cb_hashCode == null)
					cb_hashCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetHashCode);
				return cb_hashCode;
			}

			/// <summary>
			/// Resolves the managed object for native__this and returns its GetHashCode result to
			/// Java.
			/// </summary>
			static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.RequestOptions.IRequestType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.RequestOptions.IRequestType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.GetHashCode ();
			}
#pragma warning restore 169

			IntPtr id_hashCode;
			public unsafe int GetHashCode ()
			{
				if (id_hashCode == IntPtr.Zero)
					id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_hashCode);
			}

			private static Delegate cb_toString;
#pragma warning disable 169
			/// <summary>
			/// Creates the toString callback delegate once and reuses it.
			/// </summary>
			static Delegate GetToStringHandler ()
			{
				if (cb_toString == null)
					cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
				return cb_toString;
			}

			static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.RequestOptions.IRequestType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.RequestOptions.IRequestType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed string is returned to Java as a new Java string local reference.
				return JNIEnv.NewString (__this.ToString ());
			}
#pragma warning restore 169

			IntPtr id_toString;
			public unsafe string ToString ()
			{
				if (id_toString == IntPtr.Zero)
					id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
				// GetString with TransferLocalRef turns the returned Java string into a .NET
				// string and releases its local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
			}

		}

	}
}

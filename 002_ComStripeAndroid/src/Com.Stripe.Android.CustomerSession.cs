/*
 * Exposes the Java class com.stripe.android.CustomerSession and its three nested interfaces to C#
 * through JNI. Each managed method looks up its Java method ID once, packs its arguments into a
 * stack JValue array and calls into Java. Each matching n_ method, reached through a Get…Handler
 * connector named in a Register attribute, carries calls from Java back into managed overrides or
 * implementations. For each nested interface there is a managed interface and an invoker that
 * wraps Java objects implementing it. The two listener interfaces also get an implementor that
 * turns callbacks into EventHandler calls. Strings and lists are turned into JNI local references
 * that are deleted after the Java call, while Java objects are passed by their existing handles.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Stripe.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']"
	[Register ("com/stripe/android/CustomerSession", DoNotGenerateAcw=true)]
	public class CustomerSession : Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/field[@name='ACTION_API_EXCEPTION']"
		[Register ("ACTION_API_EXCEPTION")]
		public const string ActionApiException = (string) "action_api_exception";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/field[@name='EVENT_SHIPPING_INFO_SAVED']"
		[Register ("EVENT_SHIPPING_INFO_SAVED")]
		public const string EventShippingInfoSaved = (string) "shipping_info_saved";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/field[@name='EXTRA_EXCEPTION']"
		[Register ("EXTRA_EXCEPTION")]
		public const string ExtraException = (string) "exception";
		/// <summary>
		/// Cache for the JNI class handle of CustomerSession. It stays IntPtr.Zero until the
		/// class_ref property is first read; the FindClass overload takes this field by ref and
		/// stores the handle there, so later reads skip the lookup.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Managed view of the Java nested interface CustomerRetrievalListener. The third Register
		/// argument names the invoker type the runtime builds when a Java object implementing this
		/// interface reaches C# without a managed peer. A managed class implementing it gets a Java
		/// peer that calls back through the connectors named on the members below.
		/// </summary>
		[Register ("com/stripe/android/CustomerSession$CustomerRetrievalListener", "", "Com.Stripe.Android.CustomerSession/ICustomerRetrievalListenerInvoker")]
		public interface ICustomerRetrievalListener : IJavaObject, IDisposable {
			/// <summary>
			/// The connector string has the form "method:type, assembly". The runtime calls
			/// GetOnCustomerRetrieved…Handler on the invoker in the StripeAndroid assembly to get
			/// the delegate that Java's onCustomerRetrieved is bound to.
			/// </summary>
			[Register ("onCustomerRetrieved", "(Lcom/stripe/android/model/Customer;)V", "GetOnCustomerRetrieved_Lcom_stripe_android_model_Customer_Handler:Com.Stripe.Android.CustomerSession/ICustomerRetrievalListenerInvoker, StripeAndroid")]
			void OnCustomerRetrieved (Com.Stripe.Android.Model.Customer p0);

			/// <summary>
			/// The Java method is onError(int, String), but it appears in C# as OnCustomerError.
			/// ISourceRetrievalListener also maps a Java onError to a differently named managed
			/// method, so a class can implement both interfaces without a clash. The managed name
			/// can change freely; the Register name and signature must stay as they are.
			/// </summary>
			[Register ("onError", "(ILjava/lang/String;)V", "GetOnCustomerError_ILjava_lang_String_Handler:Com.Stripe.Android.CustomerSession/ICustomerRetrievalListenerInvoker, StripeAndroid")]
			void OnCustomerError (int p0, string p1);

		}

		/// <summary>
		/// Wraps a Java object that implements CustomerRetrievalListener but has no managed class,
		/// and forwards each interface call through JNI. DoNotGenerateAcw stops a new Java class
		/// from being created for it, because it only points at existing Java objects.
		/// </summary>
		[Register ("com/stripe/android/CustomerSession$CustomerRetrievalListener", DoNotGenerateAcw=true)]
		internal class ICustomerRetrievalListenerInvoker : Java.Lang.Object, ICustomerRetrievalListener {

			/// <summary>
			/// The interface class is looked up once, when the invoker type is first used. It is
			/// read only by Validate, for the instance check.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/CustomerSession$CustomerRetrievalListener");

			/// <summary>
			/// A global reference to the concrete Java class of the wrapped object, not to the
			/// interface, so method IDs resolve against the real implementation. It must be global
			/// because it outlives the constructor's local reference frame; Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ICustomerRetrievalListenerInvoker); }
			}

			/// <summary>
			/// Turns a raw handle into a listener. If a managed peer is already registered for that
			/// Java object, it is returned; otherwise an invoker is built. The transfer argument
			/// says whether the caller's reference is taken over or only borrowed.
			/// </summary>
			public static ICustomerRetrievalListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the argument to the base constructor, before any handle is stored. A handle
			/// of the wrong Java type therefore throws InvalidCastException, naming both classes,
			/// and no half-built wrapper exists. For example, a handle to a java.lang.String is
			/// reported as that class against
			/// com.stripe.android.CustomerSession.CustomerRetrievalListener.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
							JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.CustomerSession.CustomerRetrievalListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the class reference once, then zeroes it. A second Dispose then skips the
			/// delete instead of freeing the same global reference twice. The base call afterwards
			/// releases the object handle itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Reads the class from Handle, which the base constructor has already set.
			/// GetObjectClass returns a local reference, so it is promoted to a global one and the
			/// local one is deleted at once, leaving no local references behind when construction
			/// ends.
			/// </summary>
			public ICustomerRetrievalListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Holds the delegate once it has been created, so every registration reuses the same
			/// wrapper.
			/// </summary>
			static Delegate cb_onCustomerRetrieved_Lcom_stripe_android_model_Customer_;
#pragma warning disable 0169
			/// <summary>
			/// Called by name, through the Register connector string, when the runtime binds Java's
			/// native callback. It builds the delegate lazily, using
			/// JNINativeWrapper.CreateDelegate to wrap n_OnCustomerRetrieved so that managed
			/// exceptions are marshalled back to Java instead of escaping across the native
			/// boundary.
			/// </summary>
			static Delegate GetOnCustomerRetrieved_Lcom_stripe_android_model_Customer_Handler ()
			{
				if (cb_onCustomerRetrieved_Lcom_stripe_android_model_Customer_ == null)
					cb_onCustomerRetrieved_Lcom_stripe_android_model_Customer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCustomerRetrieved_Lcom_stripe_android_model_Customer_);
				return cb_onCustomerRetrieved_Lcom_stripe_android_model_Customer_;
			}

			/// <summary>
			/// Entry point from Java. Both handles are borrowed (DoNotTransfer), so neither the
			/// receiver nor the Customer reference is deleted here; they belong to the JNI call
			/// frame. The call then reaches the managed implementation through the interface.
			/// </summary>
			static void n_OnCustomerRetrieved_Lcom_stripe_android_model_Customer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener __this = global::Java.Lang.Object.GetObject<Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Stripe.Android.Model.Customer p0 = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnCustomerRetrieved (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field rather than a static one, because class_ref is the concrete class
			/// of each wrapped object and two invokers may wrap different classes. It stays zero
			/// until the first call.
			/// </summary>
			IntPtr id_onCustomerRetrieved_Lcom_stripe_android_model_Customer_;
			/// <summary>
			/// The Customer is passed as an object JValue holding its existing handle. No Java
			/// object is created, so nothing has to be freed after the call.
			/// </summary>
			public unsafe void OnCustomerRetrieved (Com.Stripe.Android.Model.Customer p0)
			{
				if (id_onCustomerRetrieved_Lcom_stripe_android_model_Customer_ == IntPtr.Zero)
					id_onCustomerRetrieved_Lcom_stripe_android_model_Customer_ = JNIEnv.GetMethodID (class_ref, "onCustomerRetrieved", "(Lcom/stripe/android/model/Customer;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onCustomerRetrieved_Lcom_stripe_android_model_Customer_, __args);
			}

			/// <summary>
			/// Delegate cache for the error callback, filled on first request by the connector
			/// below.
			/// </summary>
			static Delegate cb_onError_ILjava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Binds Java's onError(int, String) to n_OnCustomerError. The delegate type
			/// Action&lt;IntPtr, IntPtr, int, IntPtr&gt; must match the JNI signature: env,
			/// receiver, int code and a string handle.
			/// </summary>
			static Delegate GetOnCustomerError_ILjava_lang_String_Handler ()
			{
				if (cb_onError_ILjava_lang_String_ == null)
					cb_onError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnCustomerError_ILjava_lang_String_);
				return cb_onError_ILjava_lang_String_;
			}

			/// <summary>
			/// The int arrives by value. The message handle is borrowed and copied into a managed
			/// string before dispatch, so the managed handler never keeps a JNI reference.
			/// </summary>
			static void n_OnCustomerError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener __this = global::Java.Lang.Object.GetObject<Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnCustomerError (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID for onError, resolved against this wrapper's own class_ref.
			/// </summary>
			IntPtr id_onError_ILjava_lang_String_;
			/// <summary>
			/// Creates a Java string for the message, passes it as the second slot, and deletes the
			/// local reference only after CallVoidMethod returns. Deleting it before the call would
			/// hand Java a dead reference.
			/// </summary>
			public unsafe void OnCustomerError (int p0, string p1)
			{
				if (id_onError_ILjava_lang_String_ == IntPtr.Zero)
					id_onError_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onError", "(ILjava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (Handle, id_onError_ILjava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The Java peer class registered under the mono/… name lets C# code handle
		/// CustomerRetrievalListener callbacks by setting delegate fields instead of implementing
		/// the interface. The object given at construction is passed as the sender of every event.
		/// </summary>
		[Register ("mono/com/stripe/android/CustomerSession_CustomerRetrievalListenerImplementor")]
		internal sealed class ICustomerRetrievalListenerImplementor : global::Java.Lang.Object, ICustomerRetrievalListener {
			object sender;

			/// <summary>
			/// Construction happens in two steps. StartCreateInstance yields the Java object
			/// handle, which the base constructor takes over through TransferLocalRef.
			/// FinishCreateInstance then runs the Java no-argument constructor "()V" on that
			/// handle, so the managed peer already exists while Java-side construction runs.
			/// </summary>
			public ICustomerRetrievalListenerImplementor (object sender) : base (
					JNIEnv.StartCreateInstance ("mono/com/stripe/android/CustomerSession_CustomerRetrievalListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// The sender is stored only after the Java object is fully built, so it is null
				// during FinishCreateInstance.
				this.sender = sender;
			}

			/// <summary>
			/// A public delegate field rather than an event, so it can be combined with += or
			/// replaced outright. Null means nobody is listening.
			/// </summary>
			public EventHandler<CustomerRetrievedEventArgs> OnCustomerRetrievedHandler;

			/// <summary>
			/// Copies the field to a local before the null test. If another thread clears the field
			/// between the test and the call, the saved delegate still runs and no
			/// NullReferenceException occurs. With no handler set, the callback from Java is
			/// dropped without error.
			/// </summary>
			public void OnCustomerRetrieved (Com.Stripe.Android.Model.Customer p0)
			{
				var __h = OnCustomerRetrievedHandler;
				if (__h != null)
					__h (sender, new CustomerRetrievedEventArgs (p0));
			}

			/// <summary>
			/// Subscribers for the error callback. They are stored and invoked the same way as
			/// OnCustomerRetrievedHandler.
			/// </summary>
			public EventHandler<CustomerErrorEventArgs> OnCustomerErrorHandler;

			/// <summary>
			/// Packs the code and message into CustomerErrorEventArgs in Java's order: P0 is the
			/// int and P1 the string.
			/// </summary>
			public void OnCustomerError (int p0, string p1)
			{
				var __h = OnCustomerErrorHandler;
				if (__h != null)
					__h (sender, new CustomerErrorEventArgs (p0, p1));
			}

			/// <summary>
			/// Returns true only when both handler fields are null. For example, with a retrieval
			/// handler set and the error handler null it returns false; once both are cleared it
			/// returns true.
			/// </summary>
			internal static bool __IsEmpty (ICustomerRetrievalListenerImplementor value)
			{
				return value.OnCustomerRetrievedHandler == null && value.OnCustomerErrorHandler == null;
			}
		}


		/// <summary>
		/// Carries the Customer from onCustomerRetrieved. It is set once in the constructor and
		/// exposed read-only as P0.
		/// </summary>
		public class CustomerRetrievedEventArgs : global::System.EventArgs {

			public CustomerRetrievedEventArgs (global::Com.Stripe.Android.Model.Customer p0)
			{
				this.p0 = p0;
			}
			global::Com.Stripe.Android.Model.Customer p0;
			public global::Com.Stripe.Android.Model.Customer P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Carries onError's arguments unchanged: P0 is the int code and P1 the message, both
		/// read-only after construction.
		/// </summary>
		public class CustomerErrorEventArgs : global::System.EventArgs {

			public CustomerErrorEventArgs (int p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			int p0;
			public int P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Every read calls FindClass with the java_class_handle cache, so only the first read
		/// performs a lookup. All method ID lookups and static calls in CustomerSession go through
		/// this property.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/CustomerSession", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// wrapper stands for. The virtual members compare ThresholdType with GetType() to choose
		/// between a direct call and a nonvirtual one.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CustomerSession); }
		}

		/// <summary>
		/// Wraps an existing Java instance; transfer says who owns javaReference. Because no public
		/// constructor is shown, managed code gets instances from Instance or from handles that
		/// come from Java.
		/// </summary>
		protected CustomerSession (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate cache for the getCachedCustomer override path.
		/// </summary>
		static Delegate cb_getCachedCustomer;
#pragma warning disable 0169
		/// <summary>
		/// Uses Func instead of Action because the Java method returns an object. The delegate's
		/// IntPtr result goes back to Java as the return handle.
		/// </summary>
		static Delegate GetGetCachedCustomerHandler ()
		{
			if (cb_getCachedCustomer == null)
				cb_getCachedCustomer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCachedCustomer);
			return cb_getCachedCustomer;
		}

		/// <summary>
		/// Runs when Java calls getCachedCustomer on a Java object whose managed peer subclasses
		/// CustomerSession. It reads the managed CachedCustomer, which may be overridden, and
		/// returns a new local reference from ToLocalJniHandle; that reference is handed to Java as
		/// the method's return value.
		/// </summary>
		static IntPtr n_GetCachedCustomer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.CustomerSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CachedCustomer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='getCachedCustomer' and count(parameter)=0]"
		public virtual unsafe global::Com.Stripe.Android.Model.Customer CachedCustomer {
			// Maps the property getter to Java's getCachedCustomer. The connector lets a managed
			// override of the property answer calls made from Java.
			[Register ("getCachedCustomer", "()Lcom/stripe/android/model/Customer;", "GetGetCachedCustomerHandler")]
			get {
				if (id_getCachedCustomer == IntPtr.Zero)
					id_getCachedCustomer = JNIEnv.GetMethodID (class_ref, "getCachedCustomer", "()Lcom/stripe/android/model/Customer;");
				try {
					// Chooses the call form. For a plain CustomerSession, GetType() equals
					// ThresholdType and a normal virtual call reaches the Java implementation. For
					// a managed subclass, say MySession : CustomerSession, GetType() is MySession,
					// so the Java method is called nonvirtually on ThresholdClass. A virtual call
					// would reach MySession's Java peer and come back into the managed override,
					// looping. Either way the returned local reference is taken over by the
					// wrapper (TransferLocalRef).
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (JNIEnv.CallObjectMethod  (Handle, id_getCachedCustomer), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCachedCustomer", "()Lcom/stripe/android/model/Customer;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		/// <summary>
		/// The method ID is stored statically because it belongs to the CustomerSession class and
		/// is valid for every instance. It is fetched only the first time the getter runs.
		/// </summary>
		static IntPtr id_getCachedCustomer;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='getInstance' and count(parameter)=0]"
		public static global::Com.Stripe.Android.CustomerSession Instance {
			// A static member, so there is no dispatch choice and no connector; the empty third
			// Register argument means C# cannot override it. Every read calls getInstance in Java;
			// the property stores nothing managed-side, and the returned local reference is owned
			// by the resulting wrapper.
			[Register ("getInstance", "()Lcom/stripe/android/CustomerSession;", "")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/stripe/android/CustomerSession;");
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		/// <summary>
		/// Obtained with GetStaticMethodID. An ID from GetMethodID would not be valid for
		/// CallStaticObjectMethod.
		/// </summary>
		static IntPtr id_getInstance;

		static Delegate cb_addCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for addCustomerSource. The delegate has six IntPtr parameters: env, receiver,
		/// Context, two strings and the listener.
		/// </summary>
		static Delegate GetAddCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_Handler ()
		{
			if (cb_addCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ == null)
				cb_addCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_);
			return cb_addCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_;
		}

		/// <summary>
		/// Unwraps the four Java arguments for a managed override. Context and listener become
		/// managed wrappers; if the listener is a plain Java object, it becomes an
		/// ISourceRetrievalListenerInvoker. Both strings are copied. The virtual call then reaches
		/// the override.
		/// </summary>
		static void n_AddCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_sourceId, IntPtr native_sourceType, IntPtr native_listener)
		{
			global::Com.Stripe.Android.CustomerSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string sourceId = JNIEnv.GetString (native_sourceId, JniHandleOwnership.DoNotTransfer);
			string sourceType = JNIEnv.GetString (native_sourceType, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.CustomerSession.ISourceRetrievalListener listener = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.ISourceRetrievalListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddCustomerSource (context, sourceId, sourceType, listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static cache for the addCustomerSource ID, filled on the first call from any instance.
		/// </summary>
		static IntPtr id_addCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='addCustomerSource' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.stripe.android.CustomerSession.SourceRetrievalListener']"
		[Register ("addCustomerSource", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/stripe/android/CustomerSession$SourceRetrievalListener;)V", "GetAddCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_Handler")]
		public virtual unsafe void AddCustomerSource (global::Android.Content.Context context, string sourceId, [global::Android.Runtime.StringDefAttribute (Type = "Com.Stripe.Android.Model.Source", Fields = new string[] { "Alipay",  "Card",  "ThreeDSecure",  "Giropay",  "SepaDebit",  "Ideal",  "Sofort",  "Bancontact",  "P24",  "Unknown", })] string sourceType, global::Com.Stripe.Android.CustomerSession.ISourceRetrievalListener listener)
		{
			if (id_addCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ == IntPtr.Zero)
				id_addCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ = JNIEnv.GetMethodID (class_ref, "addCustomerSource", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/stripe/android/CustomerSession$SourceRetrievalListener;)V");
			// Both Java strings are local references owned here. The finally block deletes both
			// whether the call returns or throws, so repeated calls do not fill the JNI local
			// reference table.
			IntPtr native_sourceId = JNIEnv.NewString (sourceId);
			IntPtr native_sourceType = JNIEnv.NewString (sourceType);
			try {
				// Slots follow the JNI signature order: Context, sourceId, sourceType, listener.
				// Context and listener pass their existing handles, and only the two strings
				// needed conversion. The stack array lives only for this call, which is enough
				// because the Java call is synchronous.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_sourceId);
				__args [2] = new JValue (native_sourceType);
				__args [3] = new JValue (listener);
				// The same virtual-or-nonvirtual choice as in CachedCustomer. On the nonvirtual
				// path the method ID is looked up again on each call instead of being read from
				// the static cache.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addCustomerSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addCustomerSource", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/stripe/android/CustomerSession$SourceRetrievalListener;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sourceId);
				JNIEnv.DeleteLocalRef (native_sourceType);
			}
		}

		static Delegate cb_addProductUsageTokenIfValid_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for addProductUsageTokenIfValid. Its delegate takes one string handle after
		/// env and receiver.
		/// </summary>
		static Delegate GetAddProductUsageTokenIfValid_Ljava_lang_String_Handler ()
		{
			if (cb_addProductUsageTokenIfValid_Ljava_lang_String_ == null)
				cb_addProductUsageTokenIfValid_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddProductUsageTokenIfValid_Ljava_lang_String_);
			return cb_addProductUsageTokenIfValid_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the borrowed token into a managed string and passes it to the virtual method, so
		/// a managed override sees the value Java sent.
		/// </summary>
		static void n_AddProductUsageTokenIfValid_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_token)
		{
			global::Com.Stripe.Android.CustomerSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string token = JNIEnv.GetString (native_token, JniHandleOwnership.DoNotTransfer);
			__this.AddProductUsageTokenIfValid (token);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static ID cache for addProductUsageTokenIfValid with signature (String)V.
		/// </summary>
		static IntPtr id_addProductUsageTokenIfValid_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='addProductUsageTokenIfValid' and count(parameter)=1 and parameter[1][@type='java.lang.String']"
		[Register ("addProductUsageTokenIfValid", "(Ljava/lang/String;)V", "GetAddProductUsageTokenIfValid_Ljava_lang_String_Handler")]
		public virtual unsafe void AddProductUsageTokenIfValid (string token)
		{
			if (id_addProductUsageTokenIfValid_Ljava_lang_String_ == IntPtr.Zero)
				id_addProductUsageTokenIfValid_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addProductUsageTokenIfValid", "(Ljava/lang/String;)V");
			IntPtr native_token = JNIEnv.NewString (token);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_token);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addProductUsageTokenIfValid_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addProductUsageTokenIfValid", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_token);
			}
		}

		static Delegate cb_deleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for deleteCustomerSource. Its five-parameter delegate matches env, receiver,
		/// Context, sourceId and listener.
		/// </summary>
		static Delegate GetDeleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_Handler ()
		{
			if (cb_deleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ == null)
				cb_deleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DeleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_);
			return cb_deleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_;
		}

		/// <summary>
		/// Rebuilds Context and ISourceRetrievalListener from borrowed handles and copies sourceId
		/// before calling the managed method.
		/// </summary>
		static void n_DeleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_sourceId, IntPtr native_listener)
		{
			global::Com.Stripe.Android.CustomerSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string sourceId = JNIEnv.GetString (native_sourceId, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.CustomerSession.ISourceRetrievalListener listener = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.ISourceRetrievalListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.DeleteCustomerSource (context, sourceId, listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static ID cache for deleteCustomerSource.
		/// </summary>
		static IntPtr id_deleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='deleteCustomerSource' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.stripe.android.CustomerSession.SourceRetrievalListener']"
		[Register ("deleteCustomerSource", "(Landroid/content/Context;Ljava/lang/String;Lcom/stripe/android/CustomerSession$SourceRetrievalListener;)V", "GetDeleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_Handler")]
		public virtual unsafe void DeleteCustomerSource (global::Android.Content.Context context, string sourceId, global::Com.Stripe.Android.CustomerSession.ISourceRetrievalListener listener)
		{
			// Has the same shape as AddCustomerSource but no sourceType, so there are three slots
			// and only sourceId needs a local string. The finally block frees it.
			if (id_deleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ == IntPtr.Zero)
				id_deleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_ = JNIEnv.GetMethodID (class_ref, "deleteCustomerSource", "(Landroid/content/Context;Ljava/lang/String;Lcom/stripe/android/CustomerSession$SourceRetrievalListener;)V");
			IntPtr native_sourceId = JNIEnv.NewString (sourceId);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_sourceId);
				__args [2] = new JValue (listener);
				// A managed subclass of CustomerSession takes the nonvirtual path here, as in the
				// other instance methods.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_deleteCustomerSource_Landroid_content_Context_Ljava_lang_String_Lcom_stripe_android_CustomerSession_SourceRetrievalListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteCustomerSource", "(Landroid/content/Context;Ljava/lang/String;Lcom/stripe/android/CustomerSession$SourceRetrievalListener;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sourceId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='endCustomerSession' and count(parameter)=0]"
		[Register ("endCustomerSession", "()V", "")]
		public static unsafe void EndCustomerSession ()
		{
			if (id_endCustomerSession == IntPtr.Zero)
				id_endCustomerSession = JNIEnv.GetStaticMethodID (class_ref, "endCustomerSession", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_endCustomerSession);
			} finally {
			}
		}
		/// <summary>
		/// Cached static method ID for endCustomerSession.
		/// </summary>
		static IntPtr id_endCustomerSession;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='initCustomerSession' and count(parameter)=1 and parameter[1][@type='com.stripe.android.EphemeralKeyProvider']"
		[Register ("initCustomerSession", "(Lcom/stripe/android/EphemeralKeyProvider;)V", "")]
		public static unsafe void InitCustomerSession (global::Com.Stripe.Android.IEphemeralKeyProvider keyProvider)
		{
			if (id_initCustomerSession_Lcom_stripe_android_EphemeralKeyProvider_ == IntPtr.Zero)
				id_initCustomerSession_Lcom_stripe_android_EphemeralKeyProvider_ = JNIEnv.GetStaticMethodID (class_ref, "initCustomerSession", "(Lcom/stripe/android/EphemeralKeyProvider;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (keyProvider);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_initCustomerSession_Lcom_stripe_android_EphemeralKeyProvider_, __args);
			} finally {
			}
		}
		/// <summary>
		/// Cached static ID for initCustomerSession with signature (EphemeralKeyProvider)V.
		/// </summary>
		static IntPtr id_initCustomerSession_Lcom_stripe_android_EphemeralKeyProvider_;

		static Delegate cb_onKeyError_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnKeyError_ILjava_lang_String_Handler ()
		{
			if (cb_onKeyError_ILjava_lang_String_ == null)
				cb_onKeyError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnKeyError_ILjava_lang_String_);
			return cb_onKeyError_ILjava_lang_String_;
		}

		/// <summary>
		/// Lets Java's onKeyError reach a managed override. The code passes through unchanged and
		/// the message is copied from the borrowed handle.
		/// </summary>
		static void n_OnKeyError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int errorCode, IntPtr native_errorMessage)
		{
			global::Com.Stripe.Android.CustomerSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string errorMessage = JNIEnv.GetString (native_errorMessage, JniHandleOwnership.DoNotTransfer);
			__this.OnKeyError (errorCode, errorMessage);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static ID cache for onKeyError.
		/// </summary>
		static IntPtr id_onKeyError_ILjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='onKeyError' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']"
		[Register ("onKeyError", "(ILjava/lang/String;)V", "GetOnKeyError_ILjava_lang_String_Handler")]
		public virtual unsafe void OnKeyError (int errorCode, string errorMessage)
		{
			if (id_onKeyError_ILjava_lang_String_ == IntPtr.Zero)
				id_onKeyError_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onKeyError", "(ILjava/lang/String;)V");
			IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (errorCode);
				__args [1] = new JValue (native_errorMessage);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onKeyError_ILjava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onKeyError", "(ILjava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_errorMessage);
			}
		}

		static Delegate cb_retrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for retrieveCurrentCustomer. It takes a single listener handle.
		/// </summary>
		static Delegate GetRetrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_Handler ()
		{
			if (cb_retrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ == null)
				cb_retrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RetrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_);
			return cb_retrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_;
		}

		/// <summary>
		/// The listener may come from Java as any CustomerRetrievalListener. GetObject returns its
		/// managed peer when one exists, otherwise an invoker.
		/// </summary>
		static void n_RetrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Stripe.Android.CustomerSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener listener = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RetrieveCurrentCustomer (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static ID cache for retrieveCurrentCustomer.
		/// </summary>
		static IntPtr id_retrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='retrieveCurrentCustomer' and count(parameter)=1 and parameter[1][@type='com.stripe.android.CustomerSession.CustomerRetrievalListener']"
		[Register ("retrieveCurrentCustomer", "(Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V", "GetRetrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_Handler")]
		public virtual unsafe void RetrieveCurrentCustomer (global::Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener listener)
		{
			if (id_retrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ == IntPtr.Zero)
				id_retrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ = JNIEnv.GetMethodID (class_ref, "retrieveCurrentCustomer", "(Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (listener);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_retrieveCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "retrieveCurrentCustomer", "(Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setCustomerDefaultSource. Like addCustomerSource it has six parameters,
		/// but the last is a CustomerRetrievalListener.
		/// </summary>
		static Delegate GetSetCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_Handler ()
		{
			if (cb_setCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ == null)
				cb_setCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_);
			return cb_setCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_;
		}

		/// <summary>
		/// The same unwrapping as n_AddCustomerSource, except that the listener is rebuilt as
		/// ICustomerRetrievalListener, as the JNI signature requires.
		/// </summary>
		static void n_SetCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_sourceId, IntPtr native_sourceType, IntPtr native_listener)
		{
			global::Com.Stripe.Android.CustomerSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string sourceId = JNIEnv.GetString (native_sourceId, JniHandleOwnership.DoNotTransfer);
			string sourceType = JNIEnv.GetString (native_sourceType, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener listener = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomerDefaultSource (context, sourceId, sourceType, listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static ID cache for setCustomerDefaultSource.
		/// </summary>
		static IntPtr id_setCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='setCustomerDefaultSource' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.stripe.android.CustomerSession.CustomerRetrievalListener']"
		[Register ("setCustomerDefaultSource", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V", "GetSetCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_Handler")]
		public virtual unsafe void SetCustomerDefaultSource (global::Android.Content.Context context, string sourceId, [global::Android.Runtime.StringDefAttribute (Type = "Com.Stripe.Android.Model.Source", Fields = new string[] { "Alipay",  "Card",  "ThreeDSecure",  "Giropay",  "SepaDebit",  "Ideal",  "Sofort",  "Bancontact",  "P24",  "Unknown", })] string sourceType, global::Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener listener)
		{
			if (id_setCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ == IntPtr.Zero)
				id_setCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ = JNIEnv.GetMethodID (class_ref, "setCustomerDefaultSource", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V");
			IntPtr native_sourceId = JNIEnv.NewString (sourceId);
			IntPtr native_sourceType = JNIEnv.NewString (sourceType);
			try {
				// Slot order follows the JNI signature: Context, sourceId, sourceType, listener.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_sourceId);
				__args [2] = new JValue (native_sourceType);
				__args [3] = new JValue (listener);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCustomerDefaultSource_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomerDefaultSource", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sourceId);
				JNIEnv.DeleteLocalRef (native_sourceType);
			}
		}

		static Delegate cb_setCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setCustomerShippingInformation. It takes two object handles.
		/// </summary>
		static Delegate GetSetCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_Handler ()
		{
			if (cb_setCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_ == null)
				cb_setCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_);
			return cb_setCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_;
		}

		/// <summary>
		/// Wraps both borrowed handles, Context and ShippingInformation, and calls the managed
		/// method. No strings are copied.
		/// </summary>
		static void n_SetCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_shippingInformation)
		{
			global::Com.Stripe.Android.CustomerSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.Model.ShippingInformation shippingInformation = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (native_shippingInformation, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomerShippingInformation (context, shippingInformation);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static ID cache for setCustomerShippingInformation.
		/// </summary>
		static IntPtr id_setCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='setCustomerShippingInformation' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.stripe.android.model.ShippingInformation']"
		[Register ("setCustomerShippingInformation", "(Landroid/content/Context;Lcom/stripe/android/model/ShippingInformation;)V", "GetSetCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_Handler")]
		public virtual unsafe void SetCustomerShippingInformation (global::Android.Content.Context context, global::Com.Stripe.Android.Model.ShippingInformation shippingInformation)
		{
			if (id_setCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_ == IntPtr.Zero)
				id_setCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_ = JNIEnv.GetMethodID (class_ref, "setCustomerShippingInformation", "(Landroid/content/Context;Lcom/stripe/android/model/ShippingInformation;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (shippingInformation);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCustomerShippingInformation_Landroid_content_Context_Lcom_stripe_android_model_ShippingInformation_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomerShippingInformation", "(Landroid/content/Context;Lcom/stripe/android/model/ShippingInformation;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_updateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for updateCurrentCustomer. Its delegate has the same shape as
		/// retrieveCurrentCustomer's but is cached in a separate field.
		/// </summary>
		static Delegate GetUpdateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_Handler ()
		{
			if (cb_updateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ == null)
				cb_updateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_);
			return cb_updateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_;
		}

		/// <summary>
		/// Turns the borrowed listener handle into a managed ICustomerRetrievalListener and calls
		/// the virtual method.
		/// </summary>
		static void n_UpdateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Stripe.Android.CustomerSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener listener = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.UpdateCurrentCustomer (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static ID cache for updateCurrentCustomer. It differs from the retrieveCurrentCustomer
		/// ID even though the signatures match.
		/// </summary>
		static IntPtr id_updateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='CustomerSession']/method[@name='updateCurrentCustomer' and count(parameter)=1 and parameter[1][@type='com.stripe.android.CustomerSession.CustomerRetrievalListener']"
		[Register ("updateCurrentCustomer", "(Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V", "GetUpdateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_Handler")]
		public virtual unsafe void UpdateCurrentCustomer (global::Com.Stripe.Android.CustomerSession.ICustomerRetrievalListener listener)
		{
			if (id_updateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ == IntPtr.Zero)
				id_updateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_ = JNIEnv.GetMethodID (class_ref, "updateCurrentCustomer", "(Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (listener);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_updateCurrentCustomer_Lcom_stripe_android_CustomerSession_CustomerRetrievalListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateCurrentCustomer", "(Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Managed view of SourceRetrievalListener, used by AddCustomerSource and
		/// DeleteCustomerSource. Java's onError is renamed OnSourceError here.
		/// </summary>
		[Register ("com/stripe/android/CustomerSession$SourceRetrievalListener", "", "Com.Stripe.Android.CustomerSession/ISourceRetrievalListenerInvoker")]
		public interface ISourceRetrievalListener : IJavaObject, IDisposable {
			/// <summary>
			/// Although this is Java's onError, the connector is named GetOnSourceError…Handler, so
			/// it cannot be confused with the customer listener's onError connector.
			/// </summary>
			[Register ("onError", "(ILjava/lang/String;)V", "GetOnSourceError_ILjava_lang_String_Handler:Com.Stripe.Android.CustomerSession/ISourceRetrievalListenerInvoker, StripeAndroid")]
			void OnSourceError (int p0, string p1);

			[Register ("onSourceRetrieved", "(Lcom/stripe/android/model/Source;)V", "GetOnSourceRetrieved_Lcom_stripe_android_model_Source_Handler:Com.Stripe.Android.CustomerSession/ISourceRetrievalListenerInvoker, StripeAndroid")]
			void OnSourceRetrieved (Com.Stripe.Android.Model.Source p0);

		}

		/// <summary>
		/// Invoker for SourceRetrievalListener objects that exist only in Java. Its setup, class
		/// reference and disposal follow the same rules as ICustomerRetrievalListenerInvoker.
		/// </summary>
		[Register ("com/stripe/android/CustomerSession$SourceRetrievalListener", DoNotGenerateAcw=true)]
		internal class ISourceRetrievalListenerInvoker : Java.Lang.Object, ISourceRetrievalListener {

			/// <summary>
			/// The interface class is looked up once per type, for Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/CustomerSession$SourceRetrievalListener");

			/// <summary>
			/// A global reference to the wrapped object's own class. It is released in Dispose.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ISourceRetrievalListenerInvoker); }
			}

			public static ISourceRetrievalListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Stripe.Android.CustomerSession.ISourceRetrievalListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles that do not implement SourceRetrievalListener. For example, a
			/// CustomerRetrievalListener handle fails here even though it also declares
			/// onError(int, String), because the two are separate Java types.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
							JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.CustomerSession.SourceRetrievalListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference at most once, then lets the base class release
			/// the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validates the handle, then turns the local class reference into a global one and
			/// deletes the local one.
			/// </summary>
			public ISourceRetrievalListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// This static field belongs to this nested class. It does not share storage with the
			/// field of the same name in ICustomerRetrievalListenerInvoker.
			/// </summary>
			static Delegate cb_onError_ILjava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the onError delegate for n_OnSourceError on first request and reuses it
			/// afterwards.
			/// </summary>
			static Delegate GetOnSourceError_ILjava_lang_String_Handler ()
			{
				if (cb_onError_ILjava_lang_String_ == null)
					cb_onError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnSourceError_ILjava_lang_String_);
				return cb_onError_ILjava_lang_String_;
			}

			/// <summary>
			/// The code passes through unchanged and the message is copied from the borrowed handle
			/// before OnSourceError is dispatched.
			/// </summary>
			static void n_OnSourceError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				Com.Stripe.Android.CustomerSession.ISourceRetrievalListener __this = global::Java.Lang.Object.GetObject<Com.Stripe.Android.CustomerSession.ISourceRetrievalListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnSourceError (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance onError ID, resolved against this wrapper's class_ref.
			/// </summary>
			IntPtr id_onError_ILjava_lang_String_;
			/// <summary>
			/// Converts the message to a local Java string, calls onError, and then deletes the
			/// string.
			/// </summary>
			public unsafe void OnSourceError (int p0, string p1)
			{
				if (id_onError_ILjava_lang_String_ == IntPtr.Zero)
					id_onError_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onError", "(ILjava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (Handle, id_onError_ILjava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
			}

			static Delegate cb_onSourceRetrieved_Lcom_stripe_android_model_Source_;
#pragma warning disable 0169
			/// <summary>
			/// Connector binding Java's onSourceRetrieved to n_OnSourceRetrieved.
			/// </summary>
			static Delegate GetOnSourceRetrieved_Lcom_stripe_android_model_Source_Handler ()
			{
				if (cb_onSourceRetrieved_Lcom_stripe_android_model_Source_ == null)
					cb_onSourceRetrieved_Lcom_stripe_android_model_Source_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSourceRetrieved_Lcom_stripe_android_model_Source_);
				return cb_onSourceRetrieved_Lcom_stripe_android_model_Source_;
			}

			/// <summary>
			/// Wraps the borrowed Source handle and hands it to the managed implementation.
			/// </summary>
			static void n_OnSourceRetrieved_Lcom_stripe_android_model_Source_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				Com.Stripe.Android.CustomerSession.ISourceRetrievalListener __this = global::Java.Lang.Object.GetObject<Com.Stripe.Android.CustomerSession.ISourceRetrievalListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Stripe.Android.Model.Source p0 = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Source> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnSourceRetrieved (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID for onSourceRetrieved.
			/// </summary>
			IntPtr id_onSourceRetrieved_Lcom_stripe_android_model_Source_;
			/// <summary>
			/// Passes the Source by its existing handle, so there is nothing to free afterwards.
			/// </summary>
			public unsafe void OnSourceRetrieved (Com.Stripe.Android.Model.Source p0)
			{
				if (id_onSourceRetrieved_Lcom_stripe_android_model_Source_ == IntPtr.Zero)
					id_onSourceRetrieved_Lcom_stripe_android_model_Source_ = JNIEnv.GetMethodID (class_ref, "onSourceRetrieved", "(Lcom/stripe/android/model/Source;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_onSourceRetrieved_Lcom_stripe_android_model_Source_, __args);
			}
		}

		/// <summary>
		/// Java peer for SourceRetrievalListener that raises the two handler fields, using the
		/// sender given at construction.
		/// </summary>
		[Register ("mono/com/stripe/android/CustomerSession_SourceRetrievalListenerImplementor")]
		internal sealed class ISourceRetrievalListenerImplementor : global::Java.Lang.Object, ISourceRetrievalListener {
			object sender;

			/// <summary>
			/// Uses the same two-step creation as the customer implementor, with this type's own
			/// mono/… class name.
			/// </summary>
			public ISourceRetrievalListenerImplementor (object sender) : base (
					JNIEnv.StartCreateInstance ("mono/com/stripe/android/CustomerSession_SourceRetrievalListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Handlers for onError, called with SourceErrorEventArgs. Null means the callback is
			/// ignored.
			/// </summary>
			public EventHandler<SourceErrorEventArgs> OnSourceErrorHandler;

			/// <summary>
			/// Reads the field once into a local so that a concurrent reset cannot null it between
			/// the test and the call.
			/// </summary>
			public void OnSourceError (int p0, string p1)
			{
				var __h = OnSourceErrorHandler;
				if (__h != null)
					__h (sender, new SourceErrorEventArgs (p0, p1));
			}

			/// <summary>
			/// Handlers for onSourceRetrieved.
			/// </summary>
			public EventHandler<SourceRetrievedEventArgs> OnSourceRetrievedHandler;

			/// <summary>
			/// Packs the Source into SourceRetrievedEventArgs and raises the saved handler, if
			/// there is one.
			/// </summary>
			public void OnSourceRetrieved (Com.Stripe.Android.Model.Source p0)
			{
				var __h = OnSourceRetrievedHandler;
				if (__h != null)
					__h (sender, new SourceRetrievedEventArgs (p0));
			}

			/// <summary>
			/// Returns true only when neither handler is set. Either handler alone makes it false.
			/// </summary>
			internal static bool __IsEmpty (ISourceRetrievalListenerImplementor value)
			{
				return value.OnSourceErrorHandler == null && value.OnSourceRetrievedHandler == null;
			}
		}


		/// <summary>
		/// P0 and P1 hold onError's int and string in call order, and are read-only.
		/// </summary>
		public class SourceErrorEventArgs : global::System.EventArgs {

			public SourceErrorEventArgs (int p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			int p0;
			public int P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Holds the Source from onSourceRetrieved as read-only P0.
		/// </summary>
		public class SourceRetrievedEventArgs : global::System.EventArgs {

			public SourceRetrievedEventArgs (global::Com.Stripe.Android.Model.Source p0)
			{
				this.p0 = p0;
			}
			global::Com.Stripe.Android.Model.Source p0;
			public global::Com.Stripe.Android.Model.Source P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Managed view of StripeApiProxy. Unlike the session methods, which report through
		/// listeners, its five methods each return a Customer or Source directly. The parameters
		/// have no names, so their meaning comes only from their types and positions.
		/// </summary>
		[Register ("com/stripe/android/CustomerSession$StripeApiProxy", "", "Com.Stripe.Android.CustomerSession/IStripeApiProxyInvoker")]
		public interface IStripeApiProxy : IJavaObject, IDisposable {

			/// <summary>
			/// The first parameter is a Context, followed by two strings, a List of strings and
			/// three more strings; the result is a Source.
			/// </summary>
			[Register ("addCustomerSourceWithKey", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/model/Source;", "GetAddCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Stripe.Android.CustomerSession/IStripeApiProxyInvoker, StripeAndroid")]
			Com.Stripe.Android.Model.Source AddCustomerSourceWithKey (global::Android.Content.Context p0, string p1, string p2, IList<string> p3, string p4, string p5, string p6);

			/// <summary>
			/// Has the same leading parameters as addCustomerSourceWithKey but one string fewer,
			/// and also returns a Source.
			/// </summary>
			[Register ("deleteCustomerSourceWithKey", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/model/Source;", "GetDeleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Handler:Com.Stripe.Android.CustomerSession/IStripeApiProxyInvoker, StripeAndroid")]
			Com.Stripe.Android.Model.Source DeleteCustomerSourceWithKey (global::Android.Content.Context p0, string p1, string p2, IList<string> p3, string p4, string p5);

			/// <summary>
			/// The only proxy method with no Context or list: it takes two strings and returns a
			/// Customer.
			/// </summary>
			[Register ("retrieveCustomerWithKey", "(Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/model/Customer;", "GetRetrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_Handler:Com.Stripe.Android.CustomerSession/IStripeApiProxyInvoker, StripeAndroid")]
			Com.Stripe.Android.Model.Customer RetrieveCustomerWithKey (string p0, string p1);

			/// <summary>
			/// Its fifth parameter is a ShippingInformation object rather than a string, and it
			/// returns a Customer.
			/// </summary>
			[Register ("setCustomerShippingInfoWithKey", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Lcom/stripe/android/model/ShippingInformation;Ljava/lang/String;)Lcom/stripe/android/model/Customer;", "GetSetCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_Handler:Com.Stripe.Android.CustomerSession/IStripeApiProxyInvoker, StripeAndroid")]
			Com.Stripe.Android.Model.Customer SetCustomerShippingInfoWithKey (global::Android.Content.Context p0, string p1, string p2, IList<string> p3, global::Com.Stripe.Android.Model.ShippingInformation p4, string p5);

			/// <summary>
			/// Has the same parameter list as addCustomerSourceWithKey but returns a Customer.
			/// </summary>
			[Register ("setDefaultCustomerSourceWithKey", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/model/Customer;", "GetSetDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Stripe.Android.CustomerSession/IStripeApiProxyInvoker, StripeAndroid")]
			Com.Stripe.Android.Model.Customer SetDefaultCustomerSourceWithKey (global::Android.Content.Context p0, string p1, string p2, IList<string> p3, string p4, string p5, string p6);

		}

		/// <summary>
		/// Wraps Java StripeApiProxy objects that have no managed class. The constructor, Validate
		/// and Dispose follow the same rules as the listener invokers.
		/// </summary>
		[Register ("com/stripe/android/CustomerSession$StripeApiProxy", DoNotGenerateAcw=true)]
		internal class IStripeApiProxyInvoker : Java.Lang.Object, IStripeApiProxy {

			/// <summary>
			/// The proxy interface class, checked in Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/CustomerSession$StripeApiProxy");

			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IStripeApiProxyInvoker); }
			}

			public static IStripeApiProxy GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Stripe.Android.CustomerSession.IStripeApiProxy> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Throws InvalidCastException, naming both classes, before the base constructor
				// stores the handle, when the Java object does not implement StripeApiProxy.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
							JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.CustomerSession.StripeApiProxy"));
				return handle;
			}

			/// <summary>
			/// Releases the concrete-class global reference once, then lets the base class free the
			/// object.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Builds class_ref from the handle the base constructor has already stored, and
			/// deletes the temporary local reference.
			/// </summary>
			public IStripeApiProxyInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_addCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Its Func delegate has nine IntPtr inputs (env, receiver and seven arguments) and an
			/// IntPtr result for the returned Source.
			/// </summary>
			static Delegate GetAddCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_addCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_addCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
				return cb_addCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Unwraps seven arguments for a managed implementation. FromJniHandle wraps the
			/// borrowed list as a managed IList&lt;string&gt;. The returned Source is converted to
			/// a new local reference, which goes back to Java as the result.
			/// </summary>
			static IntPtr n_AddCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5, IntPtr native_p6)
			{
				global::Com.Stripe.Android.CustomerSession.IStripeApiProxy __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.IStripeApiProxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.IList<string> p3 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p3, JniHandleOwnership.DoNotTransfer);
				string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
				string p5 = JNIEnv.GetString (native_p5, JniHandleOwnership.DoNotTransfer);
				string p6 = JNIEnv.GetString (native_p6, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddCustomerSourceWithKey (p0, p1, p2, p3, p4, p5, p6));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID, resolved against the wrapped object's own class.
			/// </summary>
			IntPtr id_addCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			/// <summary>
			/// p0 passes by its existing handle. The five strings and the list each become a local
			/// reference, six in all. The result's reference is taken over by the wrapper; the six
			/// are then deleted, and none is deleted before the Java call has returned.
			/// </summary>
			public unsafe global::Com.Stripe.Android.Model.Source AddCustomerSourceWithKey (global::Android.Content.Context p0, string p1, string p2, global::System.Collections.Generic.IList<string> p3, string p4, string p5, string p6)
			{
				if (id_addCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_addCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addCustomerSourceWithKey", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/model/Source;");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p3);
				IntPtr native_p4 = JNIEnv.NewString (p4);
				IntPtr native_p5 = JNIEnv.NewString (p5);
				IntPtr native_p6 = JNIEnv.NewString (p6);
				JValue* __args = stackalloc JValue [7];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (native_p4);
				__args [5] = new JValue (native_p5);
				__args [6] = new JValue (native_p6);
				global::Com.Stripe.Android.Model.Source __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Source> (JNIEnv.CallObjectMethod  (Handle, id_addCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				JNIEnv.DeleteLocalRef (native_p5);
				JNIEnv.DeleteLocalRef (native_p6);
				return __ret;
			}

			static Delegate cb_deleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for deleteCustomerSourceWithKey. It has eight IntPtr inputs and a Source
			/// handle as the result.
			/// </summary>
			static Delegate GetDeleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_deleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_deleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DeleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_);
				return cb_deleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Like n_AddCustomerSourceWithKey but with one string fewer. The result goes back to
			/// Java as a new local reference.
			/// </summary>
			static IntPtr n_DeleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5)
			{
				global::Com.Stripe.Android.CustomerSession.IStripeApiProxy __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.IStripeApiProxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.IList<string> p3 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p3, JniHandleOwnership.DoNotTransfer);
				string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
				string p5 = JNIEnv.GetString (native_p5, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.DeleteCustomerSourceWithKey (p0, p1, p2, p3, p4, p5));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID for deleteCustomerSourceWithKey.
			/// </summary>
			IntPtr id_deleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_;
			/// <summary>
			/// Creates five local references (p1, p2, the p3 list, p4, p5) and deletes the same
			/// five after the call. p0 goes in as its existing handle.
			/// </summary>
			public unsafe global::Com.Stripe.Android.Model.Source DeleteCustomerSourceWithKey (global::Android.Content.Context p0, string p1, string p2, global::System.Collections.Generic.IList<string> p3, string p4, string p5)
			{
				if (id_deleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_deleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteCustomerSourceWithKey", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/model/Source;");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p3);
				IntPtr native_p4 = JNIEnv.NewString (p4);
				IntPtr native_p5 = JNIEnv.NewString (p5);
				JValue* __args = stackalloc JValue [6];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (native_p4);
				__args [5] = new JValue (native_p5);
				global::Com.Stripe.Android.Model.Source __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Source> (JNIEnv.CallObjectMethod  (Handle, id_deleteCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				JNIEnv.DeleteLocalRef (native_p5);
				return __ret;
			}

			static Delegate cb_retrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for retrieveCustomerWithKey. It takes two string handles and returns a
			/// Customer handle.
			/// </summary>
			static Delegate GetRetrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_retrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_retrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RetrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_);
				return cb_retrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Copies both borrowed strings and returns the managed implementation's Customer to
			/// Java as a new local reference.
			/// </summary>
			static IntPtr n_RetrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Stripe.Android.CustomerSession.IStripeApiProxy __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.IStripeApiProxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RetrieveCustomerWithKey (p0, p1));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID for retrieveCustomerWithKey.
			/// </summary>
			IntPtr id_retrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_;
			/// <summary>
			/// The smallest proxy call: two local strings go in, the Customer reference is taken
			/// over by the result, and then both strings are deleted.
			/// </summary>
			public unsafe global::Com.Stripe.Android.Model.Customer RetrieveCustomerWithKey (string p0, string p1)
			{
				if (id_retrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_retrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "retrieveCustomerWithKey", "(Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/model/Customer;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				global::Com.Stripe.Android.Model.Customer __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (JNIEnv.CallObjectMethod  (Handle, id_retrieveCustomerWithKey_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				return __ret;
			}

			static Delegate cb_setCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for setCustomerShippingInfoWithKey. It has eight IntPtr inputs, one of
			/// which is a ShippingInformation handle.
			/// </summary>
			static Delegate GetSetCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_Handler ()
			{
				if (cb_setCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_ == null)
					cb_setCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_);
				return cb_setCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_;
			}

			/// <summary>
			/// p4 is unwrapped as a ShippingInformation object rather than read as a string, and p3
			/// is wrapped as a list.
			/// </summary>
			static IntPtr n_SetCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5)
			{
				global::Com.Stripe.Android.CustomerSession.IStripeApiProxy __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.IStripeApiProxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.IList<string> p3 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p3, JniHandleOwnership.DoNotTransfer);
				global::Com.Stripe.Android.Model.ShippingInformation p4 = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (native_p4, JniHandleOwnership.DoNotTransfer);
				string p5 = JNIEnv.GetString (native_p5, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetCustomerShippingInfoWithKey (p0, p1, p2, p3, p4, p5));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID for setCustomerShippingInfoWithKey.
			/// </summary>
			IntPtr id_setCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_;
			/// <summary>
			/// Only p1, p2, p3 and p5 need conversion, which gives four local references; p0 and p4
			/// pass their existing handles. That is why there is no native_p4 and why exactly four
			/// references are deleted after the call.
			/// </summary>
			public unsafe global::Com.Stripe.Android.Model.Customer SetCustomerShippingInfoWithKey (global::Android.Content.Context p0, string p1, string p2, global::System.Collections.Generic.IList<string> p3, global::Com.Stripe.Android.Model.ShippingInformation p4, string p5)
			{
				if (id_setCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_ == IntPtr.Zero)
					id_setCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCustomerShippingInfoWithKey", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Lcom/stripe/android/model/ShippingInformation;Ljava/lang/String;)Lcom/stripe/android/model/Customer;");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p3);
				IntPtr native_p5 = JNIEnv.NewString (p5);
				JValue* __args = stackalloc JValue [6];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (native_p5);
				global::Com.Stripe.Android.Model.Customer __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (JNIEnv.CallObjectMethod  (Handle, id_setCustomerShippingInfoWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Lcom_stripe_android_model_ShippingInformation_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p5);
				return __ret;
			}

			static Delegate cb_setDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for setDefaultCustomerSourceWithKey. It has the same delegate shape as the
			/// add connector, but Java expects a Customer handle in return.
			/// </summary>
			static Delegate GetSetDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_setDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_setDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
				return cb_setDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Unwraps the arguments in the same way as n_AddCustomerSourceWithKey, and returns the
			/// managed implementation's Customer as a new local reference.
			/// </summary>
			static IntPtr n_SetDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5, IntPtr native_p6)
			{
				global::Com.Stripe.Android.CustomerSession.IStripeApiProxy __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.CustomerSession.IStripeApiProxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.IList<string> p3 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p3, JniHandleOwnership.DoNotTransfer);
				string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
				string p5 = JNIEnv.GetString (native_p5, JniHandleOwnership.DoNotTransfer);
				string p6 = JNIEnv.GetString (native_p6, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetDefaultCustomerSourceWithKey (p0, p1, p2, p3, p4, p5, p6));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID for setDefaultCustomerSourceWithKey.
			/// </summary>
			IntPtr id_setDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			/// <summary>
			/// Converts the same six arguments as AddCustomerSourceWithKey into local references
			/// and deletes all six once the returned Customer has been wrapped.
			/// </summary>
			public unsafe global::Com.Stripe.Android.Model.Customer SetDefaultCustomerSourceWithKey (global::Android.Content.Context p0, string p1, string p2, global::System.Collections.Generic.IList<string> p3, string p4, string p5, string p6)
			{
				if (id_setDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_setDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDefaultCustomerSourceWithKey", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/stripe/android/model/Customer;");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p3);
				IntPtr native_p4 = JNIEnv.NewString (p4);
				IntPtr native_p5 = JNIEnv.NewString (p5);
				IntPtr native_p6 = JNIEnv.NewString (p6);
				JValue* __args = stackalloc JValue [7];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (native_p4);
				__args [5] = new JValue (native_p5);
				__args [6] = new JValue (native_p6);
				global::Com.Stripe.Android.Model.Customer __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (JNIEnv.CallObjectMethod  (Handle, id_setDefaultCustomerSourceWithKey_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_List_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				JNIEnv.DeleteLocalRef (native_p5);
				JNIEnv.DeleteLocalRef (native_p6);
				return __ret;
			}

		}

	}
}

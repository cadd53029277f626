/*
 * Exposes a Java card-entry view to C# as a LinearLayout subclass, with every member forwarding
 * over JNI to the Java object named in its Register attributes. Calls go out through JNI method
 * IDs that are looked up once and cached in static fields. A subclass's overrides are reached from
 * Java through connector delegates that route back into the managed virtual members. Constructors
 * create the Java peer in two phases so the managed wrapper owns the handle before the Java
 * constructor body runs. The five listener events share one weakly held listener implementor,
 * which is installed through SetCardInputListener.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Stripe.Android.View
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']"
	[global::Android.Runtime.Register ("com/stripe/android/view/CardMultilineWidget", DoNotGenerateAcw=true)]
	public class CardMultilineWidget : global::Android.Widget.LinearLayout {
		/// <summary>
		/// Cached JNI class reference, filled on first use by class_ref; `new` hides the
		/// LinearLayout field of the same name so this type keeps its own class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// JNIEnv.FindClass resolves the class only while java_class_handle is still zero and
		/// stores the result through the ref argument, so later reads reuse the stored reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/stripe/android/view/CardMultilineWidget", ref java_class_handle);
			}
		}

		/// <summary>
		/// The class whose own implementation gets called when a managed subclass runs one of these
		/// members; the non-virtual JNI calls below pass this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member: an exact match means plain virtual dispatch in
		/// Java, and anything else means a managed subclass is calling.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CardMultilineWidget); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer says whether
		/// the wrapper takes over the given reference.
		/// </summary>
		protected CardMultilineWidget (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached constructor method ID for the one-argument form, set lazily in the constructor
		/// body below.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/constructor[@name='CardMultilineWidget' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe CardMultilineWidget (global::Android.Content.Context context) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set here means a Java peer exists for this instance, so creating
			// another one would produce a second, orphaned Java object.
			if (Handle != IntPtr.Zero)
				return;

			// JNI arguments go in a stack buffer whose order must match the
			// "(Landroid/content/Context;)V" signature.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new global::Android.Runtime.JValue (context);
			// For a managed subclass, the instance is created from GetType() so that the
			// subclass's own Java class is built, which is what lets Java call back into the
			// subclass's overrides.
			if (GetType () != typeof (CardMultilineWidget)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
						global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// The handle is set between the Start and Finish calls so the managed peer is
				// already linked when the Java constructor runs and fires any callbacks.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
				return;
			}

			// For the exact type the cached <init> method ID is used, and it is looked up only on
			// the first construction.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// TransferLocalRef hands the local reference returned by StartCreateInstance over to
			// this wrapper, which then manages its lifetime.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
					global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object made above with the same arguments,
			// finishing the two-step creation.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		/// <summary>
		/// Method ID cache for the (Context, AttributeSet) constructor, the form a view inflated
		/// from a layout is given.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/constructor[@name='CardMultilineWidget' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe CardMultilineWidget (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Two slots in signature order: the Context first, then the AttributeSet.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
			__args [0] = new global::Android.Runtime.JValue (context);
			__args [1] = new global::Android.Runtime.JValue (attrs);
			// Same subclass branch as the one-argument constructor, using the two-argument
			// signature string.
			if (GetType () != typeof (CardMultilineWidget)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
						global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
				return;
			}

			// On the first exact-type construction, the two-argument <init> ID is resolved against
			// class_ref and stored for later instances.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
					global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
		}

		/// <summary>
		/// Method ID cache for the three-argument constructor, which adds an int style attribute.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/constructor[@name='CardMultilineWidget' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe CardMultilineWidget (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [3];
			__args [0] = new global::Android.Runtime.JValue (context);
			__args [1] = new global::Android.Runtime.JValue (attrs);
			// defStyleAttr is passed through as is; this wrapper does no range check on it.
			__args [2] = new global::Android.Runtime.JValue (defStyleAttr);
			if (GetType () != typeof (CardMultilineWidget)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args),
						global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args);
				return;
			}

			// Lazily resolves the three-argument <init> ID, exactly as the other two constructors
			// do.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args),
					global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args);
		}

		/// <summary>
		/// Holds the connector delegate once it is built, so JNI gets the same delegate instance
		/// each time it asks.
		/// </summary>
		static Delegate cb_getCard;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getCard Register attribute; the runtime calls it when a managed subclass's
		/// Java class is registered, so a Java call to getCard reaches the managed Card getter.
		/// </summary>
		static Delegate GetGetCardHandler ()
		{
			if (cb_getCard == null)
				cb_getCard = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCard);
			return cb_getCard;
		}

		/// <summary>
		/// Entry point from Java: finds the managed wrapper for the Java this without taking over
		/// the reference, then reads the virtual Card property so a subclass override is honoured.
		/// </summary>
		static IntPtr n_GetCard (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.View.CardMultilineWidget __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.CardMultilineWidget> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Java needs a raw JNI reference back, so the managed Card is turned into a new local
			// reference; a null Card yields a zero handle, which Java sees as null.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Card);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached getCard method ID, resolved against class_ref the first time the property is
		/// read.
		/// </summary>
		static IntPtr id_getCard;
		public virtual unsafe global::Com.Stripe.Android.Model.Card Card {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/method[@name='getCard' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCard", "()Lcom/stripe/android/model/Card;", "GetGetCardHandler")]
			get {
				// The ID is resolved once and reused on every later read of Card.
				if (id_getCard == IntPtr.Zero)
					id_getCard = JNIEnv.GetMethodID (class_ref, "getCard", "()Lcom/stripe/android/model/Card;");
				// For the exact type a normal virtual call is made. For a subclass, the call goes
				// non-virtually to ThresholdClass, since a virtual call would land in the
				// subclass's Java override and loop back into this getter. The result's local
				// reference is taken over by the returned wrapper, and a null Java result gives
				// null.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Card> (JNIEnv.CallObjectMethod  (Handle, id_getCard), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Card> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCard", "()Lcom/stripe/android/model/Card;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector delegate cache for clear, built the first time JNI asks for it.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Routes a Java-side clear call on a managed subclass to the virtual Clear, which may be
		/// overridden.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.View.CardMultilineWidget __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.CardMultilineWidget> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached clear method ID with a "()V" signature: no arguments and no result.
		/// </summary>
		static IntPtr id_clear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/method[@name='clear' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			// Exact type calls clear virtually. A subclass calls the base Java implementation
			// non-virtually, and it looks up the method ID against ThresholdClass on every call
			// because that ID is not cached.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_clear);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clear", "()V"));
		}

		/// <summary>
		/// Connector delegate cache for setCardInputListener; the events below end up calling the
		/// same setter.
		/// </summary>
		static Delegate cb_setCardInputListener_Lcom_stripe_android_view_CardInputListener_;
#pragma warning disable 0169
		static Delegate GetSetCardInputListener_Lcom_stripe_android_view_CardInputListener_Handler ()
		{
			if (cb_setCardInputListener_Lcom_stripe_android_view_CardInputListener_ == null)
				cb_setCardInputListener_Lcom_stripe_android_view_CardInputListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCardInputListener_Lcom_stripe_android_view_CardInputListener_);
			return cb_setCardInputListener_Lcom_stripe_android_view_CardInputListener_;
		}

		/// <summary>
		/// Receives two raw references from Java and turns both into managed objects before handing
		/// them to the virtual setter.
		/// </summary>
		static void n_SetCardInputListener_Lcom_stripe_android_view_CardInputListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cardInputListener)
		{
			global::Com.Stripe.Android.View.CardMultilineWidget __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.CardMultilineWidget> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The listener reference is wrapped without taking it over, since the reference
			// belongs to the JNI call frame.
			global::Com.Stripe.Android.View.ICardInputListener cardInputListener = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.ICardInputListener> (native_cardInputListener, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetCardInputListener (cardInputListener);
		}
#pragma warning restore 0169

		static IntPtr id_setCardInputListener_Lcom_stripe_android_view_CardInputListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/method[@name='setCardInputListener' and count(parameter)=1 and parameter[1][@type='com.stripe.android.view.CardInputListener']]"
		[global::Android.Runtime.Register ("setCardInputListener", "(Lcom/stripe/android/view/CardInputListener;)V", "GetSetCardInputListener_Lcom_stripe_android_view_CardInputListener_Handler")]
		public virtual unsafe void SetCardInputListener (global::Com.Stripe.Android.View.ICardInputListener cardInputListener)
		{
			// Resolves and caches the setter ID. The events at the end of the class call this
			// method too, so it is the one route by which a listener reaches Java.
			if (id_setCardInputListener_Lcom_stripe_android_view_CardInputListener_ == IntPtr.Zero)
				id_setCardInputListener_Lcom_stripe_android_view_CardInputListener_ = JNIEnv.GetMethodID (class_ref, "setCardInputListener", "(Lcom/stripe/android/view/CardInputListener;)V");
			// A single argument slot; passing a null listener gives a null JNI reference, which is
			// what the event remove paths rely on to detach.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (cardInputListener);
			// The same exact-type-versus-subclass split as the other members, and it keeps an
			// overriding subclass from recursing into itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCardInputListener_Lcom_stripe_android_view_CardInputListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCardInputListener", "(Lcom/stripe/android/view/CardInputListener;)V"), __args);
		}

		/// <summary>
		/// Connector delegate cache for setCardNumberTextWatcher; the three watcher setters after
		/// it follow the same pattern and differ only in the Java method name.
		/// </summary>
		static Delegate cb_setCardNumberTextWatcher_Landroid_text_TextWatcher_;
#pragma warning disable 0169
		static Delegate GetSetCardNumberTextWatcher_Landroid_text_TextWatcher_Handler ()
		{
			if (cb_setCardNumberTextWatcher_Landroid_text_TextWatcher_ == null)
				cb_setCardNumberTextWatcher_Landroid_text_TextWatcher_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCardNumberTextWatcher_Landroid_text_TextWatcher_);
			return cb_setCardNumberTextWatcher_Landroid_text_TextWatcher_;
		}

		static void n_SetCardNumberTextWatcher_Landroid_text_TextWatcher_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cardNumberTextWatcher)
		{
			global::Com.Stripe.Android.View.CardMultilineWidget __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.CardMultilineWidget> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The TextWatcher comes from Java and is wrapped as ITextWatcher without taking over
			// its reference.
			global::Android.Text.ITextWatcher cardNumberTextWatcher = global::Java.Lang.Object.GetObject<global::Android.Text.ITextWatcher> (native_cardNumberTextWatcher, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetCardNumberTextWatcher (cardNumberTextWatcher);
		}
#pragma warning restore 0169

		static IntPtr id_setCardNumberTextWatcher_Landroid_text_TextWatcher_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/method[@name='setCardNumberTextWatcher' and count(parameter)=1 and parameter[1][@type='android.text.TextWatcher']]"
		[global::Android.Runtime.Register ("setCardNumberTextWatcher", "(Landroid/text/TextWatcher;)V", "GetSetCardNumberTextWatcher_Landroid_text_TextWatcher_Handler")]
		public virtual unsafe void SetCardNumberTextWatcher (global::Android.Text.ITextWatcher cardNumberTextWatcher)
		{
			// Cached card-number watcher setter ID; the watcher is passed as one object argument.
			if (id_setCardNumberTextWatcher_Landroid_text_TextWatcher_ == IntPtr.Zero)
				id_setCardNumberTextWatcher_Landroid_text_TextWatcher_ = JNIEnv.GetMethodID (class_ref, "setCardNumberTextWatcher", "(Landroid/text/TextWatcher;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (cardNumberTextWatcher);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCardNumberTextWatcher_Landroid_text_TextWatcher_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCardNumberTextWatcher", "(Landroid/text/TextWatcher;)V"), __args);
		}

		/// <summary>
		/// Connector delegate cache for setCvcNumberTextWatcher.
		/// </summary>
		static Delegate cb_setCvcNumberTextWatcher_Landroid_text_TextWatcher_;
#pragma warning disable 0169
		static Delegate GetSetCvcNumberTextWatcher_Landroid_text_TextWatcher_Handler ()
		{
			if (cb_setCvcNumberTextWatcher_Landroid_text_TextWatcher_ == null)
				cb_setCvcNumberTextWatcher_Landroid_text_TextWatcher_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCvcNumberTextWatcher_Landroid_text_TextWatcher_);
			return cb_setCvcNumberTextWatcher_Landroid_text_TextWatcher_;
		}

		static void n_SetCvcNumberTextWatcher_Landroid_text_TextWatcher_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cvcNumberTextWatcher)
		{
			global::Com.Stripe.Android.View.CardMultilineWidget __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.CardMultilineWidget> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Text.ITextWatcher cvcNumberTextWatcher = global::Java.Lang.Object.GetObject<global::Android.Text.ITextWatcher> (native_cvcNumberTextWatcher, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetCvcNumberTextWatcher (cvcNumberTextWatcher);
		}
#pragma warning restore 0169

		static IntPtr id_setCvcNumberTextWatcher_Landroid_text_TextWatcher_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/method[@name='setCvcNumberTextWatcher' and count(parameter)=1 and parameter[1][@type='android.text.TextWatcher']]"
		[global::Android.Runtime.Register ("setCvcNumberTextWatcher", "(Landroid/text/TextWatcher;)V", "GetSetCvcNumberTextWatcher_Landroid_text_TextWatcher_Handler")]
		public virtual unsafe void SetCvcNumberTextWatcher (global::Android.Text.ITextWatcher cvcNumberTextWatcher)
		{
			// Resolves and caches the CVC watcher setter ID; the call goes virtual or non-virtual
			// in the same way as the other setters.
			if (id_setCvcNumberTextWatcher_Landroid_text_TextWatcher_ == IntPtr.Zero)
				id_setCvcNumberTextWatcher_Landroid_text_TextWatcher_ = JNIEnv.GetMethodID (class_ref, "setCvcNumberTextWatcher", "(Landroid/text/TextWatcher;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (cvcNumberTextWatcher);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCvcNumberTextWatcher_Landroid_text_TextWatcher_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCvcNumberTextWatcher", "(Landroid/text/TextWatcher;)V"), __args);
		}

		/// <summary>
		/// Connector delegate cache for setExpiryDateTextWatcher.
		/// </summary>
		static Delegate cb_setExpiryDateTextWatcher_Landroid_text_TextWatcher_;
#pragma warning disable 0169
		static Delegate GetSetExpiryDateTextWatcher_Landroid_text_TextWatcher_Handler ()
		{
			if (cb_setExpiryDateTextWatcher_Landroid_text_TextWatcher_ == null)
				cb_setExpiryDateTextWatcher_Landroid_text_TextWatcher_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetExpiryDateTextWatcher_Landroid_text_TextWatcher_);
			return cb_setExpiryDateTextWatcher_Landroid_text_TextWatcher_;
		}

		static void n_SetExpiryDateTextWatcher_Landroid_text_TextWatcher_ (IntPtr jnienv, IntPtr native__this, IntPtr native_expiryDateTextWatcher)
		{
			global::Com.Stripe.Android.View.CardMultilineWidget __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.CardMultilineWidget> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Text.ITextWatcher expiryDateTextWatcher = global::Java.Lang.Object.GetObject<global::Android.Text.ITextWatcher> (native_expiryDateTextWatcher, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetExpiryDateTextWatcher (expiryDateTextWatcher);
		}
#pragma warning restore 0169

		static IntPtr id_setExpiryDateTextWatcher_Landroid_text_TextWatcher_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/method[@name='setExpiryDateTextWatcher' and count(parameter)=1 and parameter[1][@type='android.text.TextWatcher']]"
		[global::Android.Runtime.Register ("setExpiryDateTextWatcher", "(Landroid/text/TextWatcher;)V", "GetSetExpiryDateTextWatcher_Landroid_text_TextWatcher_Handler")]
		public virtual unsafe void SetExpiryDateTextWatcher (global::Android.Text.ITextWatcher expiryDateTextWatcher)
		{
			// Resolves and caches the expiry watcher setter ID, then forwards the single watcher
			// argument.
			if (id_setExpiryDateTextWatcher_Landroid_text_TextWatcher_ == IntPtr.Zero)
				id_setExpiryDateTextWatcher_Landroid_text_TextWatcher_ = JNIEnv.GetMethodID (class_ref, "setExpiryDateTextWatcher", "(Landroid/text/TextWatcher;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (expiryDateTextWatcher);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setExpiryDateTextWatcher_Landroid_text_TextWatcher_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExpiryDateTextWatcher", "(Landroid/text/TextWatcher;)V"), __args);
		}

		/// <summary>
		/// Connector delegate cache for setPostalCodeTextWatcher.
		/// </summary>
		static Delegate cb_setPostalCodeTextWatcher_Landroid_text_TextWatcher_;
#pragma warning disable 0169
		static Delegate GetSetPostalCodeTextWatcher_Landroid_text_TextWatcher_Handler ()
		{
			if (cb_setPostalCodeTextWatcher_Landroid_text_TextWatcher_ == null)
				cb_setPostalCodeTextWatcher_Landroid_text_TextWatcher_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPostalCodeTextWatcher_Landroid_text_TextWatcher_);
			return cb_setPostalCodeTextWatcher_Landroid_text_TextWatcher_;
		}

		static void n_SetPostalCodeTextWatcher_Landroid_text_TextWatcher_ (IntPtr jnienv, IntPtr native__this, IntPtr native_postalCodeTextWatcher)
		{
			global::Com.Stripe.Android.View.CardMultilineWidget __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.CardMultilineWidget> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Text.ITextWatcher postalCodeTextWatcher = global::Java.Lang.Object.GetObject<global::Android.Text.ITextWatcher> (native_postalCodeTextWatcher, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetPostalCodeTextWatcher (postalCodeTextWatcher);
		}
#pragma warning restore 0169

		static IntPtr id_setPostalCodeTextWatcher_Landroid_text_TextWatcher_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/method[@name='setPostalCodeTextWatcher' and count(parameter)=1 and parameter[1][@type='android.text.TextWatcher']]"
		[global::Android.Runtime.Register ("setPostalCodeTextWatcher", "(Landroid/text/TextWatcher;)V", "GetSetPostalCodeTextWatcher_Landroid_text_TextWatcher_Handler")]
		public virtual unsafe void SetPostalCodeTextWatcher (global::Android.Text.ITextWatcher postalCodeTextWatcher)
		{
			// Resolves and caches the postal code watcher setter ID and passes the watcher on
			// unchanged.
			if (id_setPostalCodeTextWatcher_Landroid_text_TextWatcher_ == IntPtr.Zero)
				id_setPostalCodeTextWatcher_Landroid_text_TextWatcher_ = JNIEnv.GetMethodID (class_ref, "setPostalCodeTextWatcher", "(Landroid/text/TextWatcher;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (postalCodeTextWatcher);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setPostalCodeTextWatcher_Landroid_text_TextWatcher_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPostalCodeTextWatcher", "(Landroid/text/TextWatcher;)V"), __args);
		}

		/// <summary>
		/// Connector delegate cache for setShouldShowPostalCode; its delegate type takes a bool
		/// instead of an object handle.
		/// </summary>
		static Delegate cb_setShouldShowPostalCode_Z;
#pragma warning disable 0169
		static Delegate GetSetShouldShowPostalCode_ZHandler ()
		{
			if (cb_setShouldShowPostalCode_Z == null)
				cb_setShouldShowPostalCode_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetShouldShowPostalCode_Z);
			return cb_setShouldShowPostalCode_Z;
		}

		/// <summary>
		/// Java's boolean comes in already converted to a C# bool, so only the this reference has
		/// to be resolved to a managed object.
		/// </summary>
		static void n_SetShouldShowPostalCode_Z (IntPtr jnienv, IntPtr native__this, bool shouldShowPostalCode)
		{
			global::Com.Stripe.Android.View.CardMultilineWidget __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.CardMultilineWidget> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetShouldShowPostalCode (shouldShowPostalCode);
		}
#pragma warning restore 0169

		static IntPtr id_setShouldShowPostalCode_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/method[@name='setShouldShowPostalCode' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setShouldShowPostalCode", "(Z)V", "GetSetShouldShowPostalCode_ZHandler")]
		public virtual unsafe void SetShouldShowPostalCode (bool shouldShowPostalCode)
		{
			// Cached ID for the "(Z)V" setter, whose single argument is a JNI boolean.
			if (id_setShouldShowPostalCode_Z == IntPtr.Zero)
				id_setShouldShowPostalCode_Z = JNIEnv.GetMethodID (class_ref, "setShouldShowPostalCode", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The bool is packed into a JValue so JNI receives it as a boolean argument, matching
			// the Z in the signature.
			__args [0] = new JValue (shouldShowPostalCode);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setShouldShowPostalCode_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShouldShowPostalCode", "(Z)V"), __args);
		}

		/// <summary>
		/// Connector delegate cache for validateAllFields, whose delegate returns a bool back to
		/// Java.
		/// </summary>
		static Delegate cb_validateAllFields;
#pragma warning disable 0169
		static Delegate GetValidateAllFieldsHandler ()
		{
			if (cb_validateAllFields == null)
				cb_validateAllFields = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ValidateAllFields);
			return cb_validateAllFields;
		}

		/// <summary>
		/// Lets Java's validateAllFields reach a managed override, returning that override's bool
		/// to the Java caller.
		/// </summary>
		static bool n_ValidateAllFields (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.View.CardMultilineWidget __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.CardMultilineWidget> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.ValidateAllFields ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the "()Z" method, which takes no arguments and returns a boolean.
		/// </summary>
		static IntPtr id_validateAllFields;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.view']/class[@name='CardMultilineWidget']/method[@name='validateAllFields' and count(parameter)=0]"
		[global::Android.Runtime.Register ("validateAllFields", "()Z", "GetValidateAllFieldsHandler")]
		public virtual unsafe bool ValidateAllFields ()
		{
			if (id_validateAllFields == IntPtr.Zero)
				id_validateAllFields = JNIEnv.GetMethodID (class_ref, "validateAllFields", "()Z");
			// The JNI boolean result is returned directly as a C# bool, whichever dispatch branch
			// is taken.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_validateAllFields);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "validateAllFields", "()Z"));
		}

#pragma warning restore 0169

		/// <summary>
		/// Weak reference to the single listener implementor shared by all five events below, so
		/// subscribing to several events installs one Java listener rather than one each.
		/// </summary>
		WeakReference weak_implementor_SetCardInputListener;

		/// <summary>
		/// Adding a handler reuses the live implementor if the weak reference still holds one, or
		/// else builds one through __CreateICardInputListenerImplementor and installs it through
		/// SetCardInputListener; the handler is then attached to the implementor's matching
		/// delegate.
		/// </summary>
		public event EventHandler CardComplete {
			add {
				// The factory and SetCardInputListener are passed as delegates, so whether a new
				// listener is installed is left to EventHelper, based on the weak reference.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, __CreateICardInputListenerImplementor,
						SetCardInputListener,
						__v => __v.OnCardCompleteHandler += value);
			}
			// Removing detaches the handler from the implementor; once __IsEmpty reports that no
			// event has handlers left, the Java listener is cleared by calling
			// SetCardInputListener with null.
			remove {
				// The clearing lambda ignores its argument and always passes null; calling
				// SetCardInputListener directly goes through the same Java setter that these
				// events use.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor.__IsEmpty,
						__v => SetCardInputListener (null),
						__v => __v.OnCardCompleteHandler -= value);
			}
		}

		/// <summary>
		/// Uses the same shared implementor as CardComplete, but adds to and removes from the CVC
		/// completion delegate.
		/// </summary>
		public event EventHandler CvcComplete {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, __CreateICardInputListenerImplementor,
						SetCardInputListener,
						__v => __v.OnCvcCompleteHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor.__IsEmpty,
						__v => SetCardInputListener (null),
						__v => __v.OnCvcCompleteHandler -= value);
			}
		}

		/// <summary>
		/// Attached to the expiry completion delegate of the shared implementor, and it is added
		/// and removed in the same way as the other events.
		/// </summary>
		public event EventHandler ExpirationComplete {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, __CreateICardInputListenerImplementor,
						SetCardInputListener,
						__v => __v.OnExpirationCompleteHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor.__IsEmpty,
						__v => SetCardInputListener (null),
						__v => __v.OnExpirationCompleteHandler -= value);
			}
		}

		/// <summary>
		/// The only event of the five that carries arguments, a FocusChangeEventArgs built by the
		/// implementor when focus moves.
		/// </summary>
		public event EventHandler<FocusChangeEventArgs> FocusChange {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, __CreateICardInputListenerImplementor,
						SetCardInputListener,
						__v => __v.OnFocusChangeHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor.__IsEmpty,
						__v => SetCardInputListener (null),
						__v => __v.OnFocusChangeHandler -= value);
			}
		}

		/// <summary>
		/// Postal code completion event, wired through the same shared implementor and weak
		/// reference as the other four.
		/// </summary>
		public event EventHandler PostalCodeComplete {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, __CreateICardInputListenerImplementor,
						SetCardInputListener,
						__v => __v.OnPostalCodeCompleteHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Stripe.Android.View.ICardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor>(
						ref weak_implementor_SetCardInputListener, global::Com.Stripe.Android.View.ICardInputListenerImplementor.__IsEmpty,
						__v => SetCardInputListener (null),
						__v => __v.OnPostalCodeCompleteHandler -= value);
			}
		}

		/// <summary>
		/// Factory given to EventHelper. It passes this widget to the implementor's constructor,
		/// and it is called only when the weak reference no longer yields an implementor.
		/// </summary>
		global::Com.Stripe.Android.View.ICardInputListenerImplementor __CreateICardInputListenerImplementor ()
		{
			return new global::Com.Stripe.Android.View.ICardInputListenerImplementor (this);
		}
	}
}

/*
 * Exposes a Java text-input view with an error state to C# through JNI, so C# code can create it,
 * read and set its error flag and colour, and schedule hints. Each constructor starts with a zero
 * handle and then builds the Java peer through CreateJavaInstance. Each member looks up its Java
 * method ID once, keeps it in a static field, and then calls into Java. The static n_ callbacks
 * and their Get...Handler factories let Java reach C# overrides: they look up the managed object
 * from the native pointer and forward the call to the public member.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using System;
using Object = Java.Lang.Object;

namespace Com.Stripe.Android.View {
	/// <summary>
	/// An <see cref="global::Android.Widget.EditText"/> with an optional error state
	/// </summary>
	[Register("com/stripe/android/view/StripeEditText", DoNotGenerateAcw = true)]
	public class StripeEditText : TextInputEditText {

		/// <summary>
		/// Holds the Java class reference; class_ref passes it by ref to FindClass, so the lookup
		/// can be kept and reused after the first use.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Constructor method IDs, one per Java signature, filled lazily by CreateJavaInstance and
		/// used only when the object is exactly this type.
		/// </summary>
		static IntPtr id_ctor_Context;
		static IntPtr id_ctor_Context_AttributeSet;
		static IntPtr id_ctor_Context_AttributeSet_I;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass("com/stripe/android/view/StripeEditText", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding's Java class sits; every member
		/// compares GetType() with ThresholdType to pick virtual or non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof(StripeEditText); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer says whether this
		/// wrapper takes over the given reference.
		/// </summary>
		protected StripeEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "(Landroid/content/Context;)V", "")]
		public StripeEditText(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor got a zero handle, so no Java object exists until this call
			// creates one for the matching signature.
			CreateJavaInstance("(Landroid/content/Context;)V", ref id_ctor_Context, new JValue(context));
		}

		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public StripeEditText(Context context, IAttributeSet attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			CreateJavaInstance("(Landroid/content/Context;Landroid/util/AttributeSet;)V", ref id_ctor_Context_AttributeSet,
				new JValue(context), new JValue(attrs));
		}

		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public StripeEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			CreateJavaInstance("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", ref id_ctor_Context_AttributeSet_I,
				new JValue(context), new JValue(attrs), new JValue(defStyleAttr));
		}

		void CreateJavaInstance(string signature, ref IntPtr constructorId, params JValue[] args)
		{
			// A handle may already be set, for instance when Java created the object first;
			// returning here keeps a second Java object from being made.
			if (Handle != IntPtr.Zero)
				return;
			// For a C# subclass, the Java object is built from the subclass's own type, so Java
			// calls reach its overrides; the cached constructor IDs belong to this class alone and
			// are skipped.
			if (GetType() != typeof(StripeEditText)) {
				SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, signature, args);
				return;
			}
			// Filled on the first construction with this signature; later constructions reuse the
			// ID without another lookup.
			if (constructorId == IntPtr.Zero)
				constructorId = JNIEnv.GetMethodID(class_ref, "<init>", signature);
			// StartCreateInstance yields a local reference that SetHandle takes over;
			// FinishCreateInstance then runs the Java constructor with the same arguments.
			SetHandle(JNIEnv.StartCreateInstance(class_ref, constructorId, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, constructorId, args);
		}

		static Delegate cb_getCachedColorStateList;
		static IntPtr id_getCachedColorStateList;

		/// <summary>
		/// Kept in a static field so that every registration uses one delegate, which also stays
		/// referenced while native code may call it.
		/// </summary>
		static Delegate GetGetCachedColorStateListHandler()
		{
			if (cb_getCachedColorStateList == null)
				cb_getCachedColorStateList = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetCachedColorStateList);
			return cb_getCachedColorStateList;
		}

		static IntPtr n_GetCachedColorStateList(IntPtr jnienv, IntPtr native__this)
		{
			// Java owns native__this, so DoNotTransfer leaves that reference alone; the result
			// goes back as a new local JNI handle.
			var self = Object.GetObject<StripeEditText>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(self.CachedColorStateList);
		}

		public virtual ColorStateList CachedColorStateList {
			[Register("getCachedColorStateList", "()Landroid/content/res/ColorStateList;", "GetGetCachedColorStateListHandler")]
			get {
				if (id_getCachedColorStateList == IntPtr.Zero)
					id_getCachedColorStateList = JNIEnv.GetMethodID(class_ref, "getCachedColorStateList", "()Landroid/content/res/ColorStateList;");
				// When the object is exactly this type, the call is virtual and uses the cached
				// ID. In a subclass, it is non-virtual on ThresholdClass, so the Java method runs
				// without re-entering the C# override, which could otherwise loop. In that branch
				// the method ID is looked up again on every call.
				IntPtr result = GetType() == ThresholdType
					? JNIEnv.CallObjectMethod(Handle, id_getCachedColorStateList)
					: JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass,
						JNIEnv.GetMethodID(ThresholdClass, "getCachedColorStateList", "()Landroid/content/res/ColorStateList;"));
				// TransferLocalRef hands ownership of the returned local reference to the wrapper.
				return Object.GetObject<ColorStateList>(result, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDefaultErrorColorInt;
		static IntPtr id_getDefaultErrorColorInt;

		static Delegate GetGetDefaultErrorColorIntHandler()
		{
			if (cb_getDefaultErrorColorInt == null)
				cb_getDefaultErrorColorInt = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>) n_GetDefaultErrorColorInt);
			return cb_getDefaultErrorColorInt;
		}

		static int n_GetDefaultErrorColorInt(IntPtr jnienv, IntPtr native__this)
		{
			var self = Object.GetObject<StripeEditText>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.DefaultErrorColorInt;
		}

		/// <summary>
		/// Returns the int colour value that the Java side reports, with the same dispatch rule as
		/// the other members.
		/// </summary>
		public virtual int DefaultErrorColorInt {
			[Register("getDefaultErrorColorInt", "()I", "GetGetDefaultErrorColorIntHandler")]
			get {
				if (id_getDefaultErrorColorInt == IntPtr.Zero)
					id_getDefaultErrorColorInt = JNIEnv.GetMethodID(class_ref, "getDefaultErrorColorInt", "()I");
				if (GetType() == ThresholdType)
					return JNIEnv.CallIntMethod(Handle, id_getDefaultErrorColorInt);
				return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass,
					JNIEnv.GetMethodID(ThresholdClass, "getDefaultErrorColorInt", "()I"));
			}
		}

		static Delegate cb_getShouldShowError;
		static Delegate cb_setShouldShowError_Z;
		static IntPtr id_getShouldShowError;
		static IntPtr id_setShouldShowError_Z;

		static Delegate GetGetShouldShowErrorHandler()
		{
			if (cb_getShouldShowError == null)
				cb_getShouldShowError = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_GetShouldShowError);
			return cb_getShouldShowError;
		}

		static bool n_GetShouldShowError(IntPtr jnienv, IntPtr native__this)
		{
			var self = Object.GetObject<StripeEditText>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.ShouldShowError;
		}

		static Delegate GetSetShouldShowError_ZHandler()
		{
			if (cb_setShouldShowError_Z == null)
				cb_setShouldShowError_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>) n_SetShouldShowError_Z);
			return cb_setShouldShowError_Z;
		}

		static void n_SetShouldShowError_Z(IntPtr jnienv, IntPtr native__this, bool shouldShowError)
		{
			var self = Object.GetObject<StripeEditText>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			self.ShouldShowError = shouldShowError;
		}

		/// <summary>
		/// The getter and setter each keep their own method ID, because Java exposes them as two
		/// methods, getShouldShowError and setShouldShowError.
		/// </summary>
		public virtual bool ShouldShowError {
			[Register("getShouldShowError", "()Z", "GetGetShouldShowErrorHandler")]
			get {
				if (id_getShouldShowError == IntPtr.Zero)
					id_getShouldShowError = JNIEnv.GetMethodID(class_ref, "getShouldShowError", "()Z");
				if (GetType() == ThresholdType)
					return JNIEnv.CallBooleanMethod(Handle, id_getShouldShowError);
				return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass,
					JNIEnv.GetMethodID(ThresholdClass, "getShouldShowError", "()Z"));
			}
			[Register("setShouldShowError", "(Z)V", "GetSetShouldShowError_ZHandler")]
			set {
				if (id_setShouldShowError_Z == IntPtr.Zero)
					id_setShouldShowError_Z = JNIEnv.GetMethodID(class_ref, "setShouldShowError", "(Z)V");
				// Built once and passed to whichever branch runs; a JValue made from a bool
				// matches the Z in the signature.
				var args = new JValue[] { new JValue(value) };
				if (GetType() == ThresholdType) {
					JNIEnv.CallVoidMethod(Handle, id_setShouldShowError_Z, args);
					return;
				}
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass,
					JNIEnv.GetMethodID(ThresholdClass, "setShouldShowError", "(Z)V"), args);
			}
		}

		static Delegate cb_setErrorColor_I;
		static IntPtr id_setErrorColor_I;

		static Delegate GetSetErrorColor_IHandler()
		{
			if (cb_setErrorColor_I == null)
				cb_setErrorColor_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>) n_SetErrorColor_I);
			return cb_setErrorColor_I;
		}

		static void n_SetErrorColor_I(IntPtr jnienv, IntPtr native__this, int errorColor)
		{
			var self = Object.GetObject<StripeEditText>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			self.SetErrorColor(errorColor);
		}

		/// <summary>
		/// The int is passed unchanged to Java's setErrorColor; this member does no conversion or
		/// range check.
		/// </summary>
		[Register("setErrorColor", "(I)V", "GetSetErrorColor_IHandler")]
		public virtual void SetErrorColor (int errorColor)
		{
			if (id_setErrorColor_I == IntPtr.Zero)
				id_setErrorColor_I = JNIEnv.GetMethodID(class_ref, "setErrorColor", "(I)V");
			var args = new JValue[] { new JValue(errorColor) };
			if (GetType() == ThresholdType) {
				JNIEnv.CallVoidMethod(Handle, id_setErrorColor_I, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass,
				JNIEnv.GetMethodID(ThresholdClass, "setErrorColor", "(I)V"), args);
		}

		static Delegate cb_setHintDelayed_IJ;
		static IntPtr id_setHintDelayed_IJ;

		static Delegate GetSetHintDelayed_IJHandler()
		{
			if (cb_setHintDelayed_IJ == null)
				cb_setHintDelayed_IJ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, long>) n_SetHintDelayed_IJ);
			return cb_setHintDelayed_IJ;
		}

		/// <summary>
		/// Forwards a Java call to SetHintDelayed so a C# override can handle it.
		/// </summary>
		static void n_SetHintDelayed_IJ(IntPtr jnienv, IntPtr native__this, int hintResource, long delayMilliseconds)
		{
			var self = Object.GetObject<StripeEditText>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			self.SetHintDelayed(hintResource, delayMilliseconds);
		}

		[Register("setHintDelayed", "(IJ)V", "GetSetHintDelayed_IJHandler")]
		public virtual void SetHintDelayed (int hintResource, long delayMilliseconds)
		{
			if (id_setHintDelayed_IJ == IntPtr.Zero)
				id_setHintDelayed_IJ = JNIEnv.GetMethodID(class_ref, "setHintDelayed", "(IJ)V");
			// For example, (resId, 500L) becomes an int JValue and a long JValue; the delay itself
			// is applied by the Java method.
			var args = new JValue[] { new JValue(hintResource), new JValue(delayMilliseconds) };
			if (GetType() == ThresholdType) {
				JNIEnv.CallVoidMethod(Handle, id_setHintDelayed_IJ, args);
				return;
			}
			// The non-virtual ID is looked up anew here on each call, unlike id_setHintDelayed_IJ,
			// which is cached.
			JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass,
				JNIEnv.GetMethodID(ThresholdClass, "setHintDelayed", "(IJ)V"), args);
		}
	}
}

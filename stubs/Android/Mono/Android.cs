// Stands in for Mono.Android's Android.App, Android.Content, Android.OS, Android.Util, Android.Views,
// Android.Widget, Android.Text, Android.Support.Design.Widget and Org.Json surface that the binding and
// its callers use, each type bound to its Java class in the stand-in runtime.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		static IntPtr class_handle;
		static IntPtr Class => JNIEnv.FindClass ("android/content/Intent", ref class_handle);

		protected Intent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public Intent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			CreatePeer ("()V");
		}

		public string GetStringExtra (string name)
		{
			var native_name = JNIEnv.NewString (name);
			try {
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, JNIEnv.GetMethodID (Class, "getStringExtra", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_name)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}
	}
}

namespace Android.Content.Res
{
	[Register ("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
	public class ColorStateList : Java.Lang.Object
	{
		static IntPtr class_handle;

		protected ColorStateList (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public int DefaultColor => JNIEnv.CallIntMethod (Handle, JNIEnv.GetMethodID (JNIEnv.FindClass ("android/content/res/ColorStateList", ref class_handle), "getDefaultColor", "()I"));
	}
}

namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Android.Content.Context
	{
		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public Activity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			CreatePeer ("()V");
		}

		static Delegate cb_onActivityResult_IILandroid_content_Intent_;
		static Delegate GetOnActivityResult_IILandroid_content_Intent_Handler ()
		{
			if (cb_onActivityResult_IILandroid_content_Intent_ == null)
				cb_onActivityResult_IILandroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, IntPtr>) n_OnActivityResult_IILandroid_content_Intent_);
			return cb_onActivityResult_IILandroid_content_Intent_;
		}

		static void n_OnActivityResult_IILandroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, int requestCode, int resultCode, IntPtr native_data)
		{
			var __this = GetObject<Activity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnActivityResult (requestCode, (Result) resultCode, GetObject<Android.Content.Intent> (native_data, JniHandleOwnership.DoNotTransfer));
		}

		/// <summary>Called when an activity this one started for a result finishes.</summary>
		[Register ("onActivityResult", "(IILandroid/content/Intent;)V", "GetOnActivityResult_IILandroid_content_Intent_Handler")]
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Android.Content.Intent data)
		{
		}
	}
}

namespace Android.OS
{
	[Flags]
	public enum ParcelableWriteFlags
	{
		None = 0,
		ReturnValue = 1,
	}

	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : Java.Lang.Object
	{
		static IntPtr class_handle;

		internal Bundle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public Bundle () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			CreatePeer ("()V");
		}

		public bool ContainsKey (string key)
		{
			var native_key = JNIEnv.NewString (key);
			try {
				return JNIEnv.CallBooleanMethod (Handle, JNIEnv.GetMethodID (JNIEnv.FindClass ("android/os/Bundle", ref class_handle), "containsKey", "(Ljava/lang/String;)Z"), new JValue (native_key));
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}
	}

	[Register ("android/os/Parcel", DoNotGenerateAcw = true)]
	public sealed class Parcel : Java.Lang.Object
	{
		static IntPtr class_handle;
		static IntPtr Class => JNIEnv.FindClass ("android/os/Parcel", ref class_handle);

		internal Parcel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public static Parcel Obtain () => GetObject<Parcel> (JNIEnv.CallStaticObjectMethod (Class, JNIEnv.GetStaticMethodID (Class, "obtain", "()Landroid/os/Parcel;")), JniHandleOwnership.TransferLocalRef);

		public void SetDataPosition (int pos) => JNIEnv.CallVoidMethod (Handle, JNIEnv.GetMethodID (Class, "setDataPosition", "(I)V"), new JValue (pos));

		public int DataSize () => JNIEnv.CallIntMethod (Handle, JNIEnv.GetMethodID (Class, "dataSize", "()I"));
	}

	[Register ("android/os/Parcelable", "", "")]
	public interface IParcelable : IJavaObject, IDisposable
	{
		int DescribeContents ();
		void WriteToParcel (Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
	}

	[Register ("android/os/Parcelable$Creator", "", "Android.OS.IParcelableCreatorInvoker")]
	public interface IParcelableCreator : IJavaObject, IDisposable
	{
		Java.Lang.Object CreateFromParcel (Parcel source);
	}

	[Register ("android/os/Parcelable$Creator", DoNotGenerateAcw = true)]
	internal sealed class IParcelableCreatorInvoker : Java.Lang.Object, IParcelableCreator
	{
		public IParcelableCreatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Java.Lang.Object CreateFromParcel (Parcel source)
		{
			var local = JNIEnv.GetObjectClass (Handle);
			try {
				var id = JNIEnv.GetMethodID (local, "createFromParcel", "(Landroid/os/Parcel;)Ljava/lang/Object;");
				return GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id, new JValue (source)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (local);
			}
		}
	}
}

namespace Android.Util
{
	[Register ("android/util/AttributeSet", "", "")]
	public interface IAttributeSet : IJavaObject, IDisposable
	{
	}
}

namespace Android.Views
{
	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object
	{
		static IntPtr class_handle;
		internal static IntPtr ViewClass => JNIEnv.FindClass ("android/view/View", ref class_handle);

		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public bool RequestFocus () => JNIEnv.CallBooleanMethod (Handle, JNIEnv.GetMethodID (ViewClass, "requestFocus", "()Z"));

		public bool IsFocused => JNIEnv.CallBooleanMethod (Handle, JNIEnv.GetMethodID (ViewClass, "isFocused", "()Z"));
	}

	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract class ViewGroup : View
	{
		static IntPtr class_handle;
		static IntPtr Class => JNIEnv.FindClass ("android/view/ViewGroup", ref class_handle);

		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public int ChildCount => JNIEnv.CallIntMethod (Handle, JNIEnv.GetMethodID (Class, "getChildCount", "()I"));

		public View GetChildAt (int index) => GetObject<View> (JNIEnv.CallObjectMethod (Handle, JNIEnv.GetMethodID (Class, "getChildAt", "(I)Landroid/view/View;"), new JValue (index)), JniHandleOwnership.TransferLocalRef);
	}
}

namespace Android.Widget
{
	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public class LinearLayout : Android.Views.ViewGroup
	{
		protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : Android.Views.View
	{
		static IntPtr class_handle;
		static IntPtr Class => JNIEnv.FindClass ("android/widget/TextView", ref class_handle);

		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>The text shown; setting it is what typing into the field does.</summary>
		public string Text {
			get => Java.Lang.Object.JavaText (JNIEnv.CallObjectMethod (Handle, JNIEnv.GetMethodID (Class, "getText", "()Ljava/lang/CharSequence;")), true);
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.CallVoidMethod (Handle, JNIEnv.GetMethodID (Class, "setText", "(Ljava/lang/CharSequence;)V"), new JValue (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public int CurrentTextColor => JNIEnv.CallIntMethod (Handle, JNIEnv.GetMethodID (Class, "getCurrentTextColor", "()I"));
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public class EditText : TextView
	{
		protected EditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Android.Support.Design.Widget
{
	[Register ("android/support/design/widget/TextInputEditText", DoNotGenerateAcw = true)]
	public class TextInputEditText : Android.Widget.EditText
	{
		protected TextInputEditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Android.Text
{
	[Register ("android/text/Editable", "", "Android.Text.IEditableInvoker")]
	public interface IEditable : Java.Lang.ICharSequence
	{
	}

	[Register ("android/text/Editable", DoNotGenerateAcw = true)]
	internal sealed class IEditableInvoker : Java.Lang.Object, IEditable
	{
		public IEditableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("android/text/TextWatcher", "", "Android.Text.ITextWatcherInvoker")]
	public interface ITextWatcher : IJavaObject, IDisposable
	{
		[Register ("afterTextChanged", "(Landroid/text/Editable;)V", "GetAfterTextChanged_Landroid_text_Editable_Handler:Android.Text.ITextWatcherInvoker, Android")]
		void AfterTextChanged (IEditable s);

		[Register ("beforeTextChanged", "(Ljava/lang/CharSequence;III)V", "GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler:Android.Text.ITextWatcherInvoker, Android")]
		void BeforeTextChanged (Java.Lang.ICharSequence s, int start, int count, int after);

		[Register ("onTextChanged", "(Ljava/lang/CharSequence;III)V", "GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler:Android.Text.ITextWatcherInvoker, Android")]
		void OnTextChanged (Java.Lang.ICharSequence s, int start, int before, int count);
	}

	[Register ("android/text/TextWatcher", DoNotGenerateAcw = true)]
	internal sealed class ITextWatcherInvoker : Java.Lang.Object, ITextWatcher
	{
		public ITextWatcherInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static Delegate cb_afterTextChanged;
		static Delegate GetAfterTextChanged_Landroid_text_Editable_Handler ()
			=> cb_afterTextChanged ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) ((env, self, s)
				=> GetObject<ITextWatcher> (env, self, JniHandleOwnership.DoNotTransfer).AfterTextChanged (GetObject<IEditable> (s, JniHandleOwnership.DoNotTransfer))));

		static Delegate cb_beforeTextChanged;
		static Delegate GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler ()
			=> cb_beforeTextChanged ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) ((env, self, s, start, count, after)
				=> GetObject<ITextWatcher> (env, self, JniHandleOwnership.DoNotTransfer).BeforeTextChanged (GetObject<Java.Lang.ICharSequence> (s, JniHandleOwnership.DoNotTransfer), start, count, after)));

		static Delegate cb_onTextChanged;
		static Delegate GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler ()
			=> cb_onTextChanged ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) ((env, self, s, start, before, count)
				=> GetObject<ITextWatcher> (env, self, JniHandleOwnership.DoNotTransfer).OnTextChanged (GetObject<Java.Lang.ICharSequence> (s, JniHandleOwnership.DoNotTransfer), start, before, count)));

		public void AfterTextChanged (IEditable s) => Invoke ("afterTextChanged", "(Landroid/text/Editable;)V", new JValue (s));

		public void BeforeTextChanged (Java.Lang.ICharSequence s, int start, int count, int after)
			=> Invoke ("beforeTextChanged", "(Ljava/lang/CharSequence;III)V", new JValue (s), new JValue (start), new JValue (count), new JValue (after));

		public void OnTextChanged (Java.Lang.ICharSequence s, int start, int before, int count)
			=> Invoke ("onTextChanged", "(Ljava/lang/CharSequence;III)V", new JValue (s), new JValue (start), new JValue (before), new JValue (count));

		void Invoke (string name, string signature, params JValue [] args)
		{
			var local = JNIEnv.GetObjectClass (Handle);
			try {
				JNIEnv.CallVoidMethod (Handle, JNIEnv.GetMethodID (local, name, signature), args);
			} finally {
				JNIEnv.DeleteLocalRef (local);
			}
		}
	}
}

namespace Org.Json
{
	[Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
	public class JSONObject : Java.Lang.Object
	{
		protected JSONObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>Parses JSON text into a Java JSON object.</summary>
		public JSONObject (string json) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			var native_json = JNIEnv.NewString (json);
			try {
				CreatePeer ("(Ljava/lang/String;)V", new JValue (native_json));
			} finally {
				JNIEnv.DeleteLocalRef (native_json);
			}
		}
	}
}

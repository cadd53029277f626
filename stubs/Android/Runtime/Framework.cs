// Stands in for the Java side of the Java and Android classes the binding and the SDK stand-in use
// (java.lang, java.util, org.json, android.app/content/os/view/widget/text), defined in the stand-in JVM.
// Activities started for a result run at once and answer through onActivityResult; org.json hands on
// to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Android.Runtime
{
	static class Framework
	{
		public const int ResultOk = -1, ResultCanceled = 0;

		public static void Define ()
		{
			Jvm.Define ("java/lang/Object", null)
				.Init ("()V", (self, a) => {})
				.Method ("toString", "()Ljava/lang/String;", (self, a) => Jvm.ClassOf (self).Name.Replace ('/', '.') + "@" + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (self).ToString ("x"))
				.Method ("hashCode", "()I", (self, a) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (self))
				.Method ("equals", "(Ljava/lang/Object;)Z", (self, a) => ReferenceEquals (self, a [0]));
			Jvm.Define ("java/lang/Class")
				.Method ("getName", "()Ljava/lang/String;", (self, a) => ((JClass) self).Name.Replace ('/', '.'))
				.Method ("toString", "()Ljava/lang/String;", (self, a) => (((JClass) self).IsInterface ? "interface " : "class ") + ((JClass) self).Name.Replace ('/', '.'));
			Jvm.DefineInterface ("java/lang/CharSequence")
				.Abstract ("toString", "()Ljava/lang/String;");
			Jvm.Define ("java/lang/String").Implements ("java/lang/CharSequence")
				.Method ("toString", "()Ljava/lang/String;", (self, a) => self)
				.Method ("length", "()I", (self, a) => ((string) self).Length)
				.Method ("equals", "(Ljava/lang/Object;)Z", (self, a) => Equals (self, a [0]));
			Box ("java/lang/Integer", "I", "intValue");
			Box ("java/lang/Boolean", "Z", "booleanValue");
			// A whole Double prints without its fraction here, "1" for 1.0, unlike Java's "1.0".
			Box ("java/lang/Double", "D", "doubleValue");

			Jvm.Define ("java/lang/Throwable")
				.Init ("()V", (self, a) => {})
				.Init ("(Ljava/lang/String;)V", (self, a) => self.Set ("message", a [0]))
				.Init ("(Ljava/lang/String;Ljava/lang/Throwable;)V", (self, a) => self.Set ("message", a [0]).Set ("cause", a [1]))
				.Method ("getMessage", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("message"))
				.Method ("getCause", "()Ljava/lang/Throwable;", (self, a) => ((JObject) self).Get<JObject> ("cause"))
				.Method ("toString", "()Ljava/lang/String;", (self, a) => Jvm.ClassOf (self).Name.Replace ('/', '.')
					+ (((JObject) self).Get<string> ("message") is string message ? ": " + message : ""));
			Jvm.Define ("java/lang/Exception", "java/lang/Throwable");
			Jvm.Define ("java/lang/Error", "java/lang/Throwable");
			Jvm.Define ("java/lang/AbstractMethodError", "java/lang/Error");
			Jvm.Define ("java/lang/RuntimeException", "java/lang/Exception");
			Jvm.Define ("java/lang/IllegalStateException", "java/lang/RuntimeException");
			Jvm.Define ("java/lang/IllegalArgumentException", "java/lang/RuntimeException");
			Jvm.Define ("java/lang/NullPointerException", "java/lang/RuntimeException");
			Jvm.DefineInterface ("java/lang/annotation/Annotation");

			Jvm.Define ("java/util/Date")
				.Init ("()V", (self, a) => self.Set ("time", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ()))
				.Init ("(J)V", (self, a) => self.Set ("time", a [0]))
				.Method ("getTime", "()J", (self, a) => ((JObject) self).Get<long> ("time"))
				.Method ("toString", "()Ljava/lang/String;", (self, a) => DateTimeOffset.FromUnixTimeMilliseconds (((JObject) self).Get<long> ("time")).ToString ("u"));
			Jvm.DefineInterface ("java/util/List");
			Jvm.Define ("java/util/ArrayList").Implements ("java/util/List")
				.Init ("()V", (self, a) => self.Set ("items", new List<object> ()))
				.Method ("size", "()I", (self, a) => ((JObject) self).Get<List<object>> ("items").Count)
				.Method ("get", "(I)Ljava/lang/Object;", (self, a) => ((JObject) self).Get<List<object>> ("items") [(int) a [0]])
				.Method ("toString", "()Ljava/lang/String;", (self, a) => "[" + string.Join (", ", ((JObject) self).Get<List<object>> ("items")) + "]");

			Jvm.Define ("org/json/JSONException", "java/lang/Exception");
			// Any JSON text is kept here, arrays and bare values too, unlike org.json, whose
			// JSONObject(String) throws JSONException unless the text is an object.
			Jvm.Define ("org/json/JSONObject")
				.Init ("(Ljava/lang/String;)V", (self, a) => self.Set ("json", ParseJson ((string) a [0])))
				.Method ("toString", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<JToken> ("json").ToString (Formatting.None));

			Jvm.Define ("android/content/Context");
			Jvm.Define ("android/content/Intent")
				.Init ("()V", (self, a) => self.Set ("extras", new Dictionary<string, object> ()))
				.Method ("putExtra", "(Ljava/lang/String;Ljava/lang/String;)Landroid/content/Intent;", (self, a) => PutExtra ((JObject) self, (string) a [0], a [1]))
				.Method ("getStringExtra", "(Ljava/lang/String;)Ljava/lang/String;", (self, a) => Extra ((JObject) self, (string) a [0]) as string);
			Jvm.Define ("android/content/res/ColorStateList")
				.Init ("(I)V", (self, a) => self.Set ("color", a [0]))
				.Method ("getDefaultColor", "()I", (self, a) => ((JObject) self).Get<int> ("color"));
			// An activity started for a result runs at once: it sets its result and finishes, and the
			// activity that started it hears of it through onActivityResult.
			Jvm.Define ("android/app/Activity", "android/content/Context")
				.Method ("startActivityForResult", "(Landroid/content/Intent;I)V", (self, a) => {
					var started = Jvm.New (((JObject) a [0]).Get<string> ("component"), "()V");
					started.Set ("intent", a [0]).Set ("caller", self).Set ("requestCode", a [1]).Set ("resultCode", ResultCanceled);
					Jvm.Call (started, "onCreate", "(Landroid/os/Bundle;)V", new object [] { null });
					return null;
				})
				.Method ("onCreate", "(Landroid/os/Bundle;)V", (self, a) => null)
				.Method ("getIntent", "()Landroid/content/Intent;", (self, a) => ((JObject) self).Get<JObject> ("intent"))
				.Method ("setResult", "(ILandroid/content/Intent;)V", (self, a) => ((JObject) self).Set ("resultCode", a [0]).Set ("resultData", a [1]))
				.Method ("finish", "()V", (self, a) => {
					var finished = (JObject) self;
					if (finished.Get<JObject> ("caller") is JObject caller)
						Jvm.Call (caller, "onActivityResult", "(IILandroid/content/Intent;)V", finished.Get<int> ("requestCode"), finished.Get<int> ("resultCode"), finished.Get<JObject> ("resultData"));
					return null;
				})
				.Method ("onActivityResult", "(IILandroid/content/Intent;)V", (self, a) => null);

			Jvm.Define ("android/os/Bundle")
				.Init ("()V", (self, a) => self.Set ("map", new Dictionary<string, object> ()))
				.Method ("containsKey", "(Ljava/lang/String;)Z", (self, a) => ((JObject) self).Get<Dictionary<string, object>> ("map").ContainsKey ((string) a [0]))
				.Method ("putParcelable", "(Ljava/lang/String;Landroid/os/Parcelable;)V", (self, a) => ((JObject) self).Get<Dictionary<string, object>> ("map") [(string) a [0]] = a [1])
				.Method ("getParcelable", "(Ljava/lang/String;)Landroid/os/Parcelable;", (self, a) => ((JObject) self).Get<Dictionary<string, object>> ("map").GetValueOrDefault ((string) a [0]));
			// Here dataSize counts written values and a data position is a value index, unlike
			// Android, where both are in bytes.
			Jvm.Define ("android/os/Parcel")
				.Init ("()V", (self, a) => self.Set ("values", new List<object> ()).Set ("position", 0))
				.Static ("obtain", "()Landroid/os/Parcel;", a => Jvm.New ("android/os/Parcel", "()V"))
				.Method ("setDataPosition", "(I)V", (self, a) => ((JObject) self).Set ("position", a [0]))
				.Method ("dataSize", "()I", (self, a) => ((JObject) self).Get<List<object>> ("values").Count);
			Jvm.DefineInterface ("android/os/Parcelable")
				.Abstract ("describeContents", "()I")
				.Abstract ("writeToParcel", "(Landroid/os/Parcel;I)V");
			Jvm.DefineInterface ("android/os/Parcelable$Creator")
				.Abstract ("createFromParcel", "(Landroid/os/Parcel;)Ljava/lang/Object;");
			Jvm.DefineInterface ("android/util/AttributeSet");

			Jvm.Define ("android/view/View")
				.Init ("(Landroid/content/Context;)V", (self, a) => self.Set ("context", a [0]))
				.Init ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", (self, a) => self.Set ("context", a [0]))
				.Init ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", (self, a) => self.Set ("context", a [0]))
				.Method ("isFocused", "()Z", (self, a) => ((JObject) self).Get<bool> ("focused"))
				.Method ("requestFocus", "()Z", (self, a) => {
					// Only siblings lose focus and the call always gives true, unlike Android,
					// where one view per window holds focus and an unfocusable view gives false.
					var view = (JObject) self;
					if (view.Get<JObject> ("parent") is JObject parent)
						foreach (JObject sibling in parent.Get<List<object>> ("children"))
							sibling.Set ("focused", false);
					view.Set ("focused", true);
					view.Get<Action<JObject>> ("focusGained")?.Invoke (view);
					return true;
				});
			// A negative child index throws here, unlike Android's getChildAt, which gives null
			// for any index out of range.
			Jvm.Define ("android/view/ViewGroup", "android/view/View")
				.Method ("getChildCount", "()I", (self, a) => Children (self).Count)
				.Method ("getChildAt", "(I)Landroid/view/View;", (self, a) => (int) a [0] < Children (self).Count ? Children (self) [(int) a [0]] : null)
				.Method ("addView", "(Landroid/view/View;)V", (self, a) => {
					// A view that already has a parent is added again here, unlike Android, which
					// throws IllegalStateException.
					Children (self).Add (((JObject) a [0]).Set ("parent", self));
					return null;
				});
			Jvm.Define ("android/widget/LinearLayout", "android/view/ViewGroup");
			// Setting a text view's text is what typing does: its text watchers hear of it, in their order.
			Jvm.Define ("android/widget/TextView", "android/view/View")
				.Method ("getText", "()Ljava/lang/CharSequence;", (self, a) => ((JObject) self).Get<string> ("text") ?? "")
				.Method ("setText", "(Ljava/lang/CharSequence;)V", (self, a) => {
					var view = (JObject) self;
					var before = view.Get<string> ("text") ?? "";
					var after = a [0]?.ToString () ?? "";
					var watchers = Watchers (view).ToList ();
					foreach (var watcher in watchers)
						Jvm.Call (watcher, "beforeTextChanged", "(Ljava/lang/CharSequence;III)V", before, 0, before.Length, after.Length);
					view.Set ("text", after);
					foreach (var watcher in watchers)
						Jvm.Call (watcher, "onTextChanged", "(Ljava/lang/CharSequence;III)V", after, 0, before.Length, after.Length);
					var editable = Jvm.New ("android/text/SpannableStringBuilder", "(Ljava/lang/CharSequence;)V", after);
					foreach (var watcher in watchers)
						Jvm.Call (watcher, "afterTextChanged", "(Landroid/text/Editable;)V", editable);
					view.Get<Action<JObject>> ("textChanged")?.Invoke (view);
					return null;
				})
				.Method ("addTextChangedListener", "(Landroid/text/TextWatcher;)V", (self, a) => {
					Watchers ((JObject) self).Add (a [0]);
					return null;
				})
				.Method ("removeTextChangedListener", "(Landroid/text/TextWatcher;)V", (self, a) => Watchers ((JObject) self).Remove (a [0]))
				.Method ("setTextColor", "(I)V", (self, a) => ((JObject) self).Set ("textColor", a [0]))
				.Method ("getCurrentTextColor", "()I", (self, a) => ((JObject) self).Get<int> ("textColor"));
			Jvm.Define ("android/widget/EditText", "android/widget/TextView");
			Jvm.Define ("android/support/design/widget/TextInputEditText", "android/widget/EditText");
			Jvm.DefineInterface ("android/text/TextWatcher")
				.Abstract ("afterTextChanged", "(Landroid/text/Editable;)V")
				.Abstract ("beforeTextChanged", "(Ljava/lang/CharSequence;III)V")
				.Abstract ("onTextChanged", "(Ljava/lang/CharSequence;III)V");
			Jvm.DefineInterface ("android/text/Editable", "java/lang/CharSequence");
			Jvm.Define ("android/text/SpannableStringBuilder").Implements ("android/text/Editable")
				.Init ("(Ljava/lang/CharSequence;)V", (self, a) => self.Set ("text", a [0]?.ToString ()))
				.Method ("toString", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("text"));
		}

		static void Box (string name, string letter, string getter)
			=> Jvm.Define (name)
				.Init ("(" + letter + ")V", (self, a) => self.Set ("value", a [0]))
				.Method (getter, "()" + letter, (self, a) => ((JObject) self).Fields ["value"])
				.Method ("toString", "()Ljava/lang/String;", (self, a) => Convert.ToString (((JObject) self).Fields ["value"], System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant ())
				.Method ("equals", "(Ljava/lang/Object;)Z", (self, a) => a [0] is JObject other && other.Class == ((JObject) self).Class && Equals (other.Fields ["value"], ((JObject) self).Fields ["value"]));

		public static JObject Integer (int? value) => value.HasValue ? Jvm.New ("java/lang/Integer", "(I)V", value.Value) : null;

		public static int? IntValue (object integer) => integer is JObject box ? (int) box.Fields ["value"] : (int?) null;

		public static JToken ParseJson (string json)
		{
			try {
				return JToken.Parse (json ?? "");
			} catch (JsonReaderException e) {
				throw Jvm.Throwable ("org/json/JSONException", "(Ljava/lang/String;)V", e.Message);
			}
		}

		/// <summary>A java.util.List of the given items.</summary>
		public static JObject List (IEnumerable<object> items)
			=> Jvm.New ("java/util/ArrayList", "()V").Set ("items", items.ToList ());

		public static JObject PutExtra (JObject intent, string name, object value)
		{
			intent.Get<Dictionary<string, object>> ("extras") [name] = value;
			return intent;
		}

		public static object Extra (JObject intent, string name) => intent?.Get<Dictionary<string, object>> ("extras").GetValueOrDefault (name);

		public static void Write (JObject parcel, object value) => parcel.Get<List<object>> ("values").Add (value);

		public static object Read (JObject parcel)
		{
			int position = parcel.Get<int> ("position");
			parcel.Set ("position", position + 1);
			return parcel.Get<List<object>> ("values") [position];
		}

		static List<object> Children (object group) => ((JObject) group).Get<List<object>> ("children") ?? (List<object>) ((JObject) group).Set ("children", new List<object> ()).Fields ["children"];

		static List<object> Watchers (JObject view) => view.Get<List<object>> ("watchers") ?? (List<object>) view.Set ("watchers", new List<object> ()).Fields ["watchers"];
	}
}

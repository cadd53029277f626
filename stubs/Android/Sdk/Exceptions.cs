// Stands in for the payment SDK's Java exceptions: StripeException (request id, HTTP status) and the
// subclasses the SDK stand-in throws, which reach C# as their managed types.
namespace Android.Runtime.Sdk
{
	static class Exceptions
	{
		const string Package = "com/stripe/android/exception/";

		public static void Define ()
		{
			Jvm.Define (Package + "StripeException", "java/lang/Exception")
				.Init ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V", (self, a) => self.Set ("message", a [0]).Set ("requestId", a [1]).Set ("statusCode", a [2]))
				.Init ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", (self, a) => self.Set ("message", a [0]).Set ("requestId", a [1]).Set ("statusCode", a [2]).Set ("cause", a [3]))
				.Method ("getRequestId", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("requestId"))
				.Method ("getStatusCode", "()Ljava/lang/Integer;", (self, a) => ((JObject) self).Get<JObject> ("statusCode"))
				.Method ("toString", "()Ljava/lang/String;", (self, a) => {
					var text = Jvm.ClassOf (self).Name.Replace ('/', '.') + ": " + ((JObject) self).Get<string> ("message");
					if (Framework.IntValue (Jvm.Call (self, "getStatusCode", "()Ljava/lang/Integer;")) is int status)
						text += " (status " + status + ")";
					if (Jvm.Call (self, "getRequestId", "()Ljava/lang/String;") is string requestId)
						text += " [request " + requestId + "]";
					return text;
				});
			Jvm.Define (Package + "AuthenticationException", Package + "StripeException");
			Jvm.Define (Package + "PermissionException", Package + "AuthenticationException");
			Jvm.Define (Package + "InvalidRequestException", Package + "StripeException")
				.Init ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", (self, a)
					=> self.Set ("message", a [0]).Set ("param", a [1]).Set ("requestId", a [2]).Set ("statusCode", a [3]).Set ("cause", a [4]))
				.Method ("getParam", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("param"));
			Jvm.Define (Package + "RateLimitException", Package + "InvalidRequestException");
		}

		public static JavaThrow Permission (string message, string requestId)
			=> Jvm.Throwable (Package + "PermissionException", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V", message, requestId, Framework.Integer (403));

		public static JavaThrow RateLimit (string message, string requestId)
			=> Jvm.Throwable (Package + "RateLimitException", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", message, null, requestId, Framework.Integer (429), null);
	}
}

using Com.Stripe.Android.Exception;
using Xunit;

namespace StripeAndroid.Tests
{
	public class PeerTests
	{
		/// <summary>A caller's own exception type overriding a bound getter and calling its base.</summary>
		class TaggedPermissionException : PermissionException
		{
			public TaggedPermissionException () : base ("not for this key", "req_42", new Java.Lang.Integer (403)) {}

			public override string RequestId => "tagged " + base.RequestId;
		}

		[Fact]
		public void AnOverrideCallingItsBaseReachesJavaWithoutRecursing ()
		{
			var exception = new TaggedPermissionException ();

			Assert.Equal ("tagged req_42", exception.RequestId);
			Assert.Equal (403, exception.StatusCode.IntValue ());
			// Java's toString asks getRequestId virtually, so it reaches the override.
			Assert.Contains ("[request tagged req_42]", exception.ToString ());
		}
	}
}

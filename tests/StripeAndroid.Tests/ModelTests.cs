using System;
using Com.Stripe.Android;
using Com.Stripe.Android.Exception;
using Com.Stripe.Android.Model;
using Org.Json;
using Xunit;

namespace StripeAndroid.Tests
{
	public class ModelTests
	{
		[Fact]
		public void AJsonBankAccountIsReadBackThroughItsGetters ()
		{
			var account = BankAccount.FromJson (new JSONObject ("{\"object\": \"bank_account\", \"account_holder_name\": \"Yao\", \"account_holder_type\": \"company\","
				+ " \"bank_name\": \"Ecobank\", \"country\": \"TG\", \"currency\": \"xof\", \"last4\": \"0042\", \"routing_number\": \"987654321\"}"));

			Assert.Equal ("Yao", account.AccountHolderName);
			Assert.Equal (BankAccount.TypeCompany, account.AccountHolderType);
			Assert.Equal ("Ecobank", account.BankName);
			Assert.Equal ("0042", account.Last4);
			Assert.Equal ("987654321", account.RoutingNumber);
			// The setter returns the same account, so calls can be chained.
			Assert.Same (account, account.SetAccountHolderType (BankAccount.TypeIndividual));
			Assert.Equal (BankAccount.TypeIndividual, account.AccountHolderType);
		}

		[Fact]
		public void ATokenIsReadFromJsonWithItsCard ()
		{
			var token = Token.FromString ("{\"id\": \"tok_1\", \"object\": \"token\", \"type\": \"card\", \"livemode\": true, \"used\": true, \"created\": 1600000000,"
				+ " \"card\": {\"brand\": \"Visa\", \"last4\": \"0005\", \"exp_month\": 8, \"exp_year\": 2031}}");

			Assert.Equal ("tok_1", token.Id);
			Assert.Equal (Token.TypeCard, token.Type);
			Assert.True (token.Livemode && token.Used);
			// "created" is given in seconds, and the Date holds milliseconds: 1600000000 × 1000.
			Assert.Equal (1600000000000L, token.Created.Time);
			Assert.Equal (8, token.Card.ExpMonth.IntValue ());
			Assert.Equal ("0005", token.Card.Last4);
			// JSON without an id parses to null rather than throwing.
			Assert.Null (Token.FromString ("{\"object\": \"token\"}"));
		}

		[Fact]
		public void ATokenMadeInCSharpCarriesItsBankAccount ()
		{
			var account = new BankAccount ("000111222333", "TG", "xof", "555000111");
			var token = new Token ("tok_bank", false, new Java.Util.Date (0), new Java.Lang.Boolean (false), account);

			// Building a token with a bank account gives it the bank-account type.
			Assert.Equal (Token.TypeBankAccount, token.Type);
			Assert.Same (account, token.BankAccount);
			// Last4 is taken from the account number: "000111222333" gives "2333".
			Assert.Equal ("2333", token.BankAccount.Last4);
			Assert.Equal ("tok_bank", ((IStripePaymentSource) token).Id);
		}

		[Fact]
		public void RequestOptionsAreBuiltForAPublishableKey ()
		{
			var options = RequestOptions.Builder ("pk_test_options", "acct_1", RequestOptions.TypeJson).Build ();

			Assert.Equal ("RequestOptions(key pk_test_options, type json_data, account acct_1)", options.ToString ());
		}

		[Fact]
		public void AThrownSdkExceptionIsCaughtAsItsManagedType ()
		{
			// A secret key is refused with a 403 that carries a request id.
			var refused = Assert.Throws<PermissionException> (() => RequestOptions.Builder ("sk_test_secret").Build ());
			Assert.Equal (403, refused.StatusCode.IntValue ());
			Assert.StartsWith ("req_", refused.RequestId);

			RateLimitException limited = null;
			// Builds are repeated, up to 30 times, until one is refused for rate limiting. Any
			// other outcome is ignored.
			for (int i = 0; i < 30 && limited == null; i++)
				limited = Record.Exception (() => RequestOptions.Builder ("pk_test_flood").Build ()) as RateLimitException;
			Assert.Equal (429, limited.StatusCode.IntValue ());
			// A rate-limit refusal is also an invalid-request exception.
			Assert.IsAssignableFrom<InvalidRequestException> (limited);
		}
	}
}

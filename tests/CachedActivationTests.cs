using System.Text;
using System.Text.Json;

namespace GalvaLor.Tests;

/// <summary>
/// The rules of the cached activation check; none of these tokens is valid
/// </summary>
public class CachedActivationTests
{
   private const string Licence = "12345";

   // a token as the library lays it out, with a hash that is not the library's
   private static string Token(string licence, DateTime when) =>
      Convert.ToBase64String(Encoding.UTF8.GetBytes($"{Convert.ToBase64String(new byte[32])}:{licence}:{when.Ticks}"));

   private static string Check(string tokenProduct, string token)
   {
      Properties.Settings.Default.AuthTokens = JsonSerializer.Serialize(new[] { new { ProductCode = tokenProduct, AuthToken = token } });
      Properties.Settings.Default.Save();
      return new WebServiceClient().CheckCachedActivation(Licence, "CXPAY");
   }

   [Fact]
   public void TokenStates()
   {
      // only another product's token, expired
      Assert.Equal("TokenInvalid", Check("CXBANK", Token(Licence, DateTime.UtcNow.AddDays(-40))));
      Assert.Equal("TokenExpired", Check("CXPAY", Token(Licence, DateTime.UtcNow.AddDays(-40))));
      Assert.Equal("TokenInvalid", Check("CXPAY", Token("67890", DateTime.UtcNow)));
      // the licence matches, the hash does not
      Assert.Equal("TokenInvalid", Check("CXPAY", Token(Licence, DateTime.UtcNow)));
   }
}

using System.Net;

namespace GalvaLor.Tests;

/// <summary>
/// Each job of WebServiceClient, called as the host does, against the stand-in
/// </summary>
public class WebServiceClientTests(StandIn standIn) : IClassFixture<StandIn>
{
   /// <summary>
   /// xUnit builds a new instance of this class for each test, so every test starts with a fresh
   /// client.
   /// </summary>
   private readonly WebServiceClient _client = new WebServiceClient();

   [Fact]
   public void ActivateProductIsRefusedAndCachesNoToken()
   {
      // Clearing the saved tokens first means that the TokenInvalid check afterwards shows the
      // refused activation stored no token.
      Properties.Settings.Default.AuthTokens = "";
      Properties.Settings.Default.Save();

      Assert.Equal("Licence 12345 is not licensed for product CXPAY",
         _client.ActivateProduct("CXPAY", "12345", "SQL", "USER1", "3.20", "2.4.1", 5));
      Assert.Equal("TokenInvalid", _client.CheckCachedActivation("12345", "CXPAY"));
   }

   [Fact]
   public void GetActivationDetailsIsRefused()
   {
      Assert.Equal("Licence 12345 is not licensed for product CXPAY", _client.GetActivationDetails("CXPAY", "12345", "SQL"));
      Assert.False(_client.IsSupported);
   }

   [Fact]
   public void GetCallarexLatestNewsFillsLatestNews()
   {
      Assert.Equal("", _client.GetCallarexLatestNews("12345"));
      Assert.Equal("Payroll year-end update 2.4 is out: new tax tables and faster reports.", _client.LatestNews);
   }

   [Fact]
   public void GetPromotedProductsFillsTheProductsInOrder()
   {
      Assert.Equal("", _client.GetPromotedProducts("12345"));
      Assert.Equal(new[] { "CXBANK", "CXPAY", "CXSTOCK" }, _client.PromotedProductDetails.Select(p => p.ProductCode));
      Assert.Equal("Payroll extensions for Opera", _client.PromotedProductDetails[1].Description);
   }

   [Fact]
   public void GetCurrentVersionFillsAKnownProductAndEmptiesForAnUnknownOne()
   {
      Assert.Equal("", _client.GetCurrentVersion("CXPAY"));
      Assert.Equal(("2.4.1", "downloads/payroll", "CXPay_2_4_1.zip"), (_client.CurrentVersion, _client.WebFolder, _client.ZipFileName));

      // After an unknown product, the three properties are reset to empty rather than keeping the
      // CXPAY values from the call above.
      Assert.Equal("Unknown product NOPE", _client.GetCurrentVersion("NOPE"));
      Assert.Equal(("", "", ""), (_client.CurrentVersion, _client.WebFolder, _client.ZipFileName));
   }

   [Fact]
   public void SupportQuestionsAreRefused()
   {
      // These refusals come back only as false, empty text or a default DateTime, and LastError
      // stays empty. GetActivationDetails is different: it returns the refusal reason.
      Assert.False(_client.IsProductSupported("CXPAY", "12345", "SQL"));
      Assert.Equal("", _client.GetLastOperaVersionSupported("CXPAY", "12345", "SQL"));
      Assert.Equal(new DateTime(), _client.GetExpiryDate("CXPAY", "12345", "SQL"));
      Assert.Equal("", _client.LastError);
   }

   [Fact]
   public void LicenceChecksAreRefused()
   {
      Assert.False(_client.CheckLicensedUsers("12345", "SQL", 5));
      Assert.False(_client.CheckLicensedEmployees("12345", "SQL", "100"));
      Assert.Equal("", _client.GetFeatures("12345", "SQL", "CXPAY"));
      Assert.Equal("", _client.LastError);
   }

   [Fact]
   public void ACallThatNoServiceAnswersReturnsTheFailureReason()
   {
      // Points the proxy at a newly freed port where nothing listens, so the call cannot connect.
      HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{StandIn.FreePort()}");
      try
      {
         string failureReason = _client.GetCallarexLatestNews("12345");
         Assert.NotEmpty(failureReason);
         Assert.Equal(failureReason, _client.LastError);
      }
      finally
      {
         HttpClient.DefaultProxy = standIn.Proxy;
      }
   }
}

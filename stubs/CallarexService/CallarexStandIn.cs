// Stand-in for the Callarex licensing web service: the operations of ICallarexService.
using GalvaLor.CallarexService;

/// <summary>
/// Answers the library's calls; a licence question is always refused
/// </summary>
public class CallarexStandIn(IConfiguration configuration, ILogger<CallarexStandIn> logger) : ICallarexService
{
   // the refusal that every licence question gets
   private static T Refuse<T>(T response, string licence, string productCode = null) where T : CallarexResponse
   {
      response.status = status.fail;
      response.failureReason = String.IsNullOrEmpty(productCode) ?
         $"Licence {licence} is not licensed" :
         $"Licence {licence} is not licensed for product {productCode}";
      return response;
   }

   public ActivationDetailsResponse GetActivationDetails(ProductDetails details) =>
      Refuse(new ActivationDetailsResponse(), details.licence, details.productCode);

   public void LogActivateProduct(ActivateProductDetails details) =>
      logger.LogInformation("Activation of product {Product} on licence {Licence} ({Platform}) by user {User}: " +
         "Opera {OperaVersion}, product version {ProductVersion}, {Users} users", details.productCode, details.licence,
         details.platform, details.UserId, details.OperaVersion, details.ProductVersion, details.OperaUsers);

   public LatestNewsResponse GetLatestNews(string licence) =>
      new LatestNewsResponse { status = status.success, News = configuration["News"] };

   public PromotedProductsResponse GetPromotedProducts(string licence) =>
      new PromotedProductsResponse
      {
         status = status.success,
         Products = configuration.GetSection("Products").GetChildren()
            .Select(p => new CallarexProductDetails { ProductCode = p.Key, Description = p["Description"] }).ToArray()
      };

   public ProductVersionResponse ProductVersion(ProductVersion details)
   {
      IConfigurationSection product = configuration.GetSection("Products:" + details.productCode);
      if (!product.Exists())
      {
         return new ProductVersionResponse { status = status.fail, failureReason = $"Unknown product {details.productCode}" };
      }
      return new ProductVersionResponse
      {
         status = status.success,
         currentVersion = product["CurrentVersion"],
         webFolder = product["WebFolder"],
         zipFilename = product["ZipFilename"]
      };
   }

   public IsProductSupportedResponse IsProductSupported(ProductVersion details) =>
      Refuse(new IsProductSupportedResponse(), details.licence, details.productCode);

   public CheckLicensedUsersResponse CheckLicensedUsers(LicenceDetails details) =>
      Refuse(new CheckLicensedUsersResponse(), details.licence);

   public GetFeaturesResponse GetFeatures(ProductDetails details) =>
      Refuse(new GetFeaturesResponse(), details.licence, details.productCode);

   public CheckLicensedEmployeesResponse CheckLicensedEmployees(LicenceDetails details) =>
      Refuse(new CheckLicensedEmployeesResponse(), details.licence);
}

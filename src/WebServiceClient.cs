/*
 * Wraps a SOAP licensing service for COM callers. Each public method builds a fresh client through
 * GetClient, sends one request, and copies the reply into this class's read-only properties or its
 * return value. Any communication error text goes into LastError. GetActivationDetails also keeps
 * a per-product signed token in user settings as a JSON list: it adds or replaces the token when
 * the product is supported and removes it when not. CheckCachedActivation later reads that list
 * without contacting the service, and DecodeToken rebuilds the token through GenerateToken to
 * check it and its age. ActivateProduct only logs an activation after GetActivationDetails has
 * returned no failure reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

using System.Configuration;
using System.Security.Cryptography;
using System.Text.Json;
using System.Globalization;

namespace GalvaLor
{
   /// <summary>
   /// Wrapper for connection to the web service
   /// </summary>
   [ComVisible(true), Guid("48C3CAB9-57FD-3A77-9A14-79FA4E22F5A6")]
   public class WebServiceClient
   {
      // constants to weaken the token generation
      private const string _alg = "HmacSHA256";
      /// <summary>
      /// Serves as both the HMAC key and part of the hashed text in GetHashedPassword. Changing it
      /// changes every generated token, so tokens already saved in settings would no longer match
      /// and would decode as TokenInvalid.
      /// </summary>
      private const string _salt = "SALT_PLACEHOLDER";

      // numbr of days before the token expires
      private const int _expirationDays = 30;
      // number of days before token expiry when to refresh the token
      private const int _refreshDays = 7;

      /// <summary>
      /// Current product version
      /// </summary>
      public string CurrentVersion { get; private set; }
      /// <summary>
      /// Is the product supported by the licence details?
      /// </summary>
      public bool IsSupported { get; private set; }
      /// <summary>
      /// Last error message
      /// </summary>
      public string LastError { get; private set; }
      /// <summary>
      /// Last version of Opera that the product is supported against
      /// </summary>
      public string LastOperaVersion { get; private set; }
      /// <summary>
      /// Latest news from Callarex
      /// </summary>
      public string LatestNews { get; private set; }
      /// <summary>
      /// The licensed number of users
      /// </summary>
      public int LicensedUsers { get; private set; }
      /// <summary>
      /// Licensed number of employees for Opera 3 SE
      /// </summary>
      public int MaxEmployees { get; private set; }
      /// <summary>
      /// Product expiry date
      /// </summary>
      public DateTime ProductExpiryDate { get; private set; }
      /// <summary>
      /// Product features - tab separated list
      /// </summary>
      public string ProductFeatures { get; private set; }
      /// <summary>
      /// Collection of promoted product details
      /// </summary>
      public Collection<CallarexService.CallarexProductDetails> PromotedProductDetails { get; private set; }
      /// <summary>
      /// Web folder for the latest version
      /// </summary>
      public string WebFolder { get; private set; }
      /// <summary>
      /// Filename of the zip file
      /// </summary>
      public string ZipFileName { get; private set; }

      // wrapper for getting client object
      private static CallarexService.CallarexServiceClient GetClient()
      {
         // The endpoint is chosen by the Windows user domain name, compared case-insensitively.
         // Machines in the matching domain use the first address and all others use the second.
         bool testMachine = Environment.UserDomainName.Equals("GALVALOR", StringComparison.InvariantCultureIgnoreCase);

         // ServicePointManager.Expect100Continue is a static, process-wide setting. Setting it
         // here affects every HTTP request in the process, not just this client.
         System.Net.ServicePointManager.Expect100Continue = false; // Opera sometimes hangs if this is not set to false

         string endpoint = testMachine ?
         "http://devserver.example:4633/CallarexWebService/CallarexService.svc" :
         "http://licensing.example/CallarexWebService/CallarexService.svc";

         // The binding has default BasicHttpBinding settings, so timeouts and message size limits
         // are the WCF defaults. A new binding and client are built on every call and are never
         // shared between methods.
         var basicHttpBinding = new BasicHttpBinding();
         var endpointAddress = new EndpointAddress(endpoint);
         return new CallarexService.CallarexServiceClient(basicHttpBinding, endpointAddress);
      }

      /// <summary>
      /// Activate product code
      /// </summary>
      /// <param name="productCode"></param>
      /// <param name="operaLicence"></param>
      /// <param name="platform"></param>
      /// <param name="userId"></param> 
      /// <param name="operaVersion"></param>
      /// <param name="productVersion"></param>
      /// <param name="operaUsers"></param>
      /// <returns>empty on success, failure reason otherwise</returns>
      public string ActivateProduct(string productCode, string operaLicence, string platform, string userId, string operaVersion,
         string productVersion, decimal operaUsers)
      {
         // Fetching the activation details first also refreshes the properties and the cached
         // token. A non-empty result means the service refused or the call failed, and in that
         // case nothing is logged.
         String failureReason = GetActivationDetails(productCode, operaLicence, platform);
         if (String.IsNullOrWhiteSpace(failureReason))
         {
            // This is a second client, separate from the one GetActivationDetails already closed.
            // Each client is used for exactly one request and then closed or aborted.
            CallarexService.CallarexServiceClient client = GetClient();

            try
            {
					// ActivateProductDetails extends ProductDetails, so the base fields identify
					// the product and licence while the derived fields carry the user, the
					// versions and the user count.
					CallarexService.ActivateProductDetails details = 
						new CallarexService.ActivateProductDetails { 
						   productCode = productCode, licence = operaLicence, platform = platform, UserId = userId, OperaVersion = operaVersion,
                     ProductVersion = productVersion, OperaUsers = operaUsers };
               // The reply to the log call is ignored. The method's result depends only on
               // GetActivationDetails and on whether this call throws.
               client.LogActivateProduct(details);
               client.Close();
            }
            catch (TimeoutException ex)
            {
               // Timeout, fault and communication errors are turned into a returned failure reason
               // rather than an exception. Abort is used because a faulted channel cannot be
               // closed gracefully.
               LastError = ex.Message;
               failureReason = ex.Message;
               client.Abort();
            }
            catch (FaultException ex)
            {
               LastError = ex.Message;
               failureReason = ex.Message;
               client.Abort();
            }
            catch (CommunicationException ex)
            {
               LastError = ex.Message;
               failureReason = ex.Message;
               client.Abort();
            }
            catch(JsonException ex) 
            {
               LastError = ex.Message;
               failureReason = ex.Message;
               client.Abort();
            }
            catch (Exception ex)
            {
               // For unexpected exceptions, failureReason keeps its earlier empty value and the
               // exception is rethrown after the channel is aborted, so callers see the exception
               // instead of a return value.
               LastError = ex.Message;
               client.Abort();
               throw;
            }
         }
         return failureReason;
      }

      /// <summary>
      /// One entry of the token list that is persisted in settings as JSON. Its public properties
      /// become the JSON keys, and ProductCode is matched by exact, case-sensitive string
      /// comparison.
      /// </summary>
      class ProductAuthToken
      {
         public String ProductCode { get; set; }
         public String AuthToken { get; set; }
      }

      /// <summary>
      /// Enumeration of token states
      /// </summary>
      public enum TokenState
      {
         /// <summary>
         /// CheckCachedActivation returns these names as strings through ToString, so renaming a
         /// member changes what callers receive.
         /// </summary>
         TokenValid,
         TokenExpired,
         TokenInvalid,

         /// <summary>
         /// Returned when a token is still valid but falls inside the last _refreshDays days before
         /// it expires.
         /// </summary>
         TokenRefresh,

      };

      /// <summary>
      /// The token's decoded text is split on this character. Base64 output never contains a colon,
      /// so only a colon inside the licence number can add extra parts.
      /// </summary>
      private static readonly char[] _tokenSeparator = { ':' };

      /// <summary>
      /// Turns the settings string into a list. Null, empty or whitespace input gives an empty
      /// list, and so does the JSON literal null, which deserializes to a null list. Malformed JSON
      /// throws JsonException, which both callers catch.
      /// </summary>
      private static List<ProductAuthToken> ReadAuthTokens(string authTokens)
      {
         if (String.IsNullOrWhiteSpace(authTokens))
         {
            return new List<ProductAuthToken>();
         }

         var list = JsonSerializer.Deserialize<List<ProductAuthToken>>(authTokens);
         return list ?? new List<ProductAuthToken>();
      }


      /// <summary>
      /// Get the details of a product code
      /// </summary>
      /// <param name="productCode"></param>
      /// <param name="operaLicence"></param>
      /// <param name="platform"></param>
      /// <returns>empty on success, failure reason otherwise</returns>
      public string GetActivationDetails(string productCode, string operaLicence, string platform)
      {
         string failureReason = string.Empty;

         // LastError is cleared at the start, so after the call it holds only an error from this
         // request.
         LastError = string.Empty;

         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            CallarexService.ProductDetails details = new CallarexService.ProductDetails { productCode = productCode, licence = operaLicence, platform = platform };
            // A reply with status fail leaves every property unchanged and returns the service's
            // failureReason instead.
            CallarexService.ActivationDetailsResponse response = client.GetActivationDetails(details);
            if (response.status == CallarexService.status.success)
            {
               // These properties are only overwritten on success, so after a failure they still
               // hold the values from the last successful call.
               CurrentVersion = response.CurrentProductVersion;
               ProductFeatures = response.ProductFeatures;
               IsSupported = response.IsSupported;
               LastOperaVersion = response.LastOperaVersion;
               LicensedUsers = response.LicensedUsers;
               MaxEmployees = response.MaxEmployees;
               ProductExpiryDate = response.ExpiryDate;

               // A JsonException here, caused by a corrupt setting, is caught below, so the method
               // returns the parser message as its failure reason even though the service call
               // succeeded.
               var authTokens = ReadAuthTokens(Properties.Settings.Default.AuthTokens);
               // Starts as true so that a supported product always saves its fresh token. Only the
               // unsupported branch can set it to false, which skips the save when no entry was
               // removed.
               bool settingsModified = true;

               if (IsSupported)
               {
                  // create a base64 encoded authentication token
                  string authToken = GenerateToken(operaLicence, productCode, DateTime.Now);

                  // Each product has at most one entry, because an existing entry is overwritten
                  // instead of a second one being appended.
                  var tokenEntry = authTokens.Find(a => a.ProductCode == productCode);
                  if (tokenEntry == null)
                  {
                     authTokens.Add(new ProductAuthToken { ProductCode = productCode, AuthToken = authToken });
                  }
                  else
                  {
                     tokenEntry.AuthToken = authToken;
                  }
               }
               else
               {
                  // Dropping the cached token makes a later CheckCachedActivation for this product
                  // return TokenInvalid. RemoveAll reports how many entries it dropped, and zero
                  // means the settings file does not need saving.
                  settingsModified = (authTokens.RemoveAll(a => a.ProductCode == productCode) > 0);
               }

               if (settingsModified)
               {
                  // The whole list is written back and saved immediately, so tokens for other
                  // products are preserved.
                  Properties.Settings.Default.AuthTokens = JsonSerializer.Serialize(authTokens);
                  Properties.Settings.Default.Save();
               }
            }
            else
            {
               // This is the service's own explanation; the transport worked, so LastError stays
               // empty.
               failureReason = response.failureReason;
            }
            client.Close();
         }
         catch (TimeoutException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (JsonException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            // Unlike ActivateProduct, this sets failureReason before rethrowing, but the throw
            // means the value is never returned.
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
            throw;
         }
         return failureReason;
      }
      /// <summary>
      /// Get the latest news from Callarex
      /// </summary>
      /// <param name="operaLicence"></param>
      /// <returns>empty on success, failure reason otherwise</returns>
      public string GetCallarexLatestNews(string operaLicence)
      {
         // Empty string means success. LatestNews is only replaced when the status is success.
         string failureReason = "";
         LastError = "";
         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            CallarexService.LatestNewsResponse response = client.GetLatestNews(operaLicence);
            if (response.status == CallarexService.status.success)
            {
               LatestNews = response.News;
            }
            else
            {
               failureReason = response.failureReason;
            }
         }
         catch (TimeoutException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
            throw;
         }
         finally
         {
            // On the success path the channel is closed here; the variable is never null because
            // GetClient always returns a new client.
            if (client != null)
            {
               client.Close();
            }
         }
         return failureReason;
      }

      /// <summary>
      /// Get the promoted products from Callarex
      /// </summary>
      /// <param name="operaLicence"></param>
      /// <returns>empty on success, failure reason otherwise</returns>
      public string GetPromotedProducts(string operaLicence)
      {
         string failureReason = "";
         LastError = "";
         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            CallarexService.PromotedProductsResponse response = client.GetPromotedProducts(operaLicence);
            if (response.status == CallarexService.status.success)
            {
               // A new collection replaces the previous one on each success, so earlier entries
               // are dropped. A null Products array gives an empty collection rather than null.
               PromotedProductDetails = new Collection<CallarexService.CallarexProductDetails>();
               if (response.Products != null)
               {
                  foreach (CallarexService.CallarexProductDetails product in response.Products)
                  {
                     PromotedProductDetails.Add(product);
                  }
               }
            }
            else
            {
               // On failure the previous PromotedProductDetails collection is left as it was.
               failureReason = response.failureReason;
            }
         }
         catch (TimeoutException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
            throw;
         }
         finally
         {
            if (client != null)
            {
               client.Close();
            }
         }
         return failureReason;
      }



      /// <summary>
      /// Get the current product version
      /// </summary>
      /// <param name="productCode"></param>
      /// <returns>empty on success, failure reason otherwise</returns>
      public string GetCurrentVersion(string productCode)
      {
         string failureReason = "";
         LastError = "";
         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            // Only the product code is sent; the licence, platform and company fields stay null.
            CallarexService.ProductVersion details = new CallarexService.ProductVersion { productCode = productCode };
            CallarexService.ProductVersionResponse response = client.ProductVersion(details);
            if (response.status == CallarexService.status.success)
            {
               CurrentVersion = response.currentVersion;
               WebFolder = response.webFolder;
               ZipFileName = response.zipFilename;
            }
            else
            {
               // A failed status clears the three version properties, but an exception leaves
               // their previous values in place.
               CurrentVersion = "";
               WebFolder = "";
               ZipFileName = "";
               failureReason = response.failureReason;
            }
            client.Close();
         }
         catch (TimeoutException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            failureReason = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            LastError = ex.Message;
            client.Abort();
            throw;
         }
         return failureReason;
      }

      /// <summary>
      /// Checks if the specified product is supported
      /// </summary>
      /// <param name="productCode"></param>
      /// <param name="licenceNumber"></param>
      /// <param name="platform"></param>
      /// <returns>true is supported, false if not</returns>
      public bool IsProductSupported(string productCode, string licenceNumber, string platform)
      {
         bool supported = false;
         LastError = "";
         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            // The company value is fixed. GetLastOperaVersionSupported and GetExpiryDate send the
            // same request, so each of the three methods makes its own round trip to read one
            // field of the same reply.
            CallarexService.ProductVersion details = new CallarexService.ProductVersion
            {
               company = "C",
               productCode = productCode,
               licence = licenceNumber,
               platform = platform
            };
            CallarexService.IsProductSupportedResponse response = client.IsProductSupported(details);
            if (response.status == CallarexService.status.success)
            {
               // The result is false both when the service says unsupported and when the call
               // fails. Callers can tell the two apart by checking LastError.
               supported = response.isSupported;
            }
            else
            {
               supported = false;
            }
            client.Close();
         }
         catch (TimeoutException ex)
         {
            // Only LastError records the error here; the method still returns the default false.
            LastError = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            LastError = ex.Message;
            client.Abort();
            throw;
         }
         return supported;
      }

      /// <summary>
      /// Checks the number of licensed users
      /// </summary>
      /// <param name="licenceNumber"></param>
      /// <param name="platform"></param>
      /// <param name="users"></param>
      /// <returns>true if the number of users match, false if not</returns>
      public bool CheckLicensedUsers(string licenceNumber, string platform, decimal users)
      {
         bool userMatch = false;
         LastError = "";
         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            // Only users is set; maxEmployees stays null in this request, while
            // CheckLicensedEmployees does the reverse.
            CallarexService.LicenceDetails details = new CallarexService.LicenceDetails
            {
               licence = licenceNumber,
               platform = platform,
               users = users
            };
            CallarexService.CheckLicensedUsersResponse response = client.CheckLicensedUsers(details);
            if (response.status == CallarexService.status.success)
            {
               userMatch = response.usersMatch;
            }
            else
            {
               userMatch = false;
            }
            client.Close();
         }
         catch (TimeoutException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            LastError = ex.Message;
            client.Abort();
            throw;
         }
         return userMatch;
      }

      /// <summary>
      /// Get the features of a particular product
      /// </summary>
      /// <param name="licenceNumber"></param>
      /// <param name="platform"></param>
      /// <returns></returns>
      public string GetFeatures(string licenceNumber, string platform, string productCode)
      {
         // An empty string is returned for a failed status and for a communication error alike; a
         // non-empty LastError shows the latter.
         string features = "";
         LastError = "";
         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            CallarexService.ProductDetails details = new CallarexService.ProductDetails { productCode = productCode, licence = licenceNumber, platform = platform };
            CallarexService.GetFeaturesResponse response = client.GetFeatures(details);
            if (response.status == CallarexService.status.success)
            {
               features = response.features;
            }
            else
            {
               features = "";
            }
            client.Close();
         }
         catch (TimeoutException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            LastError = ex.Message;
            client.Abort();
            throw;
         }
         return features;
      }

      /// <summary>
      /// Checks the number of licensed employees
      /// </summary>
      /// <param name="licenceNumber"></param>
      /// <param name="platform"></param>
      /// <param name="maxEmployees"></param>
      /// <returns>true if the number of employees match, false if not</returns>
      public bool CheckLicensedEmployees(string licenceNumber, string platform, string maxEmployees)
      {
         bool maxEmployeesMatch = false;
         LastError = "";
         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            // The employee limit is sent as a string, while the users count in CheckLicensedUsers
            // is a decimal.
            CallarexService.LicenceDetails details = new CallarexService.LicenceDetails
            {
               licence = licenceNumber,
               platform = platform,
               maxEmployees = maxEmployees
            };
            CallarexService.CheckLicensedEmployeesResponse response = client.CheckLicensedEmployees(details);
            if (response.status == CallarexService.status.success)
            {
               maxEmployeesMatch = response.maxEmployeesMatch;
            }
            else
            {
               maxEmployeesMatch = false;
            }
            client.Close();
         }
         catch (TimeoutException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            LastError = ex.Message;
            client.Abort();
            throw;
         }
         return maxEmployeesMatch;
      }

      /// <summary>
      /// Gets the last version of Opera supported by the reseller discount.
      /// </summary>
      /// <param name="productCode"></param>
      /// <param name="licenceNumber"></param>
      /// <param name="platform"></param>
      /// <returns></returns>
      public string GetLastOperaVersionSupported(string productCode, string licenceNumber, string platform)
      {
         string operaVersion = "";
         LastError = "";
         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            CallarexService.ProductVersion details = new CallarexService.ProductVersion
            {
               company = "C",
               productCode = productCode,
               licence = licenceNumber,
               platform = platform
            };
            // Reads only operaVersion from the same reply that IsProductSupported inspects for
            // isSupported.
            CallarexService.IsProductSupportedResponse response = client.IsProductSupported(details);
            if (response.status == CallarexService.status.success)
            {
               operaVersion = response.operaVersion;
            }
            else
            {
               operaVersion = "";
            }
            client.Close();
         }
         catch (TimeoutException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            LastError = ex.Message;
            client.Abort();
            throw;
         }
         return operaVersion;
      }

      /// <summary>
      /// Gets the product expiry date
      /// </summary>
      /// <param name="productCode"></param>
      /// <param name="licenceNumber"></param>
      /// <param name="platform"></param>
      /// <returns></returns>
      public DateTime GetExpiryDate(string productCode, string licenceNumber, string platform)
      {
         // The default DateTime, DateTime.MinValue, is returned when the status is fail or a
         // communication error occurs.
         DateTime expiryDate = new DateTime();
         LastError = "";
         CallarexService.CallarexServiceClient client = GetClient();
         try
         {
            CallarexService.ProductVersion details = new CallarexService.ProductVersion
            {
               company = "C",
               productCode = productCode,
               licence = licenceNumber,
               platform = platform
            };
            CallarexService.IsProductSupportedResponse response = client.IsProductSupported(details);
            if (response.status == CallarexService.status.success)
            {
               // Date drops the time of day, so the caller gets midnight of the expiry day.
               expiryDate = response.expiryDate.Date;
            }
            client.Close();
         }
         catch (TimeoutException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (FaultException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (CommunicationException ex)
         {
            LastError = ex.Message;
            client.Abort();
         }
         catch (Exception ex)
         {
            LastError = ex.Message;
            client.Abort();
            throw;
         }
         return expiryDate;
      }

      /// <summary>
      /// Checks the cached activation
      /// </summary>
      /// <param name="operaLicence"></param>
      /// <param name="productCode"></param>
      /// <returns>Token state, if cached</returns>
      public string CheckCachedActivation(String operaLicence, String productCode)
      {
         // NB: Needed for upgrading settings from a previous version
         if (Properties.Settings.Default.UpgradeRequired)
         {
            // ApplicationSettingsBase.Upgrade copies the saved values from the previous
            // application version's settings. Clearing the flag and saving makes this happen only
            // once per version.
            Properties.Settings.Default.Upgrade();
            Properties.Settings.Default.UpgradeRequired = false;
            Properties.Settings.Default.Save();
         }

         // TokenInvalid is the fallback when no entry exists for the product or the setting cannot
         // be read or parsed.
         TokenState state = TokenState.TokenInvalid;

         try
         {
            // ReadAuthTokens never returns null, so the following null check always passes.
            var tokenList = ReadAuthTokens(Properties.Settings.Default.AuthTokens);
            if (tokenList != null) 
            {
               // If more than one entry matched, Find would take the first, but
               // GetActivationDetails keeps just one per product.
               var tokenEntry = tokenList.Find(a => a.ProductCode == productCode);
               if (tokenEntry != null) 
               {
                  state = DecodeToken(tokenEntry.AuthToken, operaLicence, productCode);
               }
            }
         }
		   catch (SettingsPropertyNotFoundException) { }
         catch (JsonException) { }
     
         // Returns the member name as text, for example "TokenRefresh", which COM callers can
         // compare without the enum type.
         return state.ToString();
      }

	   /// <summary>
      /// Generates a base64 encoded token
      /// </summary>
      /// <param name="operaLicence"></param>
      /// <param name="productCode"></param>
      /// <param name="dateTime"></param>
      /// <returns>prinatable base64 string</returns>
      private static String GenerateToken(String operaLicence, String productCode, DateTime dateTime)
      {
         // The signed text is licence, product code and tick count joined by colons, with the
         // ticks written in invariant culture. Only licence and ticks appear in clear text in the
         // token, so the product code must be supplied again when checking.
         string plainText = string.Join(":", operaLicence, productCode, dateTime.Ticks.ToString(CultureInfo.InvariantCulture));

         string data, hash;
         // The HMAC key is derived from the product code through GetHashedPassword, so the same
         // licence and time produce different signatures for different products.
         using (HMAC hashing = HMAC.Create(_alg))
         {
            hashing.Key = Encoding.UTF8.GetBytes(GetHashedPassword(productCode));
            hashing.ComputeHash(Encoding.UTF8.GetBytes(plainText));

            // ComputeHash also stores its result in the Hash property, which is read here. A
            // SHA-256 HMAC is 32 bytes, which becomes 44 Base64 characters with no colons.
            data = Convert.ToBase64String(hashing.Hash);
            hash = string.Join(":", operaLicence, dateTime.Ticks.ToString(CultureInfo.InvariantCulture));
         }

         // The final token is the Base64 of "signature:licence:ticks". Its length is always a
         // multiple of four, which DecodeToken relies on as a first check.
         return Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Join(":", data, hash)));
      }

      /// <summary>
      /// Hash the product code with a salt to weaken the cypher slightly
      /// Easy enough to circumvent, only a delaying tactic
      /// </summary>
      /// <param name="password"></param>
      /// <returns>hasehd password string</returns>
      private static string GetHashedPassword(string password)
      {
         // The product code and the salt are joined with a colon and signed with the salt as key.
         // The same product code always gives the same Base64 string, which GenerateToken then
         // uses as its key.
         string plainText = string.Join(":", password, _salt);

         using (HMAC hashing = HMAC.Create(_alg))
         {
            hashing.Key = Encoding.UTF8.GetBytes(_salt);
            hashing.ComputeHash(Encoding.UTF8.GetBytes(plainText));

            return Convert.ToBase64String(hashing.Hash);
         }
      }

      /// <summary>
      /// Decodes a token from base64
      /// </summary>
      /// <param name="token"></param>
      /// <param name="expectedOperaLicence"></param>
      /// <param name="productCode"></param>
      /// <returns></returns>
      private static TokenState DecodeToken(String token, String expectedOperaLicence, String productCode)
      {
         // Any check that fails below leaves this TokenInvalid.
         TokenState state = TokenState.TokenInvalid;

         // Strings whose length is not a multiple of four cannot be padded Base64, so they are
         // rejected before decoding is attempted.
         if (token.Length % 4 == 0) // valid base64 size
         {
            // The decoded text should split into signature, licence and ticks.
            string[] details = Encoding.UTF8.GetString(Convert.FromBase64String(token)).Split(_tokenSeparator);
            // Exactly three parts are required, so a licence containing a colon or a truncated
            // token gives TokenInvalid.
            if (details.Length == 3)
            {
               string operaLicence = details[1];
               // The ticks are parsed back into the same DateTime that was signed, which lets
               // GenerateToken reproduce the exact token.
               DateTime dateTime = new DateTime(Int64.Parse(details[2], CultureInfo.InvariantCulture));

               // check token expiration
               int elapsedDays = (DateTime.UtcNow - dateTime).Days;
               // The expiry test runs before the signature check, so a stale token reports
               // TokenExpired even if its licence or signature would not match. TimeSpan.Days
               // truncates, so 30 days and 23 hours counts as 30 and is not yet expired.
               if (elapsedDays > _expirationDays)
               {
                  state = TokenState.TokenExpired;
               }
               // check valid Opera licence and token was generated against the same Opera ID
               else if (operaLicence == expectedOperaLicence)
               {
                  // encode the details to see if the token matches the encoded result
                  string encodedToken = GenerateToken(operaLicence, productCode, dateTime);
                  // The whole token is regenerated and compared, so a changed tick count, licence
                  // or product code changes the signature and the token is rejected.
                  if (token == encodedToken)
                  {
                     // With 30-day expiry and a 7-day refresh window, 23 elapsed days gives 30,
                     // which is not over 30, so TokenValid. From 24 days (31 > 30) through 30 days
                     // the result is TokenRefresh.
                     if ((elapsedDays + _refreshDays) > _expirationDays) // refresh the token, if it is nearing expiration
                     {
                        state = TokenState.TokenRefresh;
                     }
                     else
                     {
                        state = TokenState.TokenValid;
                     }
                  }
               }
            }
         }

         return state;
      }
   }
}

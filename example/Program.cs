// The host's part: creates a GalvaLor.WebServiceClient, makes the call that the first argument names with the
// rest of the arguments as its parameters, and prints what it returned, the properties it fills and LastError.
using System.Globalization;
using GalvaLor;
using GalvaLor.CallarexService;

// The descriptions of the commands and their parameters are in the table below; only the usage
// text shows them to the user.
var client = new WebServiceClient();
const string details = "CurrentVersion ProductFeatures IsSupported LastOperaVersion LicensedUsers MaxEmployees ProductExpiryDate";
// Each entry holds three things. The space-separated parameter names are used only for the usage
// text and the count check. The lambda reads the arguments by position. Fills lists the client
// properties to print after the call.
var commands = new Dictionary<string, (string Parameters, Func<string[], object> Call, string Fills)>
{
   // The operaUsers value goes through decimal.Parse with InvariantCulture, so "5.5" parses the
   // same way in every locale. Text that is not a number throws FormatException, and nothing here
   // catches it.
   ["activate"] = ("productCode operaLicence platform userId operaVersion productVersion operaUsers",
      a => client.ActivateProduct(a[0], a[1], a[2], a[3], a[4], a[5], decimal.Parse(a[6], CultureInfo.InvariantCulture)), details),
   ["details"] = ("productCode operaLicence platform", a => client.GetActivationDetails(a[0], a[1], a[2]), details),
   ["cached"] = ("operaLicence productCode", a => client.CheckCachedActivation(a[0], a[1]), ""),
   ["news"] = ("operaLicence", a => client.GetCallarexLatestNews(a[0]), "LatestNews"),
   ["promoted"] = ("operaLicence", a => client.GetPromotedProducts(a[0]), "PromotedProductDetails"),
   ["version"] = ("productCode", a => client.GetCurrentVersion(a[0]), "CurrentVersion WebFolder ZipFileName"),
   ["supported"] = ("productCode licenceNumber platform", a => client.IsProductSupported(a[0], a[1], a[2]), ""),
   ["lastopera"] = ("productCode licenceNumber platform", a => client.GetLastOperaVersionSupported(a[0], a[1], a[2]), ""),
   ["expiry"] = ("productCode licenceNumber platform", a => client.GetExpiryDate(a[0], a[1], a[2]), ""),
   ["users"] = ("licenceNumber platform users",
      a => client.CheckLicensedUsers(a[0], a[1], decimal.Parse(a[2], CultureInfo.InvariantCulture)), ""),
   ["employees"] = ("licenceNumber platform maxEmployees", a => client.CheckLicensedEmployees(a[0], a[1], a[2]), ""),
   ["features"] = ("licenceNumber platform productCode", a => client.GetFeatures(a[0], a[1], a[2]), ""),
};

// The count check needs one argument per named parameter after the command. For example, activate
// names 7 parameters, so it needs at least 8 arguments. Extra arguments pass the check and are
// ignored.
if (args.Length == 0 || !commands.TryGetValue(args[0], out var command) ||
   args.Length - 1 < command.Parameters.Split(' ').Length)
{
   Console.WriteLine("usage: example COMMAND PARAMETERS, one of:");
   foreach (var (name, known) in commands)
   {
      Console.WriteLine($"  {name} {known.Parameters}");
   }
   return 1;
}

// The range args[1..] drops the command name, so a[0] is the first parameter. The result is
// printed through ToString, so a bool prints as True or False.
Console.WriteLine($"returned: {command.Call(args[1..])}");
// RemoveEmptyEntries makes an empty Fills string, as used by cached and the other commands, print
// no properties.
foreach (string property in command.Fills.Split(' ', StringSplitOptions.RemoveEmptyEntries))
{
   object value = typeof(WebServiceClient).GetProperty(property).GetValue(client);
   // A list of products, such as the promoted products, prints one product per line. Any other
   // value prints through ToString.
   if (value is IEnumerable<CallarexProductDetails> products)
   {
      Console.WriteLine($"{property}:");
      foreach (CallarexProductDetails product in products)
      {
         Console.WriteLine($"  {product.ProductCode}  {product.Description}");
      }
   }
   else
   {
      Console.WriteLine($"{property}: {value}");
   }
}
// LastError is printed after every command, whether or not the call succeeded.
Console.WriteLine($"LastError: {client.LastError}");
return 0;

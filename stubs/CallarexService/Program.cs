// Stand-in for the Callarex licensing web service, which can't be had here: serves ICallarexService from
// src/ at the path the library calls, through SoapCore's XmlSerializer. It refuses every licence question;
// news, promoted products and product versions come from appsettings.json.
using GalvaLor.CallarexService;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddSingleton<ICallarexService, CallarexStandIn>();

var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<ICallarexService>("/CallarexWebService/CallarexService.svc",
   new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run();

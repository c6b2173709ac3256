using SideBandApp.Controller;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorPages();
builder.Services.AddServerSideBlazor();
builder.Services.AddControllers().AddNewtonsoftJson();
// Origins come from Cors:AllowedOrigins. If that section is missing, the list is empty and no
// cross-origin caller matches; listed origins may use any method and header.
builder.Services.AddCors(options => options.AddPolicy("MyPolicy", policy => policy.WithOrigins(builder.Configuration.GetSection("Cors:AllowedOrigins").Get<string[]>() ?? Array.Empty<string>()).AllowAnyMethod().AllowAnyHeader()));

// Singletons are shared by every user and circuit. Scoped services are per circuit.
builder.Services.AddSingleton<BaseModal>();
builder.Services.AddSingleton<ExerciserModal>();
builder.Services.AddSingleton<AnalyzerModal>();
builder.Services.AddSingleton<ApexPlotModal>();
builder.Services.AddSingleton<ConnectionModal>();
builder.Services.AddSingleton<CCPacket>();
builder.Services.AddSingleton<SCDCSModel>();
builder.Services.AddSingleton<PortInformation>();
builder.Services.AddSingleton<BrowserService>();
builder.Services.AddScoped<SpinnerService>();
builder.Services.AddScoped<IToastService, ToastService>();

var app = builder.Build();

// Reading the property forces ControllerHelper to initialize at startup rather than on first use.
_ = ControllerHelper.GetControllerHelper;

app.UseStaticFiles();
app.UseRouting();
// UseCors must sit between UseRouting and the endpoint mappings for the policy to apply.
app.UseCors("MyPolicy");
app.MapControllers();
app.MapBlazorHub();
app.MapFallbackToPage("/_Host");

app.Run();

public partial class Program { }

// Stands in for the chain's web services (MemberService, StoreInfoService, songservice,
// BookingService, SongsLinqServices at ktvapi.example; PromoEventService at api.example), reached
// by the app through http_proxy. Requests arrive in absolute form (POST http://ktvapi.example/...);
// the host is ignored and the path picks the service, case-insensitively.
// Start: dotnet run --project stubs/KtvServices -- --urls http://127.0.0.1:PORT
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Xml;
using KtvServices;

CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);

// Only the port of --urls is used: the server always binds 127.0.0.1. A proxied request's Host
// header may differ from its absolute-form target; the target wins instead of a 400.
var url = (builder.Configuration["urls"] ?? "http://127.0.0.1:5080").Split(';')[0].Trim().TrimEnd('/');
int port = int.Parse(url[(url.LastIndexOf(':') + 1)..], CultureInfo.InvariantCulture);
builder.WebHost.UseUrls($"http://127.0.0.1:{port}").ConfigureKestrel(o => o.AllowHostHeaderOverride = true);

var app = builder.Build();
var data = KtvData.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));
var state = new State(data);
var services = new Services(data, state);
var json = new JsonSerializerOptions(JsonSerializerDefaults.Web)
{
    WriteIndented = true,
    IncludeFields = true,
    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
};

// Read-only view of the in-memory state for tests.
app.MapGet("/_state", () =>
{
    lock (state)
        return Results.Text(JsonSerializer.Serialize(new { state.Bookings, state.SongBooks, state.RoomQueues }, json),
            "application/json; charset=utf-8");
});

app.Map("/{**path}", async (HttpContext ctx) =>
{
    var service = ctx.Request.Path.Value?.Trim('/') ?? "";
    try
    {
        if (!HttpMethods.IsPost(ctx.Request.Method))
            throw new SoapFault("soap:Client", $"不支援的要求：{ctx.Request.Method} /{service}");
        using var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8);
        var call = new Call(await reader.ReadToEndAsync());
        await Soap.Write(ctx.Response, 200, services.Invoke(service, call));
    }
    catch (SoapFault f)
    {
        await Soap.Write(ctx.Response, 500, Soap.Fault(f.Code, f.Message));
    }
    catch (XmlException e)
    {
        await Soap.Write(ctx.Response, 500, Soap.Fault("soap:Client", "要求不是正確的 XML：" + e.Message));
    }
    catch (Exception e)
    {
        app.Logger.LogError(e, "Operation failed");
        await Soap.Write(ctx.Response, 500, Soap.Fault("soap:Server", "伺服器處理要求時發生錯誤：" + e.Message));
    }
});

app.Run();

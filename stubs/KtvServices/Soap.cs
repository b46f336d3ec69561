// Stands in for the chain's web services (MemberService, StoreInfoService, songservice,
// BookingService, SongsLinqServices at ktvapi.example; PromoEventService at api.example), reached
// by the app through http_proxy. This file reads SOAP 1.1 requests and builds the answers.
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace KtvServices;

public sealed class SoapFault(string code, string message) : Exception(message)
{
    public string Code { get; } = code;
}

// One call: the operation is the Body's first element; arguments are its children by local name.
public sealed class Call
{
    readonly Dictionary<string, string> args = new(StringComparer.OrdinalIgnoreCase);

    public string Op { get; }

    // The trimmed argument; "" when missing, empty or nil.
    public string this[string name] => args.GetValueOrDefault(name)?.Trim() ?? "";

    public Call(string xml)
    {
        var op = XDocument.Parse(xml).Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Body")?.Elements().FirstOrDefault()
            ?? throw new SoapFault("soap:Client", "要求中沒有 SOAP Body 或作業名稱");
        Op = op.Name.LocalName.Trim();
        foreach (var e in op.Elements())
            args.TryAdd(e.Name.LocalName, (string)e.Attribute(Soap.Xsi + "nil") == "true" ? null : e.Value);
    }
}

public static class Soap
{
    public static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/", Tns = "http://tempuri.org/",
        Xsi = "http://www.w3.org/2001/XMLSchema-instance", Xsd = "http://www.w3.org/2001/XMLSchema",
        Diffgr = "urn:schemas-microsoft-com:xml-diffgram-v1", Msdata = "urn:schemas-microsoft-com:xml-msdata";

    // Marks a required WCF member that is written as i:nil="true".
    public static readonly object Nil = new();

    // A DataSet record from name/value pairs; null is written as empty text.
    public static XElement Row(string name, params object[] columns) =>
        new(name, columns.Chunk(2).Select(p => new XElement((string)p[0], p[1] ?? "")));

    // A WCF data contract item in the tempuri namespace; null members are left out.
    public static XElement Item(string name, params object[] members) =>
        new(Tns + name, members.Chunk(2).Where(p => p[1] != null)
            .Select(p => new XElement(Tns + (string)p[0], p[1] == Nil ? new XAttribute(Xsi + "nil", true) : p[1])));

    // Records wrapped as an ADO.NET diffgram, as an asmx method returning a DataSet answers.
    public static XElement DataSet(IEnumerable<XElement> rows) => new(Diffgr + "diffgram",
        new XAttribute(XNamespace.Xmlns + "diffgr", Diffgr), new XAttribute(XNamespace.Xmlns + "msdata", Msdata),
        new XElement("NewDataSet", rows.Select((row, i) =>
        {
            row.Add(new XAttribute(Diffgr + "id", row.Name.LocalName + (i + 1)), new XAttribute(Msdata + "rowOrder", i));
            return row;
        }).ToList()));

    public static XElement Envelope(object body, bool wcf) => new(Env + "Envelope",
        new XAttribute(XNamespace.Xmlns + "soap", Env),
        wcf ? new XAttribute(XNamespace.Xmlns + "i", Xsi) : new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
        wcf ? null : new XAttribute(XNamespace.Xmlns + "xsd", Xsd),
        new XElement(Env + "Body", body));

    public static XElement Fault(string code, string message) => Envelope(new XElement(Env + "Fault",
        new XElement("faultcode", code), new XElement("faultstring", message), new XElement("detail")), false);

    public static async Task Write(HttpResponse response, int status, XElement envelope)
    {
        var buffer = new MemoryStream();
        using (var writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            new XDocument(envelope).Save(writer);
        response.StatusCode = status;
        response.ContentType = "text/xml; charset=utf-8";
        response.ContentLength = buffer.Length;
        await response.Body.WriteAsync(buffer.GetBuffer().AsMemory(0, (int)buffer.Length));
    }
}

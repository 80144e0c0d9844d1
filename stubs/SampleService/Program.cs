// Stand-in for the ASMX service at http://localhost:9999/sampleservice.asmx, which can't be had here.
// Start it with --urls http://localhost:9999. It answers the SOAP 1.1 call RunsASample with a reply
// made from the string it was sent.
using System.Xml.Linq;

XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
XNamespace service = "http://tempuri.org/";

var app = WebApplication.CreateBuilder(args).Build();
app.MapPost("/sampleservice.asmx", async (HttpRequest request) =>
{
    XDocument call = await XDocument.LoadAsync(request.Body, LoadOptions.None, CancellationToken.None);
    string sample = (string)call.Descendants(service + "RunsASample").Elements(service + "sample").Single();
    XElement reply = new XElement(soap + "Envelope", new XElement(soap + "Body",
        new XElement(service + "RunsASampleResponse",
            new XElement(service + "RunsASampleResult", "RunsASample ran with: " + sample))));
    return Results.Text(reply.ToString(), "text/xml; charset=utf-8");
});
app.Run();

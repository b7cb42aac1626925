// Stand-in for WCF's ASP.NET compatibility hosting of ServiceTranslator.svc, which Mono lacks:
// answers the SOAP 1.1 call WriteDotFile on the request's own thread, with its session.
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Xml.Linq;

namespace Dot2Silverlight.Web
{
    public class ServiceTranslatorHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            XNamespace s = "http://schemas.xmlsoap.org/soap/envelope/";
            // Any request is answered as WriteDotFile, whereas WCF picks the operation from the
            // SOAPAction header.
            String dot = (String)XDocument.Load(context.Request.InputStream).Descendants("dot").First();
            object result = new ServiceTranslator().WriteDotFile(dot);

            context.Response.ContentType = "text/xml; charset=utf-8";
            new XElement(s + "Envelope", new XElement(s + "Body", new XElement("WriteDotFileResponse",
                new XElement("WriteDotFileResult", result)))).Save(context.Response.Output);
        }
    }
}

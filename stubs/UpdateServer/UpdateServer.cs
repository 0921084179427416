// Replacement for the maker's update web service, which cannot be had here. It answers the SOAP
// 1.1 method GetVersionInfo with the version and the installer file named on its command line
// (size and date read from the file) and serves that file for download, on 127.0.0.1.
// Usage: mono UpdateServer.exe <port> <version> <installer file>
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace UpdateServer
{
    public static class Program
    {
        private const string ServiceNamespace = "http://tempuri.org/";

        public static void Main(string[] args)
        {
            string root = "http://127.0.0.1:" + int.Parse(args[0]) + "/";
            string version = new Version(args[1]).ToString();
            FileInfo installer = new FileInfo(args[2]);
            string installerUrl = root + Uri.EscapeDataString(installer.Name);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(root);
            listener.Start();
            Console.WriteLine("Update service at " + root + "WebService.asmx offers " + version + ", " + installerUrl);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsoluteUri == installerUrl)
                    {
                        Send(context.Response, "application/octet-stream", File.ReadAllBytes(installer.FullName));
                    }
                    else if (context.Request.HttpMethod == "POST" && AsksVersionInfo(context.Request))
                    {
                        installer.Refresh();
                        Send(context.Response, "text/xml; charset=utf-8", VersionInfoResponse(version, installerUrl, root, installer));
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static bool AsksVersionInfo(HttpListenerRequest request)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.Load(request.InputStream);
            return envelope.GetElementsByTagName("GetVersionInfo", ServiceNamespace).Count == 1;
        }

        private static byte[] VersionInfoResponse(string version, string installerUrl, string homeUrl, FileInfo installer)
        {
            MemoryStream body = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("GetVersionInfoResponse", ServiceNamespace);
                writer.WriteElementString("GetVersionInfoResult", ServiceNamespace, version);
                writer.WriteElementString("installerUrl", ServiceNamespace, installerUrl);
                writer.WriteElementString("homeUrl", ServiceNamespace, homeUrl);
                writer.WriteElementString("size", ServiceNamespace, installer.Length.ToString());
                writer.WriteElementString("date", ServiceNamespace, XmlConvert.ToString(installer.LastWriteTime, XmlDateTimeSerializationMode.Local));
                writer.WriteEndDocument();
            }
            return body.ToArray();
        }

        private static void Send(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}

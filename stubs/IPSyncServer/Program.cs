// Stand-in for the IPSync service, whose maker's server can't be had: a small SOAP 1.1 server on
// 127.0.0.1 that answers the device's sync engine (contract IPackageTrackerServiceM) and the
// desktop installer (contract IIPSync, as WCF's BasicHttpBinding sends it) from its own store.
//   mono IPSyncServer.exe [port [minimum app version]]      settings: IPSyncServer.exe.config
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Pelmevia.IPSyncMobile.IPSyncService;

namespace Pelmevia.IPSyncServer
{
    public static class Program
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "http://tempuri.org/";
        private static readonly Dictionary<string, XmlSerializer> m_Serializers = new Dictionary<string, XmlSerializer>();
        private static IPSyncService m_Service;

        public static int Main(string[] args)
        {
            string sBase = AppDomain.CurrentDomain.BaseDirectory;
            Func<string, string> setting = key => ConfigurationManager.AppSettings[key];
            int nPort = args.Length > 0 ? int.Parse(args[0]) : int.Parse(setting("Port"));
            Store store = new Store(Path.Combine(sBase, setting("Store")), Path.Combine(sBase, setting("Seed")));
            m_Service = new IPSyncService(store, Path.Combine(sBase, setting("Store"), "work"), new Version(args.Length > 1 ? args[1] : setting("MinimumAppVersion")), Path.Combine(sBase, setting("CabFolder")));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + nPort + "/");
            listener.Start();
            Console.WriteLine("IPSync stand-in listening on http://127.0.0.1:" + nPort + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                System.Threading.ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
                ns.AddNamespace("s", SoapNamespace);
                XmlElement call = (XmlElement)request.SelectSingleNode("/s:Envelope/s:Body/*", ns);
                string sAction = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
                byte[] answer = Encoding.UTF8.GetBytes(Dispatch(call, sAction.Contains("/IIPSync/")));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                byte[] fault = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"" + SoapNamespace + "\"><s:Body><s:Fault><faultcode>s:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(ex.Message) + "</faultstring></s:Fault></s:Body></s:Envelope>");
                context.Response.StatusCode = 500;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(fault, 0, fault.Length);
            }
            finally
            {
                context.Response.Close();
            }
        }

        private static XmlElement Part(XmlElement call, string sName)
        {
            return call.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == sName);
        }

        private static string Text(XmlElement call, string sName)
        {
            XmlElement e = Part(call, sName);
            return e == null ? null : e.InnerText;
        }

        private static XmlSerializer Serializer(Type type, string sElement)
        {
            lock (m_Serializers)
            {
                string sKey = type.FullName + "/" + sElement;
                XmlSerializer serializer;
                if (!m_Serializers.TryGetValue(sKey, out serializer))
                {
                    serializer = new XmlSerializer(type, new XmlRootAttribute(sElement) { Namespace = ServiceNamespace });
                    m_Serializers[sKey] = serializer;
                }
                return serializer;
            }
        }

        private static IPSyncOperation Operation(XmlElement call, string sName)
        {
            using (XmlNodeReader reader = new XmlNodeReader(Part(call, sName)))
            {
                return (IPSyncOperation)Serializer(typeof(IPSyncOperation), sName).Deserialize(reader);
            }
        }

        /// <summary>Runs the call and writes its response envelope: each out value an element, by name.</summary>
        private static string Dispatch(XmlElement call, bool bInstaller)
        {
            string sToken = Text(call, "token") ?? Text(call, "connectionId");
            List<KeyValuePair<string, object>> parts = new List<KeyValuePair<string, object>>();
            Action<string, object> add = (k, v) => parts.Add(new KeyValuePair<string, object>(k, v));
            PelmeviaError error;
            bool b1, b2;
            int n;
            switch (call.LocalName)
            {
                case "Login":
                    if (bInstaller)
                    {
                        add("LoginResult", m_Service.InstallerLogin(sToken, Text(call, "login"), Text(call, "password"), out error));
                        add("error", error);
                    }
                    else
                    {
                        m_Service.Login(sToken, Text(call, "login"), Text(call, "password"), out n, out b1, out error);
                        add("userId", n); add("isAdmin", b1); add("error", error);
                    }
                    break;
                case "GetIPSyncUser":
                    string sLogon, sPassword;
                    add("GetIPSyncUserResult", m_Service.GetIPSyncUser(sToken, out sLogon, out sPassword, out error));
                    add("logon", sLogon); add("password", sPassword); add("error", error);
                    break;
                case "TestServiceConnection":
                    m_Service.TestServiceConnection(out b1, out b2);
                    add("connected", b1); add("isAdmin", b2);
                    break;
                case "TestTokenConnection":
                    m_Service.TestTokenConnection(sToken, out b1, out b2);
                    add("tokenValid", b1); add("isAdmin", b2);
                    break;
                case "RunCommand":
                    add("RunCommandResult", m_Service.RunCommand(sToken, Operation(call, "op")));
                    break;
                case "RunCommandCompleted":
                    add("RunCommandCompletedResult", m_Service.RunCommandCompleted(sToken, Operation(call, "op")));
                    break;
                case "IPSyncUploadFile":
                    m_Service.IPSyncUploadFile(sToken, Operation(call, "op"), Convert.FromBase64String(Text(call, "data") ?? ""), out n, out b1);
                    add("uploaded", n); add("valid", b1);
                    break;
                case "IPSyncUploadFileEnded":
                    add("IPSyncUploadFileEndedResult", m_Service.IPSyncUploadFileEnded(sToken, Operation(call, "op")));
                    break;
                case "IPSyncDownloadChunk":
                    byte[] chunk = m_Service.IPSyncDownloadChunk(sToken, Operation(call, "op"), long.Parse(Text(call, "position")), bool.Parse(Text(call, "lastReturnedBlock")), int.Parse(Text(call, "chunkSize")), bool.Parse(Text(call, "incremental")), out error);
                    add("IPSyncDownloadChunkResult", chunk == null ? null : Convert.ToBase64String(chunk));
                    add("error", error);
                    break;
                default:
                    throw new InvalidOperationException("Unknown operation " + call.LocalName);
            }

            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("s", "Envelope", SoapNamespace);
                writer.WriteStartElement("s", "Body", SoapNamespace);
                writer.WriteStartElement(call.LocalName + "Response", ServiceNamespace);
                foreach (KeyValuePair<string, object> part in parts)
                {
                    if (part.Value == null) continue;
                    if (part.Value is IPSyncOperation || part.Value is PelmeviaError)
                    {
                        XmlSerializerNamespaces none = new XmlSerializerNamespaces();
                        none.Add("", ServiceNamespace);
                        Serializer(part.Value.GetType(), part.Key).Serialize(writer, part.Value, none);
                    }
                    else
                    {
                        writer.WriteElementString(part.Key, ServiceNamespace, part.Value is bool ? part.Value.ToString().ToLowerInvariant() : Convert.ToString(part.Value));
                    }
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return sb.ToString();
        }
    }
}

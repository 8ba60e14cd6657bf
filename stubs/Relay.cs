// Stand-in for the definition relay server (service FDSSvc4) the plug-in talks to over HTTP, and for an HTTP
// proxy: plain servers bound to 127.0.0.1. The relay keeps its state (definitions package, check times,
// update interval, proxy and licence flags) and changes it on each call; it downloads nothing.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Obvilix.Console.SDK
{
    /// <summary>A minimal HTTP/1.0 server on 127.0.0.1: one request a connection, answered by Answer.</summary>
    public abstract class LoopbackHttpServer
    {
        private readonly TcpListener m_listener;

        protected LoopbackHttpServer(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        /// <summary>The body answered to a GET of the given target (path and query).</summary>
        protected abstract string Answer(string target);

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // Stopped: SocketException, or ObjectDisposed/InvalidOperation.
                    return;
                }
                try
                {
                    Reply(client);
                }
                catch (Exception)
                {
                    // The caller went away: an unhandled exception here would end the host.
                }
            }
        }

        private void Reply(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = reader.ReadLine() ?? "";
                for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                {
                }
                string[] parts = requestLine.Split(' ');
                byte[] body = Encoding.UTF8.GetBytes(Answer(parts.Length > 1 ? parts[1] : "/"));
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        public void Stop()
        {
            m_listener.Stop();
        }
    }

    /// <summary>An HTTP proxy that answers every request itself.</summary>
    public class ProxyServer : LoopbackHttpServer
    {
        public ProxyServer(int port) : base(port) { }

        public int Requests { get; private set; }

        protected override string Answer(string target)
        {
            Requests++;
            System.Console.WriteLine("PROXY {0}", target);
            return "<html><body>" + WebUtility.HtmlEncode(target) + "</body></html>";
        }
    }

    /// <summary>The definition relay: /UpdateDefs, /UseProxy, /UpdateLicenceInfo, /GetDownLoadStatus.</summary>
    public class DefinitionRelay
    {
        private const string DateFormat = "MM/dd/yyyy h:mm:ss tt";

        /// <summary>The plug-in's VirusDefServerStatus (src/Obvilix/Console/MMC/AntiVirus/Common.cs): AntiVirusUpdateEngine_Success.</summary>
        public const int StatusSuccess = 4;

        /// <summary>The plug-in's VirusDefServerStatus: AntiVirusUpdateEngine_LicExpired.</summary>
        public const int StatusLicenceExpired = 6;
        private readonly HttpListener m_listener = new HttpListener();

        public DefinitionRelay(int port, int packageVersion, DateTime releaseDate)
        {
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            PackageVersion = packageVersion;
            ReleaseDate = releaseDate;
            LastUpdateCheckTime = releaseDate;
            UpdateInterval = 24;
            AutoUpdate = true;
            DownLoadStatus = StatusSuccess;
        }

        public int PackageVersion { get; set; }
        public DateTime ReleaseDate { get; set; }
        public DateTime LastUpdateCheckTime { get; private set; }
        public int UpdateInterval { get; private set; }
        public bool AutoUpdate { get; private set; }
        public bool UseProxy { get; private set; }
        public bool LicenceExpired { get; private set; }
        public bool ForceUpdateNow { get; private set; }

        /// <summary>The relay's download state, a VirusDefServerStatus number (StatusSuccess, StatusLicenceExpired).</summary>
        public int DownLoadStatus { get; private set; }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    // Stopped (HttpListenerException, or ObjectDisposed/InvalidOperation when Stop comes between the checks).
                    return;
                }
                try
                {
                    System.Console.WriteLine("RELAY {0}", context.Request.RawUrl);
                    byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request.RawUrl));
                    context.Response.ContentType = "text/xml";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The caller went away or the relay stopped while answering: an unhandled exception here would end the host.
                }
            }
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        private string Answer(string target)
        {
            string path = target.Split('?')[0];
            string query = target.Contains("?") ? target.Substring(target.IndexOf('?') + 1).TrimStart('/') : "";
            lock (this)
            {
                if (path == "/UpdateDefs" && query.StartsWith("UpInt="))
                {
                    UpdateInterval = int.Parse(Value(query, "UpInt"));
                    AutoUpdate = bool.Parse(Value(query, "UpAuto"));
                }
                else if (path == "/UpdateDefs" && query.StartsWith("UpNow="))
                {
                    ForceUpdateNow = bool.Parse(Value(query, "UpNow"));
                    if (ForceUpdateNow)
                    {
                        LastUpdateCheckTime = DateTime.Now;
                        DownLoadStatus = LicenceExpired ? StatusLicenceExpired : StatusSuccess;
                        ForceUpdateNow = false;
                    }
                }
                else if (path == "/UseProxy")
                {
                    UseProxy = bool.Parse(Value(query, "Enabled"));
                }
                else if (path == "/UpdateLicenceInfo")
                {
                    LicenceExpired = bool.Parse(Value(query, "Expired"));
                }
                else if (path == "/GetDownLoadStatus")
                {
                    return "<WebResponse>" + DownLoadStatus + "|" + (ForceUpdateNow ? 1 : 0) + "</WebResponse>";
                }
                return State();
            }
        }

        private static string Value(string query, string name)
        {
            foreach (string pair in query.Split('&'))
            {
                if (pair.StartsWith(name + "="))
                {
                    return Uri.UnescapeDataString(pair.Substring(name.Length + 1));
                }
            }
            return "";
        }

        private string State()
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            return "<WebResponse><PackageVersion>" + PackageVersion + "</PackageVersion><ReleaseDate>" + ReleaseDate.ToString(DateFormat, c)
                + "</ReleaseDate><LastUpdateCheckTime>" + LastUpdateCheckTime.ToString(DateFormat, c) + "</LastUpdateCheckTime><NextUpdateCheckTime>"
                + LastUpdateCheckTime.AddHours(UpdateInterval).ToString(DateFormat, c) + "</NextUpdateCheckTime><LastUpdateTimeInterval>" + UpdateInterval
                + "</LastUpdateTimeInterval><DownLoadStatus>" + DownLoadStatus + "</DownLoadStatus><ForceUpdateNow>" + (ForceUpdateNow ? 1 : 0)
                + "</ForceUpdateNow><AutoUpdate>" + (AutoUpdate ? 1 : 0) + "</AutoUpdate><PackageVersion32bit>" + PackageVersion
                + "</PackageVersion32bit><ReleaseDate32bit>" + ReleaseDate.ToString(DateFormat, c) + "</ReleaseDate32bit><PackageVersion64bit>"
                + PackageVersion + "</PackageVersion64bit><ReleaseDate64bit>" + ReleaseDate.ToString(DateFormat, c)
                + "</ReleaseDate64bit><DefinitionType>0</DefinitionType></WebResponse>";
        }
    }
}

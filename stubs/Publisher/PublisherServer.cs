// Stand-in for the publisher's web server: listens on 127.0.0.1 and routes each request to PublisherData.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Publisher
{
    public sealed class PublisherServer : IDisposable
    {
        readonly HttpListener listener;
        readonly PublisherData data;
        int catalogueRequests;

        PublisherServer(HttpListener listener, string baseUrl, string dataFolder)
        {
            this.listener = listener;
            BaseUrl = baseUrl;
            data = new PublisherData(dataFolder, baseUrl);
        }

        public string BaseUrl { get; }

        public int CatalogueRequests => Volatile.Read(ref catalogueRequests);

        public static PublisherServer Start(string dataFolder = null)
        {
            dataFolder ??= Path.Combine(AppContext.BaseDirectory, "Data");
            if (!Directory.Exists(dataFolder))
                throw new DirectoryNotFoundException("Publisher data folder not found: " + dataFolder);

            // Ask the system for a free port, then let HttpListener take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string baseUrl = "http://127.0.0.1:" + port;
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();

            var server = new PublisherServer(listener, baseUrl, dataFolder);
            Task.Run(server.AcceptLoop);
            return server;
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }

        async Task AcceptLoop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                catch (Exception)
                {
                    continue;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                Answer answer = Route(context.Request);
                response.StatusCode = answer.Status;
                response.ContentType = answer.ContentType;
                response.ContentLength64 = answer.Body.Length;
                response.OutputStream.Write(answer.Body, 0, answer.Body.Length);
            }
            catch (Exception e)
            {
                try
                {
                    byte[] body = Encoding.UTF8.GetBytes(e.Message);
                    response.StatusCode = 500;
                    response.ContentType = "text/plain; charset=utf-8";
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
                catch (Exception)
                {
                    // The response was already under way or the client went away: nothing more to say.
                }
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        Answer Route(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            string method = request.HttpMethod;

            if (path == "/Magazines.json")
            {
                if (method != "GET") return Answer.NotAllowed();
                Answer catalogue = Answer.Json(data.Catalogue());
                Interlocked.Increment(ref catalogueRequests);
                return catalogue;
            }
            if (path == "/app/login.php")
            {
                if (method != "POST") return Answer.NotAllowed();
                string body;
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                    body = reader.ReadToEnd();
                return Answer.Json(data.Login(body));
            }
            if (path == "/app/news_list.php")
            {
                if (method != "GET") return Answer.NotAllowed();
                return Answer.Json(data.News());
            }

            string file = method == "GET" ? data.StaticFile(path) : null;
            if (file == null) return Answer.NotFound();
            return new Answer(200, PublisherData.ContentTypeOf(file), File.ReadAllBytes(file));
        }

        sealed class Answer
        {
            public Answer(int status, string contentType, byte[] body)
            {
                Status = status;
                ContentType = contentType;
                Body = body;
            }

            public int Status { get; }
            public string ContentType { get; }
            public byte[] Body { get; }

            public static Answer Json(string json) =>
                new Answer(200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json));

            public static Answer NotFound() => Text(404, "Not found");

            public static Answer NotAllowed() => Text(405, "Method not allowed");

            static Answer Text(int status, string text) =>
                new Answer(status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }
    }
}

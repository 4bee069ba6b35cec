/*
 * Serves files over HTTP on a loopback port for the tests. The constructor picks a free port,
 * starts an HttpListener on it, and starts a background thread that accepts requests and hands
 * each one to the thread pool. Answer looks the request path up in Files and writes the body in
 * 1024-byte pieces, pausing 50 ms after each piece of a path in Slow; any other path gets a 404.
 * Dispose closes the listener, which ends the accept loop.
 */
namespace GalsaTra.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    // The download site for the tests, on 127.0.0.1: serves the files it is given, the slow
    // ones in small pieces, and answers 404 for any other.
    public sealed class TestSite : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly HashSet<string> Slow = new HashSet<string>();
        public readonly string Url;

        public TestSite()
        {
            // Binding to port 0 lets the system choose a free port. The probe is stopped again so
            // that the HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
                catch (Exception)
                {
                    // GetContext throws once the listener is closed, and returning here ends the
                    // thread.
                    return;
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            HttpListenerResponse response = context.Response;
            try
            {
                if (Files.TryGetValue(path, out byte[] body))
                {
                    // Announcing the length before writing lets the client report progress as a
                    // percentage.
                    response.ContentLength64 = body.Length;
                    for (int at = 0; at < body.Length; at += 1024)
                    {
                        response.OutputStream.Write(body, at, Math.Min(1024, body.Length - at));
                        response.OutputStream.Flush();
                        Thread.Sleep(Slow.Contains(path) ? 50 : 0);
                    }
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
            catch (Exception)
            {
                // the client went away
                response.Abort();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}

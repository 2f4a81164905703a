using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>Serves pages and feeds to the tests on 127.0.0.1; any other path answers 404.</summary>
public sealed class PageServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, KeyValuePair<string, byte[]>> pages = new Dictionary<string, KeyValuePair<string, byte[]>>();
    public readonly string Root;

    public PageServer()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        Root = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Root);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Add(string path, string contentType, byte[] body)
    {
        lock (pages) pages[path] = new KeyValuePair<string, byte[]>(contentType, body);
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            KeyValuePair<string, byte[]> page;
            bool found;
            lock (pages) found = pages.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out page);
            if (found)
            {
                context.Response.ContentType = page.Key;
                context.Response.OutputStream.Write(page.Value, 0, page.Value.Length);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}

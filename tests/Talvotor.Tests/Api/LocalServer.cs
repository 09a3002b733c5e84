// Test helper: an HTTP server on 127.0.0.1 that records every request and answers each with one status and body.
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Talvotor.Tests.Api;

internal sealed class LocalServer : IDisposable
{
    public record Request(string Method, string RawUrl, NameValueCollection Headers, string Body);

    private readonly HttpListener _listener = new();

    public string Url { get; }
    public List<Request> Requests { get; } = new();

    public LocalServer(int status, string body, int delayMs = 0)
    {
        // Port 0 lets the OS pick a free loopback port; the probe is stopped at once so
        // HttpListener can bind that same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
        probe.Stop();
        _listener.Prefixes.Add(Url + "/");
        _listener.Start();
        // Serving runs in the background without being awaited, and its loop handles one request
        // at a time.
        _ = Serve(status, body, delayMs);
    }

    private async Task Serve(int status, string body, int delayMs)
    {
        while (_listener.IsListening)
        {
            try
            {
                var context = await _listener.GetContextAsync();
                using var reader = new StreamReader(context.Request.InputStream);
                Requests.Add(new Request(context.Request.HttpMethod, context.Request.RawUrl!, context.Request.Headers, await reader.ReadToEndAsync()));
                // The delay comes after the request is recorded, so a client that cancels is still
                // logged in Requests.
                await Task.Delay(delayMs);
                context.Response.StatusCode = status;
                // A 204 goes out with no body and no content type.
                if (status != 204)
                {
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentType = "application/json; charset=utf-8";
                    await context.Response.OutputStream.WriteAsync(bytes);
                }
                context.Response.Close();
            }
            catch (Exception) when (_listener.IsListening)
            {
                // The client went away (a cancelled request); serve the next one.
            }
            catch (Exception)
            {
                // Reached once Dispose has closed the listener, which ends the loop.
                return;
            }
        }
    }

    /// <summary>
    /// Closing the listener makes the pending GetContextAsync fail, which stops Serve.
    /// </summary>
    public void Dispose() => _listener.Close();
}

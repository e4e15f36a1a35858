/*
 * Picks a free loopback port by briefly binding a TcpListener to port 0, then starts an
 * HttpListener on that port and runs a background loop that answers one request at a time. The
 * loop and the test thread share the report list and the post count under a lock on _reports,
 * which Reports, Clear and WaitForReports also take. Posts is counted before StatusCode is
 * checked, so a forced status still counts posts but stores no report.
 */
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;

/// <summary>
/// A listener on 127.0.0.1 for the tests: keeps each posted report and answers a GET with the file
/// of that path from a folder; while StatusCode is set, answers every request with it instead.
/// </summary>
internal sealed class TestBackend
{
    private readonly HttpListener _listener = new HttpListener();
    private readonly string _folder;
    private readonly List<JObject> _reports = new List<JObject>();

    public TestBackend(string folder)
    {
        _folder = folder;
        // Port 0 lets the system choose a free port. The socket is released at once so the
        // HttpListener below can bind that number.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        Port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();

        _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
        _listener.Start();
        // Serve is not awaited, so the constructor returns as soon as the listener is started.
        Task.Run(Serve);
    }

    public int Port { get; }

    public HttpStatusCode? StatusCode { get; set; }

    public int Posts { get; private set; }

    public List<JObject> Reports
    {
        get
        {
            lock (_reports)
            {
                // Returns a copy, so callers can enumerate it while Serve goes on adding reports.
                return _reports.ToList();
            }
        }
    }

    public void Clear()
    {
        lock (_reports)
        {
            _reports.Clear();
            Posts = 0;
        }
    }

    /// <summary>
    /// Waits until the given number of reports has arrived, at most the given time.
    /// </summary>
    public List<JObject> WaitForReports(int count, int seconds = 20)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        // Polls every 50 ms. On timeout it returns whatever has arrived, which may be fewer than
        // count, so callers must check the count themselves.
        while (Reports.Count < count && DateTime.Now < end)
        {
            Thread.Sleep(50);
        }

        return Reports;
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            var context = await _listener.GetContextAsync();
            var response = context.Response;
            if (context.Request.HttpMethod == "POST")
            {
                lock (_reports)
                {
                    // Counted even when StatusCode forces the answer.
                    Posts++;
                }
            }

            if (StatusCode != null)
            {
                // With a forced status the body is neither read nor stored.
                response.StatusCode = (int)StatusCode;
            }
            else if (context.Request.HttpMethod == "POST")
            {
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    // A body that is not a JSON object throws here, out of Serve, and the loop
                    // stops.
                    var report = JObject.Parse(reader.ReadToEnd());
                    lock (_reports)
                    {
                        _reports.Add(report);
                    }
                }
            }
            else
            {
                // The leading slash is trimmed because Path.Combine returns a rooted second path
                // on its own; for example, /a/b.xml becomes folder/a/b.xml.
                var path = Path.Combine(_folder, context.Request.Url.AbsolutePath.TrimStart('/'));
                if (File.Exists(path))
                {
                    var content = File.ReadAllBytes(path);
                    response.OutputStream.Write(content, 0, content.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
            }

            // Sends the answer, which is 200 with an empty body unless set above.
            response.Close();
        }
    }
}

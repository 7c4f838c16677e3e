/*
 * Runs RestRequestExecutor against a one-shot HttpListener on a free loopback port, checking that
 * method, path, query and body reach the server and the reply comes back, and that a refused
 * connection gives an error response instead of an exception.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ApiClient;
using RestSharp;
using Xunit;

public class RestRequestExecutorTests
{
    /// <summary>
    /// Listening on port 0 makes the OS pick an unused port; the probe is stopped so the number is
    /// free for the test to bind or, in the refused case, to leave unbound.
    /// </summary>
    private static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public async Task ExecutorSendsRequestToBaseUrlAndReturnsReply()
    {
        int port = FreePort();
        using (HttpListener listener = new HttpListener())
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The server task answers exactly one request, so the test must send only one before
            // awaiting it.
            Task<string> served = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                string seen = context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes("{\"name\":\"kim\"}");
                context.Response.StatusCode = 200;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
                return seen;
            });

            RestRequest request = new RestRequest("/v1/users", Method.POST);
            request.AddQueryParameter("id", "7");
            request.AddParameter("application/json", "{\"a\":1}", ParameterType.RequestBody);
            IRestResponse response = await new RestRequestExecutor("http://127.0.0.1:" + port, true).ExecuteRequestAsync(request);

            Assert.Equal("POST /v1/users?id=7 {\"a\":1}", await served);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("{\"name\":\"kim\"}", response.Content);
        }
    }

    [Fact]
    public async Task RefusedConnectionComesBackAsErrorStatus()
    {
        // Nothing listens on the freed port, so the connection is refused.
        IRestResponse response = await new RestRequestExecutor("http://127.0.0.1:" + FreePort()).ExecuteRequestAsync(new RestRequest("/x"));

        Assert.Equal(ResponseStatus.Error, response.ResponseStatus);
        Assert.False(string.IsNullOrEmpty(response.ErrorMessage));
    }
}

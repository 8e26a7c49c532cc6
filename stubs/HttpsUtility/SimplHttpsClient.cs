// Replacement for the third-party HttpsUtility SIMPL# library: only the members the OBRITRA module
// calls, doing real HTTPS GETs with .NET's HttpClient.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Crestron.SimplSharp;

namespace HttpsUtility.Symbols
{
    public delegate void SimplHttpsClientResponseDelegate(ushort status, SimplSharpString responseUrl, SimplSharpString content, int length);

    public class SimplHttpsClient
    {
        // LAN devices such as the IP2USB answer with a self-signed certificate: the server's is accepted.
        static readonly HttpClient client = new(new HttpClientHandler { ServerCertificateCustomValidationCallback = (_, _, _, _) => true });

        public SimplHttpsClientResponseDelegate SimplHttpsClientResponse { get; set; }

        // headers: "Name: value", several separated by "|". The answer comes later, on another thread,
        // through SimplHttpsClientResponse; when none comes, the error goes to the console.
        public void SendGet(string url, string headers) => _ = Task.Run(() => Get(url, headers));

        async Task Get(string url, string headers)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                foreach (var header in headers.Split('|', StringSplitOptions.RemoveEmptyEntries))
                {
                    int colon = header.IndexOf(':');
                    request.Headers.TryAddWithoutValidation(header.Substring(0, colon).Trim(), header.Substring(colon + 1).Trim());
                }
                using var response = await client.SendAsync(request);
                string content = await response.Content.ReadAsStringAsync();
                SimplHttpsClientResponse?.Invoke((ushort)response.StatusCode, url, content, content.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine($"SimplHttpsClient GET {url}: {e.Message}");
            }
        }
    }
}

// Stand-in for VALNEVIK's Huxley utilities: a small REST client over HttpClient, with only the members the SDK calls.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace VALNEVIK.Huxley.Utilities.RestClient
{
    public interface IHttpRestClient : IDisposable
    {
        Task<HttpResponseMessage> PostJson(string url, object request);

        Task<HttpResponseMessage> Get(string url);
    }

    public class HttpRestClient : IHttpRestClient
    {
        private readonly string _baseUrl;
        private readonly HttpClient _client;

        public HttpRestClient(string baseUrl, string certificateThumbprint, StoreLocation storeLocation,
            StringDictionary headers, TimeSpan? timeout)
        {
            _baseUrl = baseUrl.TrimEnd('/');
            var handler = new HttpClientHandler();
            if (!string.IsNullOrEmpty(certificateThumbprint))
            {
                using (var store = new X509Store(StoreName.My, storeLocation))
                {
                    store.Open(OpenFlags.ReadOnly);
                    handler.ClientCertificates.AddRange(
                        store.Certificates.Find(X509FindType.FindByThumbprint, certificateThumbprint, false));
                }
            }

            _client = new HttpClient(handler);
            foreach (DictionaryEntry header in headers)
            {
                _client.DefaultRequestHeaders.TryAddWithoutValidation((string)header.Key, (string)header.Value);
            }

            if (timeout.HasValue)
            {
                _client.Timeout = timeout.Value;
            }
        }

        public Task<HttpResponseMessage> PostJson(string url, object request)
        {
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            return _client.PostAsync(_baseUrl + url, content);
        }

        public Task<HttpResponseMessage> Get(string url)
        {
            return _client.GetAsync(_baseUrl + url);
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }

    public class RestClientException : Exception
    {
        public RestClientException(HttpStatusCode statusCode, string reason, string message)
            : base(message)
        {
            StatusCode = statusCode;
            Reason = reason;
        }

        public HttpStatusCode StatusCode { get; private set; }

        public string Reason { get; private set; }
    }

    public static class HttpResponseMessageTaskHelper
    {
        public static T WaitForResponseAndDeserializeAsJson<T>(Task<HttpResponseMessage> responseTask, TimeSpan? timeout)
        {
            if (timeout.HasValue && Task.WhenAny(responseTask, Task.Delay(timeout.Value)).GetAwaiter().GetResult() != responseTask)
            {
                throw new TimeoutException($"No response within {timeout.Value}");
            }

            using (var response = responseTask.GetAwaiter().GetResult())
            {
                var body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    throw new RestClientException(response.StatusCode, response.ReasonPhrase, body);
                }

                return JsonConvert.DeserializeObject<T>(body);
            }
        }
    }
}

/*
 * Builds the rest client that CoreServicesApiClient uses, a new one for each request, from the
 * configuration.
 */
using System.Collections.Specialized;
using System.Security.Cryptography.X509Certificates;
using VALNEVIK.Huxley.Utilities.RestClient;

namespace VALNEVIK.CoreServices.SDK.Services
{
    public class CoreServicesRestClientFactory : IRestClientFactory
    {
        private readonly ICoreServicesConfiguration _configuration;

        public CoreServicesRestClientFactory(ICoreServicesConfiguration configuration)
        {
            _configuration = configuration;
        }

        public IHttpRestClient CreateRestClient()
        {
            // The headers are rebuilt on every call. ar-version is ApplicationVersion as text, so
            // new Version(2, 1) sends "2.1", and a null version throws here.
            var headers = new StringDictionary
            {
                {"Accept", "application/json"},
                {"ar-version", _configuration.ApplicationVersion.ToString()},
            };
            // Passes the certificate thumbprint together with the LocalMachine store location,
            // plus the same request timeout that the response wait uses.
            return new HttpRestClient(_configuration.ApiBaseUrl, _configuration.CertificateThumbprint, StoreLocation.LocalMachine, headers, _configuration.RequestTimeout);
        }
    }
}

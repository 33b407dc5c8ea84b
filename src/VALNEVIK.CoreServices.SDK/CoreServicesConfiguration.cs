/*
 * Holds the settings the SDK reads. The base URL, certificate thumbprint and application version
 * go into every rest client the factory builds. RequestTimeout is passed both to that client and
 * to the response wait in CoreServicesApiClient. Because the setters are private, the values
 * cannot be changed from outside once the object is constructed.
 */
using System;

namespace VALNEVIK.CoreServices.SDK
{
    public class CoreServicesConfiguration : ICoreServicesConfiguration
    {
        public const int DefaultRetryCount = 3;
        public const int DefaultRetryIntervalInMilliseconds = 100;

        /// <summary>
        /// The retry settings default to 3 and 100 ms. A null requestTimeout is stored as null and
        /// passed on unchanged.
        /// </summary>
        public CoreServicesConfiguration(string apiBaseUrl,
            string certificateThumbprint,
            Version applicationVersion,
            int retryCount = DefaultRetryCount,
            int retryIntervalInMilliseconds = DefaultRetryIntervalInMilliseconds,
            TimeSpan? requestTimeout = null)
        {
            ApiBaseUrl = apiBaseUrl;
            CertificateThumbprint = certificateThumbprint;
            ApplicationVersion = applicationVersion;
            RetryCount = retryCount;
            RetryIntervalInMilliseconds = retryIntervalInMilliseconds;
            RequestTimeout = requestTimeout;
        }

        public string ApiBaseUrl { get; private set; }
        public string CertificateThumbprint { get; private set; }
        public Version ApplicationVersion { get; private set; }
        public int RetryCount { get; private set; }
        public int RetryIntervalInMilliseconds { get; private set; }
        public TimeSpan? RequestTimeout { get; private set; }
    }
}

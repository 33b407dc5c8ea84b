/*
 * Read-only settings for a Core Services client: API address, certificate thumbprint, application
 * version, retry count and interval, and an optional timeout.
 */
using System;

namespace VALNEVIK.CoreServices.SDK
{
	public interface ICoreServicesConfiguration
	{
		string ApiBaseUrl { get; }

		string CertificateThumbprint { get; }

		Version ApplicationVersion { get; }

		int RetryCount { get; }

		int RetryIntervalInMilliseconds { get; }

		TimeSpan? RequestTimeout { get; }
	}
}

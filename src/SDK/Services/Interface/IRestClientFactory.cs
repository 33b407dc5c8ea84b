using VALNEVIK.Huxley.Utilities.RestClient;

namespace VALNEVIK.CoreServices.SDK.Services
{
	/// <summary>
	/// Factory class to create and handle the Huxley rest client instance
	/// </summary>
	public interface IRestClientFactory
	{
		/// <summary>
		/// Returns a new Rest Client instance
		/// </summary>
		IHttpRestClient CreateRestClient();
	}
}

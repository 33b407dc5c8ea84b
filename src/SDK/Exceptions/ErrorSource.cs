namespace VALNEVIK.CoreServices.SDK.Exceptions
{
	/// <summary>
	/// Identifies the service that produced the error response.
	/// </summary>
	public enum ErrorSource
	{
		/// <summary>
		/// Source not specified.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Error originated from the CoreServices API.
		/// </summary>
		Api = 1,

		/// <summary>
		/// Error originated from the Archie service.
		/// </summary>
		Archie = 2
	}
}

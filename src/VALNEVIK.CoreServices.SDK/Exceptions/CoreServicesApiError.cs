/*
 * One mapped API error, carried in CoreServicesApiException.ErrorDetails. [Serializable] lets it
 * be serialized together with that exception.
 */
using System;

namespace VALNEVIK.CoreServices.SDK.Exceptions
{
    [Serializable]
    public class CoreServicesApiError
    {
        public string Description { get; set; }

        public ErrorSource Source { get; set; }

        public CoreServicesApiErrorCode ErrorCode { get; set; }
    }
}

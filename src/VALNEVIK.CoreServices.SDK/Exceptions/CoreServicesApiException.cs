/*
 * PostJson and GetJson throw this exception on failure. It keeps the underlying error as the inner
 * exception and, for rest client errors, holds the parsed API error list in ErrorDetails. The
 * serialization constructor and GetObjectData save and restore ErrorDetails under one shared key.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using VALNEVIK.Huxley.Utilities.Serialization;

namespace VALNEVIK.CoreServices.SDK.Exceptions
{
    [Serializable]
    public class CoreServicesApiException : Exception
    {
        public CoreServicesApiError[] ErrorDetails { get; set; }

        public CoreServicesApiException(string message)
            : base(message)
        {
        }

        public CoreServicesApiException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// errorDetails may be null when the error body could not be parsed.
        /// </summary>
        public CoreServicesApiException(string message, CoreServicesApiError[] errorDetails, Exception innerException) : base(message, innerException)
        {
            ErrorDetails = errorDetails;
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected CoreServicesApiException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            ErrorDetails = info.GetValue<CoreServicesApiError[]>("ErrorDetails");
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            
            // Added before the base data. The key must match the one read in the protected
            // constructor, or deserialization cannot find it.
            info.AddValue("ErrorDetails", ErrorDetails);

            base.GetObjectData(info, context);
        }
    }
}

/*
 * Holds the "errors" array that ExtractErrorDetails parses out of a failed call's exception
 * message.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VALNEVIK.CoreServices.SDK.Contracts
{
    class ErrorListResponse
    {
        [JsonProperty(PropertyName = "errors")]
        public IList<ErrorResponse> Errors { get; set; }
    }
}

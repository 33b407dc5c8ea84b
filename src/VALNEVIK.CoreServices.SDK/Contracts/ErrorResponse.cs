/*
 * One entry of the API error array. Its source, property and code choose the SDK error code in
 * ErrorMapper, and its description is copied as it is.
 */
using Newtonsoft.Json;

namespace VALNEVIK.CoreServices.SDK.Contracts
{
    class ErrorResponse
    {
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "source")]
        public string Source { get; set; }

        [JsonProperty(PropertyName = "property")]
        public string Property { get; set; }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }
    }
}

/*
 * One user entry of a users list. UserMapper.ToModel copies it field for field, except that the
 * role text is parsed into UserRole.
 */
using System;
using Newtonsoft.Json;

namespace VALNEVIK.CoreServices.SDK.Contracts
{
    class UserResponse
    {
        /// <summary>
        /// Json.NET throws when a property marked Required.Always is missing or null, so that
        /// applies to this field and every other one marked the same way. Only role and cdf_guid
        /// may be absent.
        /// </summary>
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty("role")]
        public string Role { get; set; }

        [JsonProperty("first_name", Required = Required.Always)]
        public string FirstName { get; set; }

        [JsonProperty("last_name", Required = Required.Always)]
        public string LastName { get; set; }

        [JsonProperty("email", Required = Required.Always)]
        public string Email { get; set; }

        [JsonProperty("identity_id", Required = Required.Always)]
        public string IdentityId { get; set; }

        [JsonProperty("serial_number", Required = Required.Always)]
        public string SerialNumber { get; set; }

        [JsonProperty("cdf_guid")]
        public Guid? CdfGuid { get; set; }
    }
}

/*
 * Wraps the "items" array of a users list, which UserMapper turns into SerialNumberUser models.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VALNEVIK.CoreServices.SDK.Contracts
{
    class UserListResponse
    {
        [JsonProperty(PropertyName = "items")]
        public IList<UserResponse> FileUsers { get; set; }
    }
}

/*
 * Wraps the "items" array of an invitations list, which InvitationMapper turns into UserInvitation
 * models.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VALNEVIK.CoreServices.SDK.Contracts
{
    class InvitationListResponse
    {
        [JsonProperty(PropertyName = "items")]
        public IList<InvitationResponse> Invitations { get; set; }
    }
}

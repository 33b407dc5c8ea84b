/*
 * Describes the JSON body that InviteOnlineUser posts. InvitationMapper.FromModel fills it from a
 * NewUserInvitation.
 */
using System;
using Newtonsoft.Json;

namespace VALNEVIK.CoreServices.SDK.Contracts
{
    public class CreateInvitationRequest : ICreateInvitationRequest
    {
        [JsonProperty(PropertyName = "serial_number")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Left out of the JSON when null. These wire names are also the property names that
        /// ErrorMapper turns into field validation codes, so renaming one here needs the same
        /// change there.
        /// </summary>
        [JsonProperty(
            PropertyName = "cdf_guid",
            NullValueHandling = NullValueHandling.Ignore)]
        public Guid? CompanyDataFileGuid { get; set; }

        [JsonProperty(PropertyName = "inviter_identity_id")]
        public Guid InviterIdentityId { get; set; }

        [JsonProperty(PropertyName = "invitation_type")]
        public string InvitationType { get; set; }

        [JsonProperty(PropertyName = "invitee_email")]
        public string InviteeEmail { get; set; }

        [JsonProperty(PropertyName = "invitee_first_name")]
        public string InviteeFirstName { get; set; }

        [JsonProperty(PropertyName = "invitee_last_name")]
        public string InviteeLastName { get; set; }
    }
}

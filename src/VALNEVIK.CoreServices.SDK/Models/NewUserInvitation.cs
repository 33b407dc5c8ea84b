/*
 * The caller's input to InviteOnlineUser. Every field except AutoAccept is copied into the request
 * body, while AutoAccept chooses between the invitations endpoint and the auto-invitations
 * endpoint.
 */
using System;

namespace VALNEVIK.CoreServices.SDK.Models
{
    public class NewUserInvitation
    {
        public string SerialNumber { get; set; }

        /// <summary>
        /// When this is null, cdf_guid is left out of the request body.
        /// </summary>
        public Guid? DataFileGuid { get; set; }

        public Guid InviterUserId { get; set; }

        public UserInvitationType InvitationType { get; set; }

        public string InviteeEmail { get; set; }

        public string InviteeFirstName { get; set; }

        public string InviteeLastName { get; set; }

        /// <summary>
        /// Automatically accept the invitation
        /// </summary>
        public bool AutoAccept { get; set; }
    }
}

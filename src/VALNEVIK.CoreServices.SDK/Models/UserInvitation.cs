/*
 * The result model returned by InviteOnlineUser and GetInvitations, built by
 * InvitationMapper.ToModel from an invitation response. Status and type are parsed from text, and
 * all other fields, including the nullable dates, are copied unchanged.
 */
using System;

namespace VALNEVIK.CoreServices.SDK.Models
{
    public class UserInvitation
    {
        public Guid InvitationGuid { get; set; }

        /// <summary>
        /// Unknown when the API sends a status word the mapper does not list.
        /// </summary>
        public UserInvitationStatus InvitationStatus { get; set; }

        public string SerialNumber { get; set; }
        
        public Guid? DataFileGuid { get; set; }

        public Guid InviterUserId { get; set; }
        
        public UserInvitationType InvitationType { get; set; }
        
        public string InviteeEmail { get; set; }

        public string InviteeFirstName { get; set; }

        public string InviteeLastName { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? ProcessedDate { get; set; }

        public DateTime? CancelledDate { get; set; }                              
        
        public DateTime? DeclinedDate { get; set; }        
        
        public DateTime? ExpiredDate { get; set; }

        public DateTime? RevokedDate { get; set; }
    }
}

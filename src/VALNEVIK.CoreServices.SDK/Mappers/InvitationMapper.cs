/*
 * Converts between the SDK invitation models and the API's JSON contracts. FromModel builds the
 * request body for a new invitation. The ToModel overloads turn a single invitation response, or a
 * list of them, into UserInvitation models. The invitation type travels as the text "Admin User"
 * or "File User", and the status travels as a word that is parsed into UserInvitationStatus.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.CoreServices.SDK.Contracts;
using VALNEVIK.CoreServices.SDK.Models;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.CoreServices.SDK.Mappers
{
    static class InvitationMapper
    {
        public const string AdminUser = "Admin User";
        public const string FileUser = "File User";

        static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// AutoAccept is not copied; it only picks the endpoint in InviteOnlineUser. Any type other
        /// than AdminUser is sent as "File User".
        /// </summary>
        public static CreateInvitationRequest FromModel(NewUserInvitation invitation)
        {
            return new CreateInvitationRequest
            {
                SerialNumber = invitation.SerialNumber,
                CompanyDataFileGuid = invitation.DataFileGuid,
                InviterIdentityId = invitation.InviterUserId,
                InvitationType = invitation.InvitationType == UserInvitationType.AdminUser ? AdminUser : FileUser,
                InviteeEmail = invitation.InviteeEmail,
                InviteeFirstName = invitation.InviteeFirstName,
                InviteeLastName = invitation.InviteeLastName
            };
        }

        public static IList<UserInvitation> ToModel(InvitationListResponse invitations)
        {
            // Throws if the list response or its items are null. This runs after GetJson has
            // returned, so that exception is not wrapped in CoreServicesApiException.
            return invitations.Invitations.Select(ToModel).ToList();
        }

        public static UserInvitation ToModel(InvitationResponse response)
        {
            // Any type text other than exactly "Admin User" becomes FileUser, and unlike an
            // unknown status this logs no warning.
            return new UserInvitation
            {
                InvitationGuid = response.InvitationGuid,
                InvitationStatus = ParseInvitationStatus(response.Status),

                SerialNumber = response.SerialNumber,
                DataFileGuid = response.CompanyDataFileGuid,
                InviterUserId = response.InviterIdentityId,
                InvitationType = response.InvitationType == AdminUser ? UserInvitationType.AdminUser : UserInvitationType.FileUser,
                InviteeEmail = response.InviteeEmail,
                InviteeFirstName = response.InviteeFirstName,
                InviteeLastName = response.InviteeLastName,

                StartDate = response.StartDate,
                ProcessedDate = response.ProcessedDate,
                CancelledDate = response.CancelledDate,
                DeclinedDate = response.DeclinedDate,
                ExpiredDate = response.ExpiredDate,
                RevokedDate = response.RevokedDate
            };
        }

        private static UserInvitationStatus ParseInvitationStatus(string invitationStatus)
        {
            // Exact, case-sensitive match. An unlisted or null status logs a warning and becomes
            // Unknown; for example, "pending" maps to Unknown.
            switch (invitationStatus)
            {
                case "Pending":
                    return UserInvitationStatus.Pending;
                case "Cancelled":
                    return UserInvitationStatus.Cancelled;
                case "Accepted":
                    return UserInvitationStatus.Accepted;
                case "Declined":
                    return UserInvitationStatus.Declined;
                case "Failed":
                    return UserInvitationStatus.Failed;
                case "Expired":
                    return UserInvitationStatus.Expired;
                case "Revoked":
                    return UserInvitationStatus.Revoked;
                default:
                    Logger.Warning("Unknown invitation status: " + invitationStatus);
                    return UserInvitationStatus.Unknown;
            }
        }
    }
}

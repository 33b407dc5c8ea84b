using Newtonsoft.Json;
using System;

namespace VALNEVIK.CoreServices.SDK.Contracts
{
	/// <summary>
	/// Wire shape of an invitation as the Core Services API returns it; the JsonProperty names, not
	/// the C# names, must match the server's snake_case keys. Keys missing from the payload leave
	/// nullable members null and non-nullable Guid members at Guid.Empty. With Newtonsoft defaults,
	/// an explicit JSON null for InviterIdentityId or InvitationGuid fails deserialization.
	/// InvitationType and Status are plain strings, so any value the server sends deserializes
	/// without error. The date properties are nullable, so an unset date reads as null.
	/// </summary>
	internal class InvitationResponse
	{
		/// <summary>
		/// Serial number of the data file that the user is invited to.
		/// </summary>
		[JsonProperty(PropertyName = "serial_number")]
		public string SerialNumber { get; set; }

		/// <summary>
		/// CloudData file id of the data file that the user is invited to
		/// </summary>
		[JsonProperty(PropertyName = "cdf_guid")]
		public Guid? CompanyDataFileGuid { get; set; }

		/// <summary>
		/// VALNEVIK identity id of the inviter
		/// </summary>
		[JsonProperty(PropertyName = "inviter_identity_id")]
		public Guid InviterIdentityId { get; set; }

		/// <summary>
		/// type of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "invitation_type")]
		public string InvitationType { get; set; }

		/// <summary>
		/// Email address to invite the user.
		/// </summary>
		[JsonProperty(PropertyName = "invitee_email")]
		public string InviteeEmail { get; set; }

		/// <summary>
		/// First name of the user to invite.
		/// </summary>
		[JsonProperty(PropertyName = "invitee_first_name")]
		public string InviteeFirstName { get; set; }

		/// <summary>
		/// Last name of the user to invite.
		/// </summary>
		[JsonProperty(PropertyName = "invitee_last_name")]
		public string InviteeLastName { get; set; }

		/// <summary>
		/// Invitation Id of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		/// <summary>
		/// Invitation Guid of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "invitation_guid")]
		public Guid InvitationGuid { get; set; }

		/// <summary>
		/// Status of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "status")]
		public string Status { get; set; }

		/// <summary>
		/// Contact id of the invitee
		/// </summary>
		[JsonProperty(PropertyName = "invitee_contact_id")]
		public string InviteeContactId { get; set; }

		/// <summary>
		/// Identity id of the invitee
		/// </summary>
		[JsonProperty(PropertyName = "invitee_identity_id")]
		public Guid? InviteeIdentityId { get; set; }

		/// <summary>
		/// Start date of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "start_date")]
		public DateTime? StartDate { get; set; }

		/// <summary>
		/// Processed date of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "processed_date")]
		public DateTime? ProcessedDate { get; set; }

		/// <summary>
		/// Cancelled date of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "cancelled_date")]
		public DateTime? CancelledDate { get; set; }

		/// <summary>
		/// Declined date of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "declined_date")]
		public DateTime? DeclinedDate { get; set; }

		/// <summary>
		/// Expired date of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "expired_date")]
		public DateTime? ExpiredDate { get; set; }

		/// <summary>
		/// Revoked date of the invitation
		/// </summary>
		[JsonProperty(PropertyName = "revoked_date")]
		public DateTime? RevokedDate { get; set; }
	}
}

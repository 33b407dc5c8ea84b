namespace VALNEVIK.CoreServices.SDK.Exceptions
{
	/// <summary>
	/// Error codes returned by the Core Services API, mapped to human-readable enum values.
	/// </summary>
	public enum CoreServicesApiErrorCode
	{
		/// <summary>
		/// Error code not recognised.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Serial number is required.
		/// </summary>
		SerialNumberValidationError = 1,

		/// <summary>
		/// Company Data File GUID is invalid.
		/// </summary>
		CompanyDataFileGuidValidationError = 2,

		/// <summary>
		/// Inviter Identity ID is required.
		/// </summary>
		InviterIdentityIdValidationError = 3,

		/// <summary>
		/// Invitation type is required.
		/// </summary>
		InvitationTypeValidationError = 4,

		/// <summary>
		/// Invitee email is required.
		/// </summary>
		InviteeEmailValidationError = 5,

		/// <summary>
		/// Invitee first name is required.
		/// </summary>
		InviteeFirstNameValidationError = 6,

		/// <summary>
		/// Invitee last name is required.
		/// </summary>
		InviteeLastNameValidationError = 7,

		#region Invite Online User Errors

		/// <summary>
		/// An error occurred while processing the invitation request.
		/// </summary>
		Invitation_GenericError = 8,

		/// <summary>
		/// An unexpected error occurred while processing the request.
		/// </summary>
		Invitation_UnexpectedError = 9,

		/// <summary>
		/// The specified serial number is invalid.
		/// </summary>
		Invitation_InvalidSerialNumber = 10,

		/// <summary>
		/// The invitee's email address could not be validated.
		/// </summary>
		Invitation_FailedToValidateInviteeEmail = 11,

		/// <summary>
		/// The invitee's email address is invalid.
		/// </summary>
		Invitation_InvalidInviteeEmail = 12,

		/// <summary>
		/// Inviter contact ID is required.
		/// </summary>
		Invitation_InviterContactIdRequired = 13,

		/// <summary>
		/// The specified invitation type is invalid.
		/// </summary>
		Invitation_InvalidInvitationType = 14,

		/// <summary>
		/// Only the file owner can invite users.
		/// </summary>
		Invitation_InviterNotOwner = 15,

		/// <summary>
		/// The invitee is already an admin user for this file.
		/// </summary>
		Invitation_AlreadyAdminUser = 16,

		/// <summary>
		/// The invitee has already accepted an admin invitation.
		/// </summary>
		Invitation_AcceptedAdminInvite = 17,

		/// <summary>
		/// The inviter is not an admin user for this file.
		/// </summary>
		Invitation_InviterContactIdShouldBeAdminOnAsset = 18,

		/// <summary>
		/// No data file GUID was provided.
		/// </summary>
		Invitation_DataFileGuidRequired = 19,

		/// <summary>
		/// The specified data file was not found.
		/// </summary>
		Invitation_DataFileGuidNotFound = 20,

		/// <summary>
		/// The specified data file is not in an active state.
		/// </summary>
		Invitation_DataFileGuidNotActive = 21,

		/// <summary>
		/// The file is not valid for cloud access.
		/// </summary>
		Invitation_InvalidCloudFile = 22,

		/// <summary>
		/// The invitee and inviter are the same user.
		/// </summary>
		Invitation_AlreadyAdminUserSameUser = 23,

		/// <summary>
		/// There is already a pending admin invitation for this user.
		/// </summary>
		Invitation_PendingAdminInvitation = 24,

		/// <summary>
		/// The user has already accepted an admin invitation.
		/// </summary>
		Invitation_UserAlreadyAcceptedAdminInvitation = 25,

		/// <summary>
		/// The user has already accepted a file user invitation.
		/// </summary>
		Invitation_UserAlreadyAcceptedFileUserInvitation = 26,

		#endregion

		#region Accept Invitation Errors

		/// <summary>
		/// The invitation ID was not provided.
		/// </summary>
		Invitation_InvitationIdIsNull = 27,

		/// <summary>
		/// The specified invitation could not be found.
		/// </summary>
		Invitation_InvitationIdNotFound = 28,

		/// <summary>
		/// The invitation is not in a pending state and cannot be accepted.
		/// </summary>
		Invitation_InvitationNotPending = 29,

		/// <summary>
		/// An error occurred while creating the web contact for the user.
		/// </summary>
		Invitation_ErrorCreatingWebContact = 30,

		/// <summary>
		/// An error occurred while creating the file user.
		/// </summary>
		Invitation_ErrorCreatingFileUser = 31,

		/// <summary>
		/// An error occurred while updating the invitation status.
		/// </summary>
		Invitation_ErrorUpdatingInvitation = 32,

		/// <summary>
		/// An error occurred while accepting the admin user invitation.
		/// </summary>
		Invitation_ErrorAcceptingAdminUserInvite = 33

		#endregion
	}
}

namespace VALNEVIK.CoreServices.SDK.Models
{
	/// <summary>
	/// Represents the status of user invitations
	/// </summary>
	public enum UserInvitationStatus
	{
		/// <summary>
		/// Unknown status.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// The invitation has been accepted.
		/// </summary>
		Accepted = 1,

		/// <summary>
		/// The invitation has been declined.
		/// </summary>
		Declined = 2,

		/// <summary>
		/// The invitation is pending.
		/// </summary>
		Pending = 3,

		/// <summary>
		/// The invitation has been cancelled.
		/// </summary>
		Cancelled = 4,

		/// <summary>
		/// The invitation has failed.
		/// </summary>
		Failed = 5,

		/// <summary>
		/// The invitation has expired.
		/// </summary>
		Expired = 6,

		/// <summary>
		/// The invitation has been revoked
		/// </summary>
		Revoked = 7
	}
}

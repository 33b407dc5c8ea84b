namespace VALNEVIK.CoreServices.SDK.Models
{
	/// <summary>
	/// Represents the type of user invitations
	/// </summary>
	public enum UserInvitationType
	{
		/// <summary>
		/// File user invitation.
		/// </summary>
		FileUser = 0,

		/// <summary>
		/// Admin user invitation.
		/// </summary>
		AdminUser = 1
	}
}

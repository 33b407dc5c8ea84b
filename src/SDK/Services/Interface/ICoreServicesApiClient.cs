using VALNEVIK.CoreServices.SDK.Models;
using System.Collections.Generic;

namespace VALNEVIK.CoreServices.SDK.Services
{
	/// <summary>
	/// Interface for Core Services client that provides methods to communicate with CoreServices.
	/// </summary>
	public interface ICoreServicesApiClient
	{

		/// <summary>
		/// Invite online user for the given data file and return the created invitation.
		/// </summary> 
		/// <param name="newUserInvitation">Details of the invitation to create.</param> 
		/// <returns>The invitation created for the user.</returns>
		 UserInvitation InviteOnlineUser(NewUserInvitation newUserInvitation);

		/// <summary>
		/// Get all invitations for the given data file.
		/// </summary> 
		/// <param name="serialNumber">Serial number of the data file to get invitations for.</param> 	
		/// <returns>User invitation status with invitation info.</returns>
		IList<UserInvitation> GetInvitations(string serialNumber);

		/// <summary>
		/// Get all users for the given data file.
		/// </summary> 
		/// <param name="serialNumber">Serial number of the data file to get users for.</param> 
		/// <returns>Collection of serial number users.</returns>
		IList<SerialNumberUser> GetUsers(string serialNumber);
	}
}

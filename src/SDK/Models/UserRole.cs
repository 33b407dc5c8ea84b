namespace VALNEVIK.CoreServices.SDK.Models
{
	/// <summary>
	/// Represents the role of a user on a given data file.
	/// </summary>
	public enum UserRole
	{
		/// <summary>
		/// User role unknown.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// User is an admin on the file.
		/// </summary>
		Administrator = 1,

		/// <summary>
		/// User is a standard file user.
		/// </summary>
		FileUser = 2,

		/// <summary>
		/// User owns the data file.
		/// </summary>
		Owner = 3
	}
}

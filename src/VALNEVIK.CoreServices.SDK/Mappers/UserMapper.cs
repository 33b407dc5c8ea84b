/*
 * Maps a users list response into SerialNumberUser models by copying each field and parsing the
 * role text into UserRole. The role text must equal "Administrator", "File User" or "Owner"
 * exactly. Anything else, including a missing role, is logged and becomes Unknown.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.CoreServices.SDK.Contracts;
using VALNEVIK.CoreServices.SDK.Models;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.CoreServices.SDK.Mappers
{
    static class UserMapper
    {
        /// <summary>
        /// Role text differs from invitation type text: the role is "Administrator" while the
        /// invitation type is "Admin User". Only "File User" appears in both.
        /// </summary>
        public const string Administrator = "Administrator";
        public const string FileUser = "File User";
        public const string Owner = "Owner";

        static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public static IList<SerialNumberUser> ToModel(UserListResponse response)
        {
            // Throws if the response or its items are null. This is called after GetJson returns,
            // so the exception is not wrapped.
            return response.FileUsers.Select(ToModel).ToList();
        }

        public static UserRole ParseUserRole(string userRole)
        {
            if (userRole == Administrator)
            {
                return UserRole.Administrator;
            }

            if (userRole == FileUser)
            {
                return UserRole.FileUser;
            }

            if (userRole == Owner)
            {
                return UserRole.Owner;
            }

            Logger.Warning("Unknown user role: " + userRole);
            return UserRole.Unknown;
        }

        public static SerialNumberUser ToModel(UserResponse response)
        {
            return new SerialNumberUser
            {
                Id = response.Id,
                Role = ParseUserRole(response.Role),
                FirstName = response.FirstName,
                LastName = response.LastName,
                Email = response.Email,
                IdentityId = response.IdentityId,
                SerialNumber = response.SerialNumber,
                CdfGuid = response.CdfGuid
            };
        }
    }
}

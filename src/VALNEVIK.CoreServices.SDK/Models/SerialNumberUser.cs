/*
 * The result model for GetUsers, filled field for field from a user response by UserMapper. Role
 * is Unknown when the API's role text is not recognised.
 */
using System;

namespace VALNEVIK.CoreServices.SDK.Models
{
    public class SerialNumberUser
    {
        public string Id { get; set; }

        public string IdentityId { get; set; }

        public UserRole Role { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string SerialNumber { get; set; }

        public Guid? CdfGuid { get; set; }
    }
}

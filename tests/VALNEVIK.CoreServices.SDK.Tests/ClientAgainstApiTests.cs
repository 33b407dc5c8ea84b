/*
 * Runs the SDK's CoreServicesApiClient end to end against the in-memory CoreServicesApiServer.
 * xUnit builds a new instance of this class for each test and disposes it afterwards, so each test
 * gets its own server on its own loopback port and starts with no invitations or users. Tests post
 * invitations through InviteOnlineUser and read them back through GetInvitations and GetUsers.
 * They check how the client maps the server's fields, statuses, roles and error bodies.
 */
using CoreServicesApi;
using VALNEVIK.CoreServices.SDK.Exceptions;
using VALNEVIK.CoreServices.SDK.Models;
using VALNEVIK.CoreServices.SDK.Services;
using Xunit;

namespace VALNEVIK.CoreServices.SDK.Tests
{
    public sealed class ClientAgainstApiTests : IDisposable
    {
        readonly CoreServicesApiServer _server;
        readonly CoreServicesApiClient _client;

        public ClientAgainstApiTests()
        {
            // The same URL serves as the HttpListener prefix, which must end in a slash, and as
            // the client's base URL.
            var baseUrl = $"http://127.0.0.1:{ClientWithoutServerTests.FreePort()}/";
            _server = new CoreServicesApiServer(baseUrl);
            _client = new CoreServicesApiClient(new CoreServicesConfiguration(baseUrl, null, new Version(1, 0)));
        }

        public void Dispose() => _server.Dispose();

        /// <summary>
        /// DataFileGuid and InviterUserId are fresh random GUIDs, so they pass the server's
        /// non-empty GUID checks. Tests that post several invitations under one serial number must
        /// pass distinct emails, because the server rejects a second invitation for the same serial
        /// number and email.
        /// </summary>
        static NewUserInvitation Invitation(string serialNumber, UserInvitationType type = UserInvitationType.FileUser, string email = "ada@example.com") => new()
        {
            SerialNumber = serialNumber, DataFileGuid = Guid.NewGuid(), InviterUserId = Guid.NewGuid(), InvitationType = type,
            InviteeEmail = email, InviteeFirstName = "Ada", InviteeLastName = "Lovelace"
        };

        [Fact]
        public void InviteOnlineUserReturnsPendingInvitationWithItsFields()
        {
            // The non-default AdminUser type is used so that the assertion below shows the
            // invitation type survives the round trip.
            var sent = Invitation("SN1", UserInvitationType.AdminUser);

            var invitation = _client.InviteOnlineUser(sent);

            Assert.Equal(UserInvitationStatus.Pending, invitation.InvitationStatus);
            Assert.NotEqual(Guid.Empty, invitation.InvitationGuid);
            // Comparing tuples checks, in one assertion, that every field of the request comes
            // back through the client's mapping of the server's reply.
            Assert.Equal((sent.SerialNumber, sent.DataFileGuid, sent.InviterUserId, UserInvitationType.AdminUser, sent.InviteeEmail, sent.InviteeFirstName, sent.InviteeLastName),
                (invitation.SerialNumber, invitation.DataFileGuid, invitation.InviterUserId, invitation.InvitationType, invitation.InviteeEmail, invitation.InviteeFirstName, invitation.InviteeLastName));
            // The server stamps StartDate with DateTime.UtcNow when it creates the invitation. It
            // sets ProcessedDate only on the auto-accept route, so a plain invitation has none.
            Assert.InRange(invitation.StartDate!.Value, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
            Assert.Null(invitation.ProcessedDate);
        }

        [Theory]
        [InlineData(UserInvitationType.AdminUser, UserRole.Administrator)]
        [InlineData(UserInvitationType.FileUser, UserRole.FileUser)]
        public void AutoAcceptedInvitationMakesTheInviteeAUserWithItsRole(UserInvitationType type, UserRole role)
        {
            var sent = Invitation("SN2", type);
            // The test expects this flag to reach the server's auto-invitations route. That route
            // marks the invitation Accepted, sets ProcessedDate and adds a user whose role is
            // Administrator for the admin type and File User otherwise.
            sent.AutoAccept = true;

            var invitation = _client.InviteOnlineUser(sent);

            Assert.Equal(UserInvitationStatus.Accepted, invitation.InvitationStatus);
            Assert.NotNull(invitation.ProcessedDate);
            // Single holds because this test's server is fresh and has only the one user created
            // above.
            var user = Assert.Single(_client.GetUsers("SN2"));
            Assert.Equal((role, "ada@example.com", "SN2", sent.DataFileGuid), (user.Role, user.Email, user.SerialNumber, user.CdfGuid));
            // The server filters users by the serial number in the path, so a serial number with
            // no invitations gives an empty list.
            Assert.Empty(_client.GetUsers("SN3"));
        }

        [Fact]
        public void GetInvitationsListsOnlyTheSerialNumbersInvitations()
        {
            // Three different emails avoid the duplicate check. The server returns matches in the
            // order they were added, so the expected array follows the posting order.
            _client.InviteOnlineUser(Invitation("SN4", email: "ada@example.com"));
            _client.InviteOnlineUser(Invitation("SN4", email: "alan@example.com"));
            _client.InviteOnlineUser(Invitation("SN5", email: "grace@example.com"));

            var invitations = _client.GetInvitations("SN4");

            Assert.Equal(new[] { "ada@example.com", "alan@example.com" }, invitations.Select(i => i.InviteeEmail));
            Assert.All(invitations, i => Assert.Equal("SN4", i.SerialNumber));
        }

        [Fact]
        public void MissingFieldsRaiseApiValidationErrors()
        {
            // An empty email and a null first name both fail the server's IsNullOrEmpty checks.
            // The server checks email before first name, which fixes the order of the two expected
            // codes. Both errors carry the source "api".
            var sent = Invitation("SN6", email: "");
            sent.InviteeFirstName = null;

            var ex = Assert.Throws<CoreServicesApiException>(() => _client.InviteOnlineUser(sent));

            Assert.Equal(new[] { CoreServicesApiErrorCode.InviteeEmailValidationError, CoreServicesApiErrorCode.InviteeFirstNameValidationError },
                ex.ErrorDetails.Select(e => e.ErrorCode));
            Assert.All(ex.ErrorDetails, e => Assert.Equal(ErrorSource.Api, e.Source));
        }

        [Fact]
        public void InvitingTheSameEmailTwiceRaisesArchieError()
        {
            _client.InviteOnlineUser(Invitation("SN7", email: "ada@example.com"));

            // The server compares emails ignoring case, so "ADA@" matches the first invitation.
            // That invitation is still Pending, so the server answers with a single "archie_eai"
            // error, code INV_015, which the client is expected to map to this source and code.
            var ex = Assert.Throws<CoreServicesApiException>(() => _client.InviteOnlineUser(Invitation("SN7", email: "ADA@example.com")));

            var error = Assert.Single(ex.ErrorDetails);
            Assert.Equal((ErrorSource.Archie, CoreServicesApiErrorCode.Invitation_PendingAdminInvitation), (error.Source, error.ErrorCode));
        }
    }
}

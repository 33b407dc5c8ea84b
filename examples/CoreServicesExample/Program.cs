// Invites two users to one data file, lists its invitations and users, then shows the API's error details.
using VALNEVIK.CoreServices.SDK;
using VALNEVIK.CoreServices.SDK.Exceptions;
using VALNEVIK.CoreServices.SDK.Models;
using VALNEVIK.CoreServices.SDK.Services;

// The first command-line argument, when given, replaces the default local address, so the example
// can target another server.
var configuration = new CoreServicesConfiguration(args.Length > 0 ? args[0] : "http://127.0.0.1:5080", null, new Version(1, 0));
var client = new CoreServicesApiClient(configuration);
// Each run gets a fresh serial such as SN-3f2a9c1b (the first eight hex digits of a new GUID), so
// lists start empty.
var serialNumber = "SN-" + Guid.NewGuid().ToString("N")[..8];
var inviter = Guid.NewGuid();

// Captures the run's serial and inviter, so every invitation targets the same file.
NewUserInvitation Invitation(UserInvitationType type, string email, string firstName, string lastName) => new()
{
    SerialNumber = serialNumber, InviterUserId = inviter, InvitationType = type,
    InviteeEmail = email, InviteeFirstName = firstName, InviteeLastName = lastName
};

client.InviteOnlineUser(Invitation(UserInvitationType.FileUser, "ada@example.com", "Ada", "Lovelace"));
var admin = Invitation(UserInvitationType.AdminUser, "alan@example.com", "Alan", "Turing");
// AutoAccept is set only for the admin, which is why this invitation is kept in a variable.
admin.AutoAccept = true;
client.InviteOnlineUser(admin);

Console.WriteLine($"Invitations of {serialNumber}:");
foreach (var invitation in client.GetInvitations(serialNumber))
{
    // The u format prints StartDate as yyyy-MM-dd HH:mm:ssZ.
    Console.WriteLine($"  {invitation.InviteeEmail} {invitation.InvitationType} {invitation.InvitationStatus} since {invitation.StartDate:u}");
}

Console.WriteLine($"Users of {serialNumber}:");
foreach (var user in client.GetUsers(serialNumber))
{
    Console.WriteLine($"  {user.Email} {user.FirstName} {user.LastName} {user.Role}");
}

try
{
    // Only CoreServicesApiException is caught; any other failure ends the program.
    client.InviteOnlineUser(Invitation(UserInvitationType.FileUser, "", "Grace", "Hopper"));
}
catch (CoreServicesApiException ex)
{
    Console.WriteLine($"Invitation with an empty email refused: {ex.Message}");
    foreach (var error in ex.ErrorDetails)
    {
        Console.WriteLine($"  {error.Source} {error.ErrorCode}: {error.Description}");
    }
}

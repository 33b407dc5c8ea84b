// Stand-in for VALNEVIK's Core Services API: an in-memory HttpListener server for invitations and data file users.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CoreServicesApi
{
    public sealed class CoreServicesApiServer : IDisposable
    {
        const string InvitationsPath = "/mydot/trusted/invitations";
        const string AutoInvitationsPath = "/mydot/trusted/auto-invitations";
        const string AdminUser = "Admin User";

        static readonly JsonSerializerOptions Json = new()
        {
            PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };

        readonly HttpListener _listener = new();
        readonly List<Invitation> _invitations = new();
        readonly List<User> _users = new();
        int _lastId;

        public CoreServicesApiServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            _ = Task.Run(Serve);
        }

        public void Dispose() => _listener.Close();

        async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }

                using var response = context.Response;
                try
                {
                    Handle(context.Request, response);
                }
                catch (Exception ex)
                {
                    Write(response, 500, "text/plain", ex.Message);
                }
            }
        }

        void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            var path = Uri.UnescapeDataString(request.Url!.AbsolutePath);
            var segments = path.Split('/');
            if (request.HttpMethod == "POST" && (path == InvitationsPath || path == AutoInvitationsPath))
            {
                using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
                var body = JsonSerializer.Deserialize<InvitationRequest>(reader.ReadToEnd(), Json) ?? new InvitationRequest();
                var errors = Validate(body);
                if (errors.Count > 0)
                {
                    WriteJson(response, 400, new { errors });
                    return;
                }

                WriteJson(response, 200, Create(body, path == AutoInvitationsPath));
            }
            else if (request.HttpMethod == "GET" && path == InvitationsPath)
            {
                var serialNumber = request.QueryString["serial_number"];
                WriteJson(response, 200, new { items = _invitations.Where(i => i.SerialNumber == serialNumber) });
            }
            else if (request.HttpMethod == "GET" && segments is ["", "mydot", "trusted", "assets", var serialNumber, "users"])
            {
                WriteJson(response, 200, new { items = _users.Where(u => u.SerialNumber == serialNumber) });
            }
            else
            {
                Write(response, 404, "text/plain", $"No route for {request.HttpMethod} {path}");
            }
        }

        List<Error> Validate(InvitationRequest body)
        {
            var errors = new List<Error>();
            void Require(string property, bool present)
            {
                if (!present)
                {
                    errors.Add(new Error($"{property} is required", "api", property, null));
                }
            }

            Require("serial_number", !string.IsNullOrEmpty(body.SerialNumber));
            Require("inviter_identity_id", body.InviterIdentityId is { } inviter && inviter != Guid.Empty);
            Require("invitation_type", !string.IsNullOrEmpty(body.InvitationType));
            Require("invitee_email", !string.IsNullOrEmpty(body.InviteeEmail));
            Require("invitee_first_name", !string.IsNullOrEmpty(body.InviteeFirstName));
            Require("invitee_last_name", !string.IsNullOrEmpty(body.InviteeLastName));
            if (body.CdfGuid == Guid.Empty)
            {
                errors.Add(new Error("cdf_guid is not a valid GUID", "api", "cdf_guid", null));
            }

            var existing = _invitations.FirstOrDefault(i => i.SerialNumber == body.SerialNumber
                && string.Equals(i.InviteeEmail, body.InviteeEmail, StringComparison.OrdinalIgnoreCase));
            if (existing != null && !string.IsNullOrEmpty(body.InviteeEmail))
            {
                errors.Add(existing.Status == "Pending"
                    ? new Error("There is already a pending invitation for this user", "archie_eai", null, "INV_015")
                    : existing.InvitationType == AdminUser
                        ? new Error("The user has already accepted an admin invitation", "archie_eai", null, "INV_016")
                        : new Error("The user has already accepted a file user invitation", "archie_eai", null, "INV_017"));
            }

            return errors;
        }

        Invitation Create(InvitationRequest body, bool autoAccept)
        {
            var now = DateTime.UtcNow;
            var invitation = new Invitation
            {
                Id = (++_lastId).ToString(), InvitationGuid = Guid.NewGuid(), Status = autoAccept ? "Accepted" : "Pending",
                StartDate = now, ProcessedDate = autoAccept ? now : null,
                SerialNumber = body.SerialNumber, CdfGuid = body.CdfGuid, InviterIdentityId = body.InviterIdentityId,
                InvitationType = body.InvitationType, InviteeEmail = body.InviteeEmail,
                InviteeFirstName = body.InviteeFirstName, InviteeLastName = body.InviteeLastName
            };
            if (autoAccept)
            {
                var identityId = Guid.NewGuid();
                invitation.InviteeIdentityId = identityId;
                _users.Add(new User((++_lastId).ToString(), identityId.ToString(),
                    body.InvitationType == AdminUser ? "Administrator" : "File User",
                    body.InviteeFirstName!, body.InviteeLastName!, body.InviteeEmail!, body.SerialNumber!, body.CdfGuid));
            }

            _invitations.Add(invitation);
            return invitation;
        }

        static void WriteJson(HttpListenerResponse response, int status, object value) =>
            Write(response, status, "application/json", JsonSerializer.Serialize(value, Json));

        static void Write(HttpListenerResponse response, int status, string contentType, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes);
        }

        class InvitationRequest
        {
            public string? SerialNumber { get; set; }
            public Guid? CdfGuid { get; set; }
            public Guid? InviterIdentityId { get; set; }
            public string? InvitationType { get; set; }
            public string? InviteeEmail { get; set; }
            public string? InviteeFirstName { get; set; }
            public string? InviteeLastName { get; set; }
        }

        class Invitation : InvitationRequest
        {
            public string Id { get; set; } = "";
            public Guid InvitationGuid { get; set; }
            public string Status { get; set; } = "";
            public Guid? InviteeIdentityId { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime? ProcessedDate { get; set; }
        }

        record Error(string Description, string Source, string? Property, string? Code);

        record User(string Id, string IdentityId, string Role, string FirstName, string LastName, string Email,
            string SerialNumber, Guid? CdfGuid);
    }
}

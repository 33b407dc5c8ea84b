/*
 * Checks CoreServicesApiClient where no real API answers. The cases are a port with nothing
 * listening, a raw TCP socket that reads the request and never replies, and a
 * CoreServicesApiException written to a SerializationInfo and rebuilt from it. FreePort is shared
 * with ClientAgainstApiTests.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using VALNEVIK.CoreServices.SDK.Exceptions;
using VALNEVIK.CoreServices.SDK.Models;
using VALNEVIK.CoreServices.SDK.Services;
using Xunit;

namespace VALNEVIK.CoreServices.SDK.Tests
{
    public class ClientWithoutServerTests
    {
        /// <summary>
        /// Binding to port 0 lets the operating system pick an unused loopback port. Stop releases
        /// it for the caller, and nothing reserves it after that.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void EveryCallRaisesCoreServicesApiExceptionWhenNothingListens()
        {
            // Nothing listens on the freed port, so each call is expected to fail with an
            // HttpRequestException wrapped in CoreServicesApiException. ErrorDetails stays null
            // because no response body was received.
            var client = new CoreServicesApiClient(new CoreServicesConfiguration($"http://127.0.0.1:{FreePort()}", null, new Version(1, 0)));
            var calls = new Action[]
            {
                () => client.InviteOnlineUser(new NewUserInvitation { SerialNumber = "SN1", InviteeEmail = "a@b.c" }),
                () => client.GetInvitations("SN1"),
                () => client.GetUsers("SN1")
            };

            foreach (var call in calls)
            {
                var ex = Assert.Throws<CoreServicesApiException>(call);
                Assert.IsType<HttpRequestException>(ex.InnerException);
                Assert.Null(ex.ErrorDetails);
            }
        }

        [Fact]
        public async Task RequestCarriesConfiguredPathAndVersionHeaderAndGivesUpAtTheTimeout()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // LongRunning gives the blocking accept and read their own thread. One Read of up to
            // 4096 bytes is taken as the request text. The connection is returned still open and
            // unanswered, so the client can only finish by timing out.
            var received = Task.Factory.StartNew(() =>
            {
                var connection = listener.AcceptTcpClient();
                var buffer = new byte[4096];
                return (connection, Encoding.ASCII.GetString(buffer, 0, connection.GetStream().Read(buffer)));
            }, TaskCreationOptions.LongRunning);
            // The 3 second request timeout is what should end the call below.
            var client = new CoreServicesApiClient(new CoreServicesConfiguration(
                $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}", null, new Version(4, 2, 1), requestTimeout: TimeSpan.FromSeconds(3)));

            var watch = Stopwatch.StartNew();
            Assert.Throws<CoreServicesApiException>(() => client.GetUsers("SN1"));
            // The 30 second bound is loose, but it is far below HttpClient's default 100 second
            // timeout. Passing it shows the configured timeout was applied.
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30));

            var (connection, request) = await received;
            // The serial number is placed in the path as /mydot/trusted/assets/{serial}/users, the
            // same route the in-memory server matches.
            Assert.StartsWith("GET /mydot/trusted/assets/SN1/users HTTP/1.1", request);
            // The configured Version 4.2.1 is expected in an ar-version header. The check ignores
            // case because HTTP header names are case-insensitive.
            Assert.Contains("ar-version: 4.2.1", request, StringComparison.OrdinalIgnoreCase);
            connection.Dispose();
            listener.Stop();
        }

        [Fact]
        public void ExceptionKeepsErrorDetailsThroughSerialization()
        {
            var original = new CoreServicesApiException("failed",
                new[] { new CoreServicesApiError { Description = "taken", Source = ErrorSource.Archie, ErrorCode = CoreServicesApiErrorCode.Invitation_PendingAdminInvitation } },
                null);
            // GetObjectData fills the SerializationInfo directly, with no formatter involved. The
            // SerializationInfo constructor requires a converter, hence FormatterConverter.
            var info = new SerializationInfo(typeof(CoreServicesApiException), new FormatterConverter());
            var context = new StreamingContext(StreamingContextStates.All);
            original.GetObjectData(info, context);

            // The (SerializationInfo, StreamingContext) constructor is not public, so reflection
            // with NonPublic calls it the way runtime deserialization would. The asserts then show
            // the message and each error detail field were written and read back.
            var copy = (CoreServicesApiException)Activator.CreateInstance(typeof(CoreServicesApiException),
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { info, context }, null)!;

            var error = Assert.Single(copy.ErrorDetails);
            Assert.Equal("failed", copy.Message);
            Assert.Equal(("taken", ErrorSource.Archie, CoreServicesApiErrorCode.Invitation_PendingAdminInvitation), (error.Description, error.Source, error.ErrorCode));
        }
    }
}

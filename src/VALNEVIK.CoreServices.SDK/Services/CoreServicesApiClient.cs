/*
 * Calls the CoreServices HTTP API to create an invitation, or to list the invitations and users
 * for a serial number. Each public method maps its input, sends it through PostJson or GetJson,
 * and then maps the JSON result into SDK models. Both helpers open a new rest client from the
 * factory for every call and dispose it afterwards. They wrap any failure in
 * CoreServicesApiException and log the elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using VALNEVIK.CoreServices.SDK.Contracts;
using VALNEVIK.CoreServices.SDK.Exceptions;
using VALNEVIK.CoreServices.SDK.Mappers;
using VALNEVIK.CoreServices.SDK.Models;
using VALNEVIK.Huxley.Utilities.RestClient;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Newtonsoft.Json;

namespace VALNEVIK.CoreServices.SDK.Services
{
    public class CoreServicesApiClient : ICoreServicesApiClient
    {
        public const string InvitationsApiPath = "/mydot/trusted/invitations";
        public const string AutoAcceptanceInvitationsApiPath = "/mydot/trusted/auto-invitations";
        public const string UsersApiPath = "/mydot/trusted/assets/{0}/users";

        private readonly ICoreServicesConfiguration _configuration;
        private readonly IRestClientFactory _restClientFactory;
        private readonly ILogger _logger;

        /// <summary>
        /// Passes a null logger, which the other constructor replaces with the class logger.
        /// </summary>
        public CoreServicesApiClient(ICoreServicesConfiguration configuration)
            : this(configuration, new CoreServicesRestClientFactory(configuration), null)
        {
        }

        public CoreServicesApiClient(ICoreServicesConfiguration configuration, IRestClientFactory restClientFactory,
            ILogger logger)
        {
            _configuration = configuration;
            // A null factory or logger is replaced with a default built from the same
            // configuration.
            _restClientFactory = restClientFactory ?? new CoreServicesRestClientFactory(configuration);
            _logger = logger ?? LogManager.GetCurrentClassLogger();
        }

        public UserInvitation InviteOnlineUser(NewUserInvitation newUserInvitation)
        {
            var request = InvitationMapper.FromModel(newUserInvitation);
            // When AutoAccept is true, the request is posted to /mydot/trusted/auto-invitations,
            // otherwise to /mydot/trusted/invitations. The body is the same either way.
            var endpoint = newUserInvitation.AutoAccept ? AutoAcceptanceInvitationsApiPath : InvitationsApiPath;
            return InvitationMapper.ToModel(PostJson<ICreateInvitationRequest, InvitationResponse>(endpoint, request));
        }

        public IList<UserInvitation> GetInvitations(string serialNumber)
        {
            // The serial number is inserted exactly as given, so "ABC" requests
            // "/mydot/trusted/invitations?serial_number=ABC".
            var url = $"{InvitationsApiPath}?serial_number={serialNumber}";
            return InvitationMapper.ToModel(GetJson<InvitationListResponse>(url));
        }

        public IList<SerialNumberUser> GetUsers(string serialNumber)
        {
            // The serial number fills the path segment, so "ABC" gives
            // "/mydot/trusted/assets/ABC/users".
            var url = string.Format(UsersApiPath, serialNumber);
            return UserMapper.ToModel(GetJson<UserListResponse>(url));
        }

        private TResponse PostJson<TRequest, TResponse>(string url, TRequest request) where TRequest : class
        {
            // Started before the try block so that the finally block can also log how long failed
            // calls took.
            var sw = Stopwatch.StartNew();
            try
            {
                // Each request gets a new client, which is disposed when the using block ends,
                // even when the wait throws.
                using (var client = _restClientFactory.CreateRestClient())
                {
                    var response = client.PostJson(url, request);
                    // The configured request timeout is passed here as well as to the client the
                    // factory built.
                    return HttpResponseMessageTaskHelper.WaitForResponseAndDeserializeAsJson<TResponse>(response, _configuration.RequestTimeout);
                }
            }
            catch (RestClientException ex)
            {
                // This catch must come before the general one, because C# rejects a general catch
                // placed ahead of a more specific one. The status code and reason go into the
                // message, and the parsed error list, which may be null, goes into ErrorDetails.
                var message = $"Post to '{url}' failed, StatusCode={ex.StatusCode}, Reason={ex.Reason}";
                _logger.ErrorException(message, ex);
                var errorDetails = ExtractErrorDetails(ex);
                throw new CoreServicesApiException(message, errorDetails, ex);
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped without error details, and the original exception
                // stays as the inner exception.
                var message = $"Post to '{url}' failed";
                _logger.ErrorException(message, ex);
                throw new CoreServicesApiException(message, ex);
            }
            finally
            {
                sw.Stop();
                // Runs whether the call succeeded or failed. An exception thrown in a catch block
                // leaves the method only after this line has logged.
                _logger.Information($"Post to '{url}' took {sw.ElapsedMilliseconds}ms");
            }
        }

        /// <summary>
        /// Works like PostJson but for GET requests, with the same wrapping, error extraction and
        /// timing log.
        /// </summary>
        private TResponse GetJson<TResponse>(string url)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                using (var client = _restClientFactory.CreateRestClient())
                {
                    var response = client.Get(url);
                    return HttpResponseMessageTaskHelper.WaitForResponseAndDeserializeAsJson<TResponse>(response, _configuration.RequestTimeout);
                }
            }
            catch (RestClientException ex)
            {
                var message = $"Get from '{url}' failed, StatusCode={ex.StatusCode}, Reason={ex.Reason}";
                _logger.ErrorException(message, ex);
                var errorDetails = ExtractErrorDetails(ex);
                throw new CoreServicesApiException(message, errorDetails, ex);
            }
            catch (Exception ex)
            {
                var message = $"Get from '{url}' failed";
                _logger.ErrorException(message, ex);
                throw new CoreServicesApiException(message, ex);
            }
            finally
            {
                sw.Stop();
                _logger.Information($"Get from '{url}' took {sw.ElapsedMilliseconds}ms");
            }
        }

        private CoreServicesApiError[] ExtractErrorDetails(RestClientException restClientException)
        {
            try
            {
                // The rest client exception's Message is treated as the JSON error body. If
                // parsing or mapping it fails, the failure is logged as a warning and the method
                // returns null, so the original error is still the one that gets thrown.
                var errors = JsonConvert.DeserializeObject<ErrorListResponse>(restClientException.Message);
                return ErrorMapper.ToModel(errors).ToArray();
            }
            catch (Exception ex)
            {
                _logger.WarningException($"Could not deserialize error message '{restClientException.Message}'", ex);
            }
            return null;
        }
    }
}

/*
 * Turns the API's error entries into CoreServicesApiError values. The list overload maps each
 * entry through ToModel(ErrorResponse). That overload copies the description, parses the source
 * text into ErrorSource and picks a CoreServicesApiErrorCode from the source, code and property.
 * Sources and codes that are not recognised are logged as warnings and become Unknown values
 * instead of throwing, so one odd entry does not stop the others from mapping.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.CoreServices.SDK.Contracts;
using VALNEVIK.CoreServices.SDK.Exceptions;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.CoreServices.SDK.Mappers
{
    static class ErrorMapper
    {
        /// <summary>
        /// These are the source strings as the API sends them. ParseErrorSource and the field
        /// validation check compare against them exactly.
        /// </summary>
        public const string ApiSource = "api";
        public const string ArchieSource = "archie_eai";

        static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Throws if errors or its Errors list is null. ExtractErrorDetails catches that and
        /// reports no details.
        /// </summary>
        public static IList<CoreServicesApiError> ToModel(ErrorListResponse errors)
        {
            return errors.Errors.Select(ToModel).ToList();
        }

        public static CoreServicesApiError ToModel(ErrorResponse response)
        {
            // The source and the code are parsed independently, so an entry can have a known
            // source but an Unknown code, or the reverse.
            return new CoreServicesApiError
            {
                Description = response.Description,
                Source = ParseErrorSource(response.Source),
                ErrorCode = GetErrorCode(response.Source, response.Code, response.Property),
            };
        }

        private static ErrorSource ParseErrorSource(string source)
        {
            // A C# string switch is exact and case-sensitive, so "API" or null falls to the
            // default and becomes Unknown.
            switch (source)
            {
                case ApiSource:
                    return ErrorSource.Api;
                case ArchieSource:
                    return ErrorSource.Archie;
                default:
                    // When source is null, the concatenation treats it as empty text, so the
                    // logged message ends right after the colon.
                    Logger.Warning("Unknown error source: " + source);
                    return ErrorSource.Unknown;
            }
        }

        /// <summary>
        /// Field validation is checked first. When the source is "api" and the property is one of
        /// the seven request fields, the property alone decides the code. In every other case,
        /// including an "api" error on an unlisted property, the code string decides. For example,
        /// source "api", property "invitee_email" and code "INV_003" give
        /// InviteeEmailValidationError. The same entry with source "archie_eai" gives
        /// Invitation_InvalidInviteeEmail.
        /// </summary>
        private static CoreServicesApiErrorCode GetErrorCode(string source, string code, string propertyName)
        {
            // Parameter validation errors from the API
            if (source == ApiSource && propertyName != null)
            {
                // These names match CreateInvitationRequest's JSON property names. An unmatched
                // name falls through to the code switch below.
                switch (propertyName)
                {
                    case "serial_number":
                        return CoreServicesApiErrorCode.SerialNumberValidationError;
                    case "cdf_guid":
                        return CoreServicesApiErrorCode.CompanyDataFileGuidValidationError;
                    case "inviter_identity_id":
                        return CoreServicesApiErrorCode.InviterIdentityIdValidationError;
                    case "invitation_type":
                        return CoreServicesApiErrorCode.InvitationTypeValidationError;
                    case "invitee_email":
                        return CoreServicesApiErrorCode.InviteeEmailValidationError;
                    case "invitee_first_name":
                        return CoreServicesApiErrorCode.InviteeFirstNameValidationError;
                    case "invitee_last_name":
                        return CoreServicesApiErrorCode.InviteeLastNameValidationError;
                }
            }

            // Constraint validation and Archie business errors
            switch (code)
            {
                //Invitation Create Errors
                case "INV_10000":
                    // INV_10000 and INV_000 are separate codes with separate results. A code must
                    // match a case exactly, so a spelling such as "inv_001" becomes Unknown.
                    return CoreServicesApiErrorCode.Invitation_GenericError;
                case "INV_000":
                    return CoreServicesApiErrorCode.Invitation_UnexpectedError;
                case "INV_001":
                    return CoreServicesApiErrorCode.Invitation_InvalidSerialNumber;
                case "INV_002":
                    return CoreServicesApiErrorCode.Invitation_FailedToValidateInviteeEmail;
                case "INV_003":
                    return CoreServicesApiErrorCode.Invitation_InvalidInviteeEmail;
                case "INV_004":
                    return CoreServicesApiErrorCode.Invitation_InviterContactIdRequired;
                case "INV_005":
                    return CoreServicesApiErrorCode.Invitation_InvalidInvitationType;
                case "INV_006":
                    return CoreServicesApiErrorCode.Invitation_InviterNotOwner;
                case "INV_007":
                    return CoreServicesApiErrorCode.Invitation_AlreadyAdminUser;
                case "INV_008":
                    return CoreServicesApiErrorCode.Invitation_AcceptedAdminInvite;
                case "INV_009":
                    return CoreServicesApiErrorCode.Invitation_InviterContactIdShouldBeAdminOnAsset;
                case "INV_010":
                    return CoreServicesApiErrorCode.Invitation_DataFileGuidRequired;
                case "INV_011":
                    return CoreServicesApiErrorCode.Invitation_DataFileGuidNotFound;
                case "INV_012":
                    return CoreServicesApiErrorCode.Invitation_DataFileGuidNotActive;
                case "INV_013":
                    return CoreServicesApiErrorCode.Invitation_InvalidCloudFile;
                case "INV_014":
                    return CoreServicesApiErrorCode.Invitation_AlreadyAdminUserSameUser;
                case "INV_015":
                    return CoreServicesApiErrorCode.Invitation_PendingAdminInvitation;
                case "INV_016":
                    return CoreServicesApiErrorCode.Invitation_UserAlreadyAcceptedAdminInvitation;
                case "INV_017":
                    return CoreServicesApiErrorCode.Invitation_UserAlreadyAcceptedFileUserInvitation;
                //Invitation Accept Errors
                case "INV_ACC_001":
                    return CoreServicesApiErrorCode.Invitation_InvitationIdIsNull;
                case "INV_ACC_002":
                    return CoreServicesApiErrorCode.Invitation_InvitationIdNotFound;
                case "INV_ACC_003":
                    return CoreServicesApiErrorCode.Invitation_InvitationNotPending;
                case "INV_ACC_004":
                    return CoreServicesApiErrorCode.Invitation_ErrorCreatingWebContact;
                case "INV_ACC_005":
                    return CoreServicesApiErrorCode.Invitation_ErrorCreatingFileUser;
                case "INV_ACC_006":
                    return CoreServicesApiErrorCode.Invitation_ErrorUpdatingInvitation;
                case "INV_ACC_007":
                    return CoreServicesApiErrorCode.Invitation_ErrorAcceptingAdminUserInvite;
                // Reached for any code not listed, including a null code, since a C# string switch
                // sends null to default. The warning logs all three inputs so the entry can be
                // traced.
                default:
                    Logger.Warning("Unknown invitation error: source={0}, code={1}, property={2}", source, code, propertyName);
                    return CoreServicesApiErrorCode.Unknown;
            }
        }
    }
}

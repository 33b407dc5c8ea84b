/*
 * Declares an empty interface whose implementers need no members.
 */
namespace VALNEVIK.CoreServices.SDK.Contracts
{
    public interface ICreateInvitationRequest
    {
    }
}

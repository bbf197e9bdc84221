/*
 * Runs an extra authentication step. The status enum lists Failure first, so an unset value reads
 * as Failure.
 */
namespace EvneRix.Services
{
    public enum AuthenticationStatus
    {
        Failure,
        Success,
        UserCanceled,
        Timeout
    }

    interface ISecondFactorAuthService
    {
        AuthenticationStatus Authorize();
    }
}

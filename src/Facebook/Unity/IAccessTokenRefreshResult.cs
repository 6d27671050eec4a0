/*
 * Result of an access token refresh, adding the AccessToken to IResult.
 */
namespace Facebook.Unity

{
    public interface IAccessTokenRefreshResult : IResult

    {

        AccessToken AccessToken { get; }

    }

}

/*
 * Login result, exposing the AccessToken alongside the common IResult fields.
 */
namespace Facebook.Unity

{
    public interface ILoginResult : IResult

    {

        AccessToken AccessToken { get; }

    }

}

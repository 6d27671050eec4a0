/*
 * Mobile counterpart of IFacebookResultHandler, with the same three completions as
 * IMobileFacebookCallbackHandler, but each receives a ResultContainer instead of the raw message
 * string.
 */
namespace Facebook.Unity.Mobile

{
    using Facebook.Unity;



    internal interface IMobileFacebookResultHandler : IFacebookResultHandler

    {

        void OnAppInviteComplete(ResultContainer resultContainer);



        void OnFetchDeferredAppLinkComplete(ResultContainer resultContainer);



        void OnRefreshCurrentAccessTokenComplete(ResultContainer resultContainer);

    }

}

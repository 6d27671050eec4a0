/*
 * Extends the general callback handler with three mobile-only completions, each given the raw
 * result as a string message rather than a ResultContainer.
 */
namespace Facebook.Unity.Mobile

{
    using Facebook.Unity;



    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler

    {

        void OnAppInviteComplete(string message);



        void OnFetchDeferredAppLinkComplete(string message);



        void OnRefreshCurrentAccessTokenComplete(string message);

    }

}

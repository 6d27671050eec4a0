// Part of the stand-in (stubs/): stands in for the Facebook SDK, a sign-in service here: Init reports
// ready at once and calls back, ActivateApp prints. The other types are the ones the SDK files in src/ name.
using System;
using StandIn;

namespace Facebook.Unity
{
    public static class FB
    {
        public static void Init(Action onInitComplete)
        {
            Records.Print("[Facebook] Init");
            if (onInitComplete != null)
                onInitComplete();
        }

        public static void ActivateApp()
        {
            Records.Print("[Facebook] ActivateApp");
        }
    }

    public class AccessToken
    {
    }

    public class ResultContainer
    {
    }

    public interface IFacebookCallbackHandler
    {
    }

    public interface IFacebookResultHandler
    {
    }
}

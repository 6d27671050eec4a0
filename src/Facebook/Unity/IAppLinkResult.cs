/*
 * Result for app link data: the link URL, the target URL, a Ref string and an Extras dictionary,
 * on top of IResult.
 */
using System.Collections.Generic;

namespace Facebook.Unity

{

    public interface IAppLinkResult : IResult

    {

        string Url { get; }



        string TargetUrl { get; }



        string Ref { get; }



        IDictionary<string, object> Extras { get; }

    }

}

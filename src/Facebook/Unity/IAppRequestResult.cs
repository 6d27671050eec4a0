/*
 * Result of an app request, adding the request ID and recipients to IResult.
 */
using System.Collections.Generic;



namespace Facebook.Unity

{

    public interface IAppRequestResult : IResult

    {

        string RequestID { get; }



        IEnumerable<string> To { get; }

    }

}

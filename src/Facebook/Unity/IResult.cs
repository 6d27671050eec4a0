/*
 * Base contract that the other result interfaces here extend: an error string, a parsed
 * dictionary, the raw text and a cancellation flag.
 */
using System.Collections.Generic;



namespace Facebook.Unity

{

    public interface IResult

    {

        string Error { get; }



        IDictionary<string, object> ResultDictionary { get; }



        string RawResult { get; }



        bool Cancelled { get; }

    }

}

/*
 * Graph call result that adds a list form of the response and a Texture2D.
 */
using System.Collections.Generic;

using UnityEngine;



namespace Facebook.Unity

{

    public interface IGraphResult : IResult

    {

        IList<object> ResultList { get; }



        Texture2D Texture { get; }

    }

}

/*
 * Callback type that receives a result object implementing IResult.
 */
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}

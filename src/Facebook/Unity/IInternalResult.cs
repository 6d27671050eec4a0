/*
 * Internal result that ties a result to a CallbackId string.
 */
namespace Facebook.Unity

{
    internal interface IInternalResult : IResult

    {

        string CallbackId { get; }

    }

}

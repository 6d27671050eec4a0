/*
 * Payment result, adding a numeric ErrorCode on top of IResult.
 */
namespace Facebook.Unity
{
    public interface IPayResult : IResult
    {
        long ErrorCode { get; }
    }
}

/*
 * Share result, adding the PostId string to the common IResult fields.
 */
namespace Facebook.Unity

{
    public interface IShareResult : IResult

    {

        string PostId { get; }

    }

}

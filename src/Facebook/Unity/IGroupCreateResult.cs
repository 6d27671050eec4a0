/*
 * Result of creating a group, adding its GroupId string to IResult.
 */
namespace Facebook.Unity

{
    public interface IGroupCreateResult : IResult

    {

        string GroupId { get; }

    }

}

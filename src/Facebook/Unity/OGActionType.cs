/*
 * Action kinds a request can name; SEND is the default zero value.
 */
namespace Facebook.Unity
{
    public enum OGActionType
    {
        SEND,
        ASKFOR,
        TURN
    }
}

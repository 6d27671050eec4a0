/*
 * Ways the share dialog can be shown; AUTOMATIC is the zero default.
 */
namespace Facebook.Unity
{
    public enum ShareDialogMode
    {
        AUTOMATIC,
        NATIVE,
        WEB,
        FEED
    }
}

/*
 * HTTP verbs a request can use; GET is the default zero value.
 */
namespace Facebook.Unity
{
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }
}

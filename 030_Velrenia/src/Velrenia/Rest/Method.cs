namespace Velrenia.Rest
{
    /// <summary>
    /// Enum specifying supported Http Method.
    /// </summary>
    public enum Method
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}

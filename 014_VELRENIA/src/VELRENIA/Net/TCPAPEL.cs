namespace VELRENIA.Net
{
    /// <summary>
    /// Represents an event handler to handle command progress.
    /// </summary>
    /// <param name="sent">The amount sent so far.</param>
    public delegate void CommandProgressHandler(int sent);
}

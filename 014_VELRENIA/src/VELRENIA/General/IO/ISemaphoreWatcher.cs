namespace VELRENIA.General.IO
{
    /// <summary>
    /// Directory semaphore event handler.
    /// </summary>
    public delegate void SemaphoreEventHandler(object sender, SemaphoreEventArgs e);


}

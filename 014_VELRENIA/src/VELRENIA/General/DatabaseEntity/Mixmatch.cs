namespace VELRENIA.General.DatabaseEntity
{
    /// <summary>
    /// The Mixmatch class and datasource for an Mixmatch.<br/>
    /// This a text based database entity class.
    /// </summary>
    public class Mixmatch
    {
        /// <summary>
        /// Creates an instance of the Mixmatch database entity class.
        /// </summary>
        public Mixmatch()
        {
        }

		public int INTERNALID { get; set; }
    }
}

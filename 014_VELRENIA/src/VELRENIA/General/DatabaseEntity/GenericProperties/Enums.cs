namespace VELRENIA.General.DatabaseEntity.GenericProperties
{
    /// <summary>
    /// Message type definition.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Item delta message type.
        /// </summary>
        Delta = 0,

        /// <summary>
        /// Item inital load message type.
        /// </summary>
        InitialLoad = 1,

        /// <summary>
        /// Item recovery message type.
        /// </summary>
        Recovery = 2,

        /// <summary>
        /// Item semaphore message type.
        /// </summary>
        Semaphore = 3
    }

    /// <summary>
    /// Action type definition.
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Delete action type.
        /// </summary>
        Delete = 0,

        /// <summary>
        /// Update action type.
        /// </summary>
        Update = 1
    }

    /// <summary>
    /// Text type definition.
    /// </summary>
    public enum TextType
    {
        /// <summary>
        /// Text type promotion message.
        /// </summary>
        promotion = 1,

        /// <summary>
        /// Text type long description message.
        /// </summary>
        longdescription = 2,

        /// <summary>
        /// Text type message generic message.
        /// </summary>
        message = 3
    }
}

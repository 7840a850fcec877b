namespace VELRENIA.General.VELRENIAXml{
    /// <summary>
    /// The available qt nodes type..
    /// </summary>
    public enum NodeType    
    {
        /// <summary>
        /// Zero nodes
        /// </summary>
        Empty = 2,      
        /// <summary>
        /// One node
        /// </summary>
        Stump = 3,       
        /// <summary>
        /// More than one data node, but still within the boundary of a single quadrant.
        /// </summary>
        Leaf = 1,       
        /// <summary>
        /// More than one data node and multiple quadrants.
        /// </summary>
        Internal = 0
    }
}

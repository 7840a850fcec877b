namespace VELRENIA.General.VELRENIAXml
{
    /// <summary>
    /// A shopping list of a customer, as the server lists it.
    /// </summary>
    public class Lists
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}

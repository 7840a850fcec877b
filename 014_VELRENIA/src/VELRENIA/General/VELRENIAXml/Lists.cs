namespace VELRENIA.General.VELRENIAXml
{
    /// <summary>
    /// A customer's shopping list as the server names it.
    /// </summary>
    public class Lists
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}

/*
 * Attribute recording a source name, passed to the base, plus an optional DefaultValue.
 */
namespace VELRENIA.General.Serialization.Text
{
    public class DataOriginAttribute : ConfigurableAttribute
    {
        /// <summary>
        /// Chains with a null default, so DefaultValue stays null.
        /// </summary>
        public DataOriginAttribute(string name) : this(name, null)
        {
        }
        public DataOriginAttribute(string name, string defaultValue) : base(name)
        {
            DefaultValue = defaultValue;
        }
    }
}

/*
 * Extends the POS ticket with rescan parameters, most of them nullable. It can be built from an
 * existing PosTicketDTO by copying public properties with matching names through reflection.
 */
using System.Reflection;

namespace Selfscan.DTO
{
    public sealed class RescanTicketDTO : PosTicketDTO
    {
        public int RescanReason { get; set; }

        public int? RescanPercentage { get; set; }

        public int? RescanPercentageAmount { get; set; }

        public int? RescanMinimalCount { get; set; }

        public int? RescanMinimalAmount { get; set; }

        public int? RescanMaximalCount { get; set; }

        public int? RescanMaximalAmount { get; set; }

        public bool? RescanSkipAllowed { get; set; }

        public bool? RescanAbortAllowed { get; set; }

        public RescanTicketDTO()
        {
        }

        /// <summary>
        /// Copies every readable property of dto onto this instance. The rescan members keep their
        /// defaults unless dto is a RescanTicketDTO at run time. A null dto throws at GetType.
        /// </summary>
        public RescanTicketDTO(PosTicketDTO dto)
        {
            CopyPropertyValues(dto, this);
        }

        /// <summary>
        /// For each source property, finds the first destination property with the same name whose
        /// type accepts the source type, then sets its value. Values are assigned as they are, so
        /// reference members such as ShoppingTrip and Ticket end up shared with the source rather
        /// than cloned.
        /// </summary>
        private static void CopyPropertyValues(object source, object destination)
        {
            var destProperties = destination.GetType().GetProperties();

            foreach (var sourceProperty in source.GetType().GetProperties())
            {
                foreach (var targeProperty in destProperties)
                {
                    if (targeProperty.Name == sourceProperty.Name &&
                        targeProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                    {
                        targeProperty.SetValue(destination, sourceProperty.GetValue(source, null), null);
                        break;
                    }
                }
            }
        }
    }
}

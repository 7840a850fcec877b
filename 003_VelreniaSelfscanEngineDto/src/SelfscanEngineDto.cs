/*
 * Plain serializable data object carrying one integer version value.
 */
using System;

namespace Velrenia.SelfscanEngine.Dto
{
    /// <summary>
    /// Lets runtime serializers copy the object's field values.
    /// </summary>
    [Serializable]
    public class SelfscanEngineDto
    {
        public int TicketTripInterfaceVersion { get; set; }
    }
}

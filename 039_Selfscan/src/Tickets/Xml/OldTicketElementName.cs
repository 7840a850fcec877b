/*
 * Attribute holding one element name, given to the constructor and exposed through Name.
 */
using System;

namespace Selfscan.Tickets.Xml
{
    public class OldTicketElementName : Attribute
    {

        public OldTicketElementName(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

    }
}

/*
 * Declares five empty attribute classes that take no arguments and hold no data, so only their
 * presence on a member can carry meaning, for code that looks them up by type.
 */
using System;
using System.Xml.Serialization;

namespace Selfscan.Tickets.Xml {
  using Selfscan.Tickets.Snapshots;
  using Selfscan.Items;
  using Selfscan.Promotions;

  public class RescanTicketElement : System.Attribute {
    public RescanTicketElement() {
    }
  }

  public class MyScanTicketElement : System.Attribute {
    public MyScanTicketElement() {
    }
  }

  public class FenratroMyScanTicketElement : System.Attribute {
    public FenratroMyScanTicketElement() {
    }
  }

  public class POSTicketElement : System.Attribute {
    public POSTicketElement() {
    }
  }

  public class NotSerialized : System.Attribute {
    public NotSerialized() {
    }
  }
}

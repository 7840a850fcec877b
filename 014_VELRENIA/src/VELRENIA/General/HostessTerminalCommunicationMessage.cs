/*
 * Serializable message carrying a hostess endpoint. Assigning HostessIPAddress passes the value
 * and both backing fields by reference to Tools.GetIpAdressAndPort, so it may set the port too.
 * Equality and hashing are delegated to SimpleObjectFunctions over the properties.
 */
using System;

namespace VELRENIA.General
{
  [Serializable]
  public class HostessTerminalCommunicationMessage
  {
    string _IPAddress;
    int _Port;

    public string HostessIPAddress
    {
      get
      {
        return _IPAddress;
      }
      set
      {
        Tools.GetIpAdressAndPort(value, ref _IPAddress, ref _Port);
      }
    }

    public int HostessPort
    {
      get
      {
        return _Port;
      }
      set
      {
        _Port = value;
      }
    }

    public override bool Equals(object obj)
    {
      return SimpleObjectFunctions.CompareProperties<HostessTerminalCommunicationMessage>(this, obj);
    }

    public override int GetHashCode()
    {
      return SimpleObjectFunctions.GetHashCodeOfProperties<HostessTerminalCommunicationMessage>(this);
    }

  }
}

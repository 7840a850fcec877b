using System;

namespace WifiWrapper
{
	internal struct NDIS_802_11_BSSID_LIST
	{
		public uint NumberOfItems;
		public IntPtr Bssid;
	}

	public enum NDIS_802_11_NETWORK_TYPE
	{
		Ndis802_11FH,
		Ndis802_11DS,
		Ndis802_11OFDM5,
		Ndis802_11OFDM24,
		Ndis802_11NetworkTypeMax 
	}

	public enum NDIS_802_11_NETWORK_INFRASTRUCTURE
	{
		Ndis802_11IBSS,
		Ndis802_11Infrastructure,
		Ndis802_11AutoUnknown,
		Ndis802_11InfrastructureMax 
	}

	internal struct NDISUIO_SET_QUERY_OID 
	{
		public uint Oid;
		public IntPtr lAdapter;
		public IntPtr lData;
	}
	
	/// <summary>
	/// This enum contains slightly modified versions of the NDIS error codes
	/// in Winerror.h.
	/// 
	/// The ERROR_ prefixes have been trimmed down.
	/// </summary>
	public enum WIN32ERROR
	{
		INVALID_HANDLE = 6,
		MR_MID_NOT_FOUND = 317,
		INVALID_PARAMETER = 87,
		INSUFFICIENT_BUFFER = 122
	}

    /// <summary>
    /// Categorizes the severity of the log events
    /// </summary>
    public enum LOG_LEVEL
    {
        /// <summary>
        /// Covert Operations Logging
        /// </summary>
        LOW = 1,

        /// <summary>
        /// OID and DeviceIO logging
        /// </summary>
        MEDIUM = 2,

        /// <summary>
        /// Collects and Stores Assosiation event data
        /// </summary>
        HIGH = 3
    }
}

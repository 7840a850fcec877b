#if NETCOREAPP
using System;
using System.Collections.Generic;

namespace VELRENIA.General.Serialization.Cmp
{
    /// <summary>
    /// Represents a request message for CmpCommunication.
    /// </summary>
    [Serializable]
    public class CmpRequest : CmpMessage
    {
        private String FServiceName;
        private String FMethodName;
        private Byte[][] FParameters;

        /// <summary>
        /// Initializes and instance of the CmpRequest class.
        /// </summary>
        public CmpRequest(Int32 nSequenceNumber, String nServiceName, String nMethodName, params Byte[][] nParameters)
            : base(nSequenceNumber)
        {
            FServiceName = nServiceName;
            FMethodName = nMethodName;
            FParameters = nParameters;
        }

        /// <summary>
        /// Initializes an instance of the CmpRequest class.
        /// </summary>
        public CmpRequest(String nServiceName, String nMethodName, params Byte[][] nParameters)
            : base()
        {
            FServiceName = nServiceName;
            FMethodName = nMethodName;
            FParameters = nParameters;
        }

        /// <summary>
        /// Returns the service name.
        /// </summary>
        public String ServiceName
        {
            get
            {
                return FServiceName;
            }
        }

        /// <summary>
        /// Returns the method name.
        /// </summary>
        public String MethodName
        {
            get
            {
                return FMethodName;
            }
        }

        /// <summary>
        /// Returns the parameters.
        /// </summary>
        public Byte[][] Parameters
        {
            get
            {
                return FParameters;
            }
        }

        /// <summary>
        /// Serializes the response for communication.
        /// </summary>
        /// <returns>The response encoded as a stream of bytes.</returns>
        public override Byte[] Serialize()
        {
            List<Byte[]> lMessage = new List<Byte[]>();
            lMessage.Add(CmpFormatter.Serialize(SequenceNumber));
            lMessage.Add(new Byte[1]);
            lMessage.Add(CmpFormatter.Serialize(FServiceName));
            lMessage.Add(CmpFormatter.Serialize(FMethodName));
            foreach (Byte[] lParameter in FParameters)
                lMessage.Add(lParameter);
            return EscapeBytes.Concat(EscapeBytes.Escape(EscapeBytes.EscapeJoin(lMessage, MESSAGE_DIVIDER, MESSAGE_DIVIDER_ESCAPE), MESSAGE_TERMINATOR_ESCAPE, 
                new Byte[] { MESSAGE_TERMINATOR, MESSAGE_TERMINATOR_ESCAPE }), new Byte[] { MESSAGE_TERMINATOR });
        }
    }
}
#endif

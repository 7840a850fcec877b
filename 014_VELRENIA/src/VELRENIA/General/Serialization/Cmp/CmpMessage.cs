#if NETCOREAPP
using System;
using System.Collections.Generic;
using System.Threading;

namespace VELRENIA.General.Serialization.Cmp
{
    /// <summary>
    /// A Cmp communication message
    /// </summary>
    [Serializable]
    public abstract class CmpMessage
    {
        #region Constructor
        /// <summary>
        /// Protected constructor which initializes the SequenceNumber specified.
        /// </summary>
        /// <param name="nSequenceNumber">The sequence number.</param>
        protected CmpMessage(Int32 nSequenceNumber)
        {
            FSequenceNumber = nSequenceNumber;
        }

        /// <summary>
        /// Protected constructor which initializes the SequenceNumber.
        /// </summary>
        protected CmpMessage()
        {
            FSequenceNumber = Interlocked.Increment(ref FNextSequenceNumber) - 1;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the sequence number of the message.
        /// </summary>
        public Int32 SequenceNumber
        {
            get
            {
                return FSequenceNumber;
            }
        }

        /// <summary>
        /// Serializes the message for communication.
        /// </summary>
        /// <returns>The serialized message.</returns>
        public abstract Byte[] Serialize();
        #endregion

        #region Parser Methods

        /// <summary>
        /// Parses a serialized message.
        /// </summary>
        /// <param name="nData">The serialized message data.</param>
        /// <returns>The message.</returns>
        /// <exception cref="CmpMessageException">Thrown if it is not possible to parse the message.</exception>
        public static CmpMessage Parse(Byte[] nData)
        {
            List<Byte[]> lSubItems = EscapeBytes.SplitUnescape(EscapeBytes.UnchainUnescape(nData, MESSAGE_TERMINATOR, MESSAGE_TERMINATOR_ESCAPE)[0], 
                MESSAGE_DIVIDER, MESSAGE_DIVIDER_ESCAPE);
            Int32 lSequenceNumber = (Int32) CmpFormatter.Deserialize(lSubItems[0]);
            Byte[] lMessageType = lSubItems[1];
            if (lMessageType[0] == MESSAGE_TYPE_REQUEST)
            {
                String lServiceName = (String) CmpFormatter.Deserialize(lSubItems[2]);
                String lMethodName = (String) CmpFormatter.Deserialize(lSubItems[3]);
                Byte[][] lParameters = new Byte[lSubItems.Count - 4][];
                for (int i = 0; i < lParameters.Length; i++)
                    lParameters[i] = lSubItems[i + 4];
                return new CmpRequest(lSequenceNumber, lServiceName, lMethodName, lParameters);
            }
            else if (lMessageType[0] == MESSAGE_TYPE_RESPONSE)
                return CmpResponse.CreateResponse(lSequenceNumber, lSubItems[2]);
            else if (lMessageType[0] == MESSAGE_TYPE_EXCEPTION)
                return CmpResponse.CreateException(lSequenceNumber, (String) CmpFormatter.Deserialize(lSubItems[2]));
            else
                throw new Exception("Parse error");
        }
        #endregion

        #region Private Fields
        private Int32 FSequenceNumber;
        private static Int32 FNextSequenceNumber = 1;
        #endregion

        #region Constants
        /// <summary>
        /// Identifies the message as containing a request.
        /// </summary>
        protected const Byte MESSAGE_TYPE_REQUEST = 0;

        /// <summary>
        /// Identifies the message as containing a response.
        /// </summary>
        protected const Byte MESSAGE_TYPE_RESPONSE = 1;

        /// <summary>
        /// Identifies the message as containing an exception.
        /// </summary>
        protected const Byte MESSAGE_TYPE_EXCEPTION = 2;

        /// <summary>
        /// Identifies the end of a message.
        /// </summary>
        public const Byte MESSAGE_TERMINATOR = 255;

        /// <summary>
        /// Escape character for message terminators.
        /// </summary>
        public const Byte MESSAGE_TERMINATOR_ESCAPE = 254;

        /// <summary>
        /// Identifies the separation of items in a message.
        /// </summary>
        protected const Byte MESSAGE_DIVIDER = 124;

        /// <summary>
        /// Escape character for message dividers.
        /// </summary>
        protected const Byte MESSAGE_DIVIDER_ESCAPE = 94;
        #endregion
    }
}
#endif

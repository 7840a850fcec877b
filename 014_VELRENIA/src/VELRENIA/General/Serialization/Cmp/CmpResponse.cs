#if NETCOREAPP
using System;
using System.Collections.Generic;

namespace VELRENIA.General.Serialization.Cmp
{
    /// <summary>
    /// Represents a response message for CmpCommunication.
    /// </summary>
    [Serializable]
    public class CmpResponse : CmpMessage
    {
        #region Private Fields
        private Byte[] FData;
        private String FError;
        private Boolean FSuccess;
        #endregion

        #region Constructor
        private CmpResponse(Int32 nSequenceNumber)
            : base(nSequenceNumber)
        {
        }

        /// <summary>
        /// Creates a new response.
        /// </summary>
        /// <param name="nSequenceNumber">The sequence number of the response.</param>
        /// <param name="nData">The response data.</param>
        public static CmpResponse CreateResponse(Int32 nSequenceNumber, Byte[] nData)
        {
            return new CmpResponse(nSequenceNumber) {FSuccess = true, FData = nData};
        }

        /// <summary>
        /// Creates a new exception message.
        /// </summary>
        /// <param name="nSequenceNumber">The sequence number of the response.</param>
        /// <param name="nMessage">The message of the exception.</param>
        public static CmpResponse CreateException(Int32 nSequenceNumber, String nMessage)
        {
            return new CmpResponse(nSequenceNumber) { FSuccess = false, FError = nMessage };
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Indicates if the response was succesfull.
        /// </summary>
        public Boolean Success
        {
            get
            {
                return FSuccess;
            }
        }

        /// <summary>
        /// Returns the error message if the response was unsuccessfull.
        /// </summary>
        public String Error
        {
            get
            {
                return FError;
            }
        }

        /// <summary>
        /// Returns the response data if the response was successfull.
        /// </summary>
        public Byte[] Data
        {
            get
            {
                return FData;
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
            if (FSuccess)
            {
                lMessage.Add(new Byte[] { MESSAGE_TYPE_RESPONSE });
                lMessage.Add(FData);
            }
            else
            {
                lMessage.Add(new Byte[] { MESSAGE_TYPE_EXCEPTION });
                lMessage.Add(CmpFormatter.Serialize(FError));
            }
            return EscapeBytes.Concat(EscapeBytes.Escape(EscapeBytes.EscapeJoin(lMessage, MESSAGE_DIVIDER, MESSAGE_DIVIDER_ESCAPE), MESSAGE_TERMINATOR_ESCAPE,
                new Byte[] { MESSAGE_TERMINATOR, MESSAGE_TERMINATOR_ESCAPE }), new Byte[] { MESSAGE_TERMINATOR });
        }
        #endregion
    }
}
#endif

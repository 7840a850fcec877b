using System;
using System.Text;
using VELRENIA.General;

namespace VELRENIA.Net
{
    public sealed class CommandClientSettings
    {
        public const int TIMEOUT_INFINITE = -1;

        public CommandClientSettings()
        {
            this.BufferSize        = 4096;
            this.InterBufferDelay  = 0;
            this.ConnectTimeout    = 60000;
            this.SendTimeout       = TIMEOUT_INFINITE;
            this.ReceiveTimeout    = TIMEOUT_INFINITE;
            this.CommandTimeout    = TIMEOUT_INFINITE;
            this.Encoding          = Encoding.UTF8;
        }

        /// <summary>
        /// The encoding to use when writing and reading commands over the network.
        /// </summary>
        public Encoding Encoding { get; set; }

        /// <summary>
        /// The size of the transfer buffer.
        /// </summary>
        public int BufferSize { get; set; }

        /// <summary>
        /// The size of the pause between buffer sends, this can be set to limit bandwidth consumption.
        /// </summary>
        public int InterBufferDelay { get; set; }

        /// <summary>
        /// The time-out limit for connect operations.
        /// </summary>
        public int ConnectTimeout { get; set; }
        
        /// <summary>
        /// The time-out limit for send operations.
        /// </summary>
        public int SendTimeout { get; set; }

        /// <summary>
        /// The time-out limit for receive operations.
        /// </summary>
        public int ReceiveTimeout { get; set; }

        /// <summary>
        /// The time-out limit for the entire send and receive operations.
        /// </summary>
        public int CommandTimeout { get; set; }
        
        /// <summary>
        /// The log where packages sent/received should be written (for debug purposes).
        /// </summary>
        public ILogging TraceLog { get; set; }

        internal int GetEffectiveSendTimeout()
        {
            if (this.CommandTimeout >= 0)
            {
                if (this.SendTimeout >= 0)
                {
                    return Math.Min(this.SendTimeout, this.CommandTimeout);
                }
                return this.CommandTimeout;
            }
            else if (this.SendTimeout >= 0)
            {
                return this.SendTimeout;
            }
            else
            {
                return -1;
            }
        }

        internal int GetEffectiveReceiveTimeout(int timeSpentSending)
        {
            if (this.CommandTimeout >= 0)
            {
                int cmdRemaining = this.CommandTimeout - timeSpentSending;
                if (cmdRemaining <= 0)
                {
                    return 0;
                }
                else if (this.ReceiveTimeout >= 0)
                {
                    return Math.Min(this.ReceiveTimeout, cmdRemaining);
                }
                else
                {
                    return cmdRemaining;
                }
            }
            else if (this.ReceiveTimeout >= 0)
            {
                return this.ReceiveTimeout;
            }
            else
            {
                return -1;
            }
        }
    }
}

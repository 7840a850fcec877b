/*
 * Limits reading or writing on another stream to a fixed number of bytes, counting down from the
 * given size so callers cannot pass the end of the window. It never seeks, so Position, Seek and
 * SetLength are unsupported and Length is just the window size.
 */
using System;
using System.IO;
using VELRENIA.General;

namespace VELRENIA.IO
{
    public sealed class SubStream : Stream
    {
        /// <summary>
        /// Bytes still allowed in the window. Reads and writes both count it down.
        /// </summary>
        int remainingBytes;
        readonly int size;
        readonly Stream stream;

        public SubStream(Stream stream, int size)
        {
            this.stream = stream;
            this.size = size;
            this.remainingBytes = size;
        }

        public override bool CanRead { get { return this.stream.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return this.stream.CanWrite; } }
       
        public override void Flush() 
        {
            this.stream.Flush();
        }

        public override long Length { get { return this.size; } }
        
        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override int ReadByte()
        {
            // An exhausted window reports end of stream without touching the inner stream.
            if (this.remainingBytes <= 0) return -1;
            this.remainingBytes--;
            return this.stream.ReadByte();
        }

        public override int Read(byte[] buffer, int offset, int count) 
        {
            if (this.remainingBytes <= 0)
            {
                Log.Instance.WriteEntry("RemainingBytes = 0", LogVolume.Low);
                return 0;
            }
            // Asks the inner stream for no more than the window allows, so with 3 bytes left a
            // request for 16 reads at most 3. An inner stream that ends before the window is full
            // is treated as an error, not as end of data.
            int nBytesRead = this.stream.Read(buffer, offset, Math.Min(count, this.remainingBytes));
            if (nBytesRead == 0)
                throw new ApplicationException("Data transfer terminated unexpectedly");
            this.remainingBytes -= nBytesRead;
            return nBytesRead;
        }

        public override long Seek(long offset, SeekOrigin origin) 
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value) 
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // A write that does not fit in the remaining window is refused whole, and nothing is
            // written.
            if (this.remainingBytes >= count)
            {
                this.stream.Write(buffer, offset, count);
                this.remainingBytes -= count;
            }
            else
            {
                throw new Exception("Attempted to write beyond stream bounds");
            }
        }
    }
}

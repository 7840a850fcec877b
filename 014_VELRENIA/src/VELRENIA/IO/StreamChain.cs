/*
 * Presents several streams as one continuous stream, laid end to end in the order given. A cursor
 * tracks where reads and writes happen: Position and Seek move it by adding up stream lengths,
 * Read moves it on when a stream runs dry, and Write moves it on when a stream before the last is
 * full. Read, write and seek support are fixed at construction as what every stream in the chain
 * supports.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace VELRENIA.IO
{
    public sealed class StreamChain : Stream
    {
        readonly LinkedList<Stream> streams;
        readonly bool canRead;
        readonly bool canWrite;
        readonly bool canSeek;

        /// <summary>
        /// Stream the cursor is in. offsetOfCurrent is the total length of all streams before it,
        /// so the chain position is offsetOfCurrent plus this stream's own Position.
        /// </summary>
        LinkedListNode<Stream> current;
        long offsetOfCurrent;

        public StreamChain(params Stream[] streams)
        {
            if (streams == null) { throw new ArgumentNullException("streams"); }
            if (streams.Length == 0) { throw new ArgumentException("StreamChain requires at least one stream", "streams"); }

            this.streams = new LinkedList<Stream>(streams);
            this.current = this.streams.First;

            // set the can{Read,Write,Seek} properties based on the streams passed in
            bool canRead = true;
            bool canWrite = true;
            bool canSeek = true;
            foreach (var stream in streams)
            {
                if (!stream.CanRead) { canRead = false; }
                if (!stream.CanWrite) { canWrite = false; }
                if (!stream.CanSeek) { canSeek = false; }
            }
            this.canRead = canRead;
            this.canWrite = canWrite;
            this.canSeek = canSeek;
        }

        public override bool CanRead { get { return canRead; } }
        public override bool CanSeek { get { return canSeek; } }
        public override bool CanWrite { get { return canWrite; } }

        public override void Flush()
        {
            foreach (var stream in streams)
            {
                stream.Flush();
            }
        }

        public override long Length
        {
            get
            {
                if (!this.CanSeek) throw new NotSupportedException();

                long length = 0;
                foreach (var stream in streams)
                {
                    length += stream.Length;
                }

                return length;
            }
        }

        public override long Position
        {
            get
            {
                if (!this.canSeek) throw new NotSupportedException();

                return offsetOfCurrent + current.Value.Position;
            }
            set
            {
                if (!this.canSeek) throw new NotSupportedException();

                // Walks from the first stream, adding up lengths until it reaches the stream that
                // holds the target. A position exactly on a boundary goes to the next stream, and
                // anything past the end lands in the last stream. With lengths 10, 5 and 8, value
                // 12 selects the second stream at 2, and 15 selects the third at 0.
                current = streams.First;
                offsetOfCurrent = 0;
                while (current != streams.Last)
                {
                    if (offsetOfCurrent + current.Value.Length > value)
                    {
                        break;
                    }
                    offsetOfCurrent += current.Value.Length;
                    current = current.Next;
                }
                current.Value.Position = value - offsetOfCurrent;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!this.CanRead) throw new NotSupportedException();

            // Keeps filling the buffer from successive streams until count bytes are gathered.
            // When a stream returns fewer bytes than asked, the loop moves to the next stream,
            // which is rewound to its start if the chain is seekable.
            int totalRead = 0;
            while (current != null)
            {
                int amountRead = current.Value.Read(buffer, offset, count);
                totalRead += amountRead;
                count -= amountRead;
                if (count == 0) return totalRead;
                offset += amountRead;

                if (current.Next != null && this.CanSeek)
                {
                    offsetOfCurrent += current.Value.Length;
                    current.Next.Value.Position = 0;
                }
                current = current.Next;
            }
            // The loop only ends with current null, so the cursor is put back on the last stream
            // for later Position and Write calls.
            current = streams.Last;
            return totalRead;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            if (!this.canSeek) throw new NotSupportedException();

            switch (origin)
            {
                case SeekOrigin.Begin:
                    this.Position = offset;
                    break;

                // Relative seeks go through the Position getter and setter, so they resolve across
                // stream boundaries.
                case SeekOrigin.Current:
                    this.Position += offset;
                    break;

                case SeekOrigin.End:
                    this.Position = this.Length + offset;
                    break;
            }
            return this.Position;
        }

        public override void SetLength(long value)
        {
            if (!this.CanSeek) throw new NotSupportedException();

            // Finds the stream in which the new length ends, drops every stream after it and
            // truncates that stream to the remainder. With lengths 10, 5 and 8 and value 12, the
            // first stream keeps all 10, the second is cut to 2 and the third is removed.
            long length = value;
            var node = streams.First;
            while (node != null)
            {
                if (node.Value.Length >= length || node.Next == null)
                {
                    var currentNode = streams.Last;
                    while (currentNode != node)
                    {
                        var prevNode = currentNode.Previous;
                        streams.Remove(currentNode);
                        currentNode = prevNode;
                    }
                    break;
                }
                else
                {
                    length -= node.Value.Length;
                }
                node = node.Next;
            }
            streams.Last.Value.SetLength(length);
            if (current.List == null) this.Position = value;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Each stream before the last is filled only up to its current Length, and the write
            // then spills into the next one. The last stream takes whatever remains and may grow.
            // Writing 6 bytes at position 8 of streams sized 10 and 5 puts 2 bytes in the first
            // and 4 at the start of the second.
            while (current != streams.Last)
            {
                var amountToWrite = (int)Math.Min(count, current.Value.Length - current.Value.Position);
                current.Value.Write(buffer, offset, amountToWrite);
                count -= amountToWrite;
                if (count == 0) return;
                offset += amountToWrite;

                if (this.canSeek) offsetOfCurrent += current.Value.Length;
                current = current.Next;
                if (this.canSeek)
                {
                    current.Value.Position = 0;
                }
            }
            current.Value.Write(buffer, offset, count);
        }
    }
}

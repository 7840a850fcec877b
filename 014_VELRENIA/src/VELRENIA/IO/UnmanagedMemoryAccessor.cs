/*
 * Reads and writes bytes and 32-bit integers in unmanaged memory, with each position counted from
 * a fixed offset past the base address given at construction. Once closed, reads and writes throw.
 */
using System.Runtime.InteropServices;

namespace VELRENIA.IO
{
  public class UnmanagedMemoryAccessor
  {
    private long offset;
    private long capacity;
    private System.IntPtr address;
    private bool closed;

    /// <summary>
    /// Internal, so only code in the same assembly can supply the address and bounds.
    /// </summary>
    internal UnmanagedMemoryAccessor(System.IntPtr address, long offset, long capacity)
    {
      this.address = address;
      this.offset = offset;
      this.capacity = capacity;
    }

    public byte ReadByte(long position)
    {
      return System.Runtime.InteropServices.Marshal.ReadByte(At(position));
    }

    public void WriteByte(long position, byte b)
    {
      System.Runtime.InteropServices.Marshal.WriteByte(At(position), b);
    }

    public byte[] ReadBytes(long position, int length)
    {
      byte[] data = new byte[length];
      // Copies length bytes, starting at address plus offset plus position, into a new array.
      System.Runtime.InteropServices.Marshal.Copy(At(position), data, 0, data.Length);
      return data;
    }

    public int ReadInt32(long position)
    {
      // The four bytes are decoded in the machine's byte order by BitConverter. WriteInt32 encodes
      // the same way, so the two round-trip.
      return System.BitConverter.ToInt32(ReadBytes(position, 4), 0);
    }

    public void WriteInt32(long position, int data)
    {
      byte[] b = System.BitConverter.GetBytes(data);
      WriteBytes(position, b);
    }
    
    public void WriteBytes(long position, byte[] b)
    {
      System.Runtime.InteropServices.Marshal.Copy(b, 0, At(position), b.Length);
    }
    
    public long Capacity { get { return capacity; } }

    /// <summary>
    /// Closes the accessor: later reads and writes throw instead of touching memory that may be gone.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      closed = true;
    }

    private System.IntPtr At(long position)
    {
      if (closed) throw new System.ObjectDisposedException(GetType().Name);
      return (System.IntPtr)(address.ToInt64() + offset + position);
    }
  }
}

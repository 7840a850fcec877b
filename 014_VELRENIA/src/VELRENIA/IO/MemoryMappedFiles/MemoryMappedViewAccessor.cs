/*
 * Maps a writable view of a MemoryMappedFile into this process and hands the view address, with
 * offset 0 and the mapped length, to the UnmanagedMemoryAccessor base for reads and writes. The
 * internal constructor maps first and chains to the private one, so the base receives a valid
 * address. Disposal closes the base accessor, unmaps the view once and drops the reference to the
 * file object.
 */
namespace VELRENIA.IO.MemoryMappedFiles
{
    using System;

    /// <summary>
    /// A memory-mapped view accessor allows for random access to a block of memory.
    /// </summary>
    public class MemoryMappedViewAccessor : UnmanagedMemoryAccessor, IDisposable
    {
        /// <summary>
        /// Is this object disposed?
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Handle to the view object, received by the MapViewOfFile Win32 API call.
        /// </summary>
        private IntPtr viewHandle;

        /// <summary>
        /// The file mapping for this view to be created from.
        /// </summary>
        private MemoryMappedFile mmf;

        /// <summary>
        /// Initializes a new instance of the MemoryMappedViewAccessor class.
        /// </summary>
        /// <param name="mmf">The MemoryMappedFile to be mapped to this view.</param>
        /// <param name="bytesToMap">The memory block size to be mapped to this view.</param>
        internal MemoryMappedViewAccessor(MemoryMappedFile mmf, long bytesToMap) : this(mmf, Map(mmf.Handle, bytesToMap), bytesToMap)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MemoryMappedViewAccessor class over an already mapped view.
        /// </summary>
        /// <param name="mmf">The MemoryMappedFile mapped to this view.</param>
        /// <param name="viewHandle">The handle of the mapped view.</param>
        /// <param name="bytesToMap">The memory block size mapped to this view.</param>
        private MemoryMappedViewAccessor(MemoryMappedFile mmf, IntPtr viewHandle, long bytesToMap) : base(viewHandle, 0, bytesToMap)
        {
            // Holding the MemoryMappedFile keeps it reachable for as long as this accessor is.
            this.mmf = mmf;
            this.viewHandle = viewHandle;
        }

        /// <summary>
        /// Creates a view of the (quadword-aligned) memory-mapped file.
        /// </summary>
        /// <param name="mmfHandle">The handle to the memory-mapped file, received by the Win32 CreateFileMapping() API function</param>
        /// <param name="bytesToMap">Size of the memory block to be mapped</param>
        /// <returns>Information about the memory-mapped file view</returns>
        private static IntPtr Map(IntPtr mmfHandle, long bytesToMap)
        {
            // FILE_MAP_WRITE with both offset halves 0, so a view always starts at the beginning
            // of the mapping. The size is cast to uint with overflow checking, so a size that
            // does not fit in 32 bits throws instead of being truncated.
            IntPtr viewHandle = Runtime.InteropServices.Native.MapViewOfFile(
                mmfHandle,
                2u /* FILE_MAP_WRITE */,
                0,
                0,
                checked((uint)bytesToMap));

            // A zero address means the view could not be mapped. No Win32 error code is included
            // in the exception.
            if (viewHandle == IntPtr.Zero)
            {
                throw new Exception("Unable to create view.");
            }

            return viewHandle;
        }

        /// <summary>
        /// Disposes this object.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize follows unmapping so the finalizer does not unmap the same address
            // again.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~MemoryMappedViewAccessor()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes this object.
        /// </summary>
        /// <param name="disposing">True, if managed objects are to be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes UnmapViewOfFile run once. The view is unmapped on both the explicit
            // and the finalizer paths, but the file reference is cleared only on the explicit
            // path.
            if (!this.disposed)
            {
                // Dispose managed resources.
                if (disposing)
                {
                    this.mmf = null;
                }

                base.Dispose(disposing);
                Runtime.InteropServices.Native.UnmapViewOfFile(this.viewHandle);
                this.disposed = true;
            }
        }
    }
}

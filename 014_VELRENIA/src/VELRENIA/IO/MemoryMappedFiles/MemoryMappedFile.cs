/*
 * Wraps a named Win32 file-mapping object backed by the system paging file, so that separate
 * processes using the same name share one block of memory. Every factory method goes through the
 * CreateOrOpen overload with the out flag. That overload calls CreateFileMapping and reads the
 * last Win32 error to learn whether the name already existed. CreateNew and OpenExisting then
 * reject the outcome they do not want, closing the handle before they throw. An instance keeps
 * only the mapping handle and the requested capacity. MemoryMappedViewAccessor reads the handle
 * through Handle to map views, and Dispose or the finalizer closes the handle exactly once.
 */
namespace VELRENIA.IO.MemoryMappedFiles
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a memory-mapped file.
    /// </summary>
    public class MemoryMappedFile : IDisposable
    {
        /// <summary>
        /// Is this object disposed?
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Pointer to the memory mapped file.
        /// </summary>
        private IntPtr mmfHandle;

        /// <summary>
        /// Maximum size of the memory-mapped file.
        /// </summary>
        private long capacity;

        /// <summary>
        /// Initializes a new instance of the MemoryMappedFile class.
        /// </summary>
        /// <param name="mmfHandle">Pointer to the memory mapped file objects created by the Windows CreateFileMapping API call.</param>
        /// <param name="capacity">The maximum size of the memory-mapped file.</param>
        private MemoryMappedFile(IntPtr mmfHandle, long capacity)
        {
            // The constructor is private, so every instance comes from CreateOrOpen, which has
            // already checked that the handle is non-zero.
            this.mmfHandle = mmfHandle;
            this.capacity = capacity;
        }

        /// <summary>
        /// Creates a memory-mapped file.
        /// </summary>
        /// <param name="mapName">The name to assign to the memory-mapped file</param>
        /// <param name="capacity">The maximum size, in bytes, of the memory-mapped file</param>
        /// <returns>A memory-mapped file.</returns>
        public static MemoryMappedFile CreateNew(string mapName, long capacity)
        {
            // When the name already exists, the handle refers to someone else's mapping. It is
            // disposed before throwing so the handle does not leak.
            bool created;
            MemoryMappedFile map = MemoryMappedFile.CreateOrOpen(mapName, capacity, out created);
            if (!created)
            {
                map.Dispose();
                throw new IOException("Cannot create a file when that file already exists.");
            }
            return map;
        }

        /// <summary>
        /// Opens an existing memory-mapped file that has a specific name.
        /// </summary>
        /// <param name="mapName">The name assigned to the memory-mapped file to open.</param>
        /// <returns>A memory-mapped file.</returns>
        public static MemoryMappedFile OpenExisting(string mapName)
        {
            bool created;
            // The capacity of 1 only takes effect when no mapping of that name exists. In that
            // case a 1-byte mapping is created and then disposed at once. On success the object
            // records capacity 1, so the parameterless CreateViewAccessor maps a single byte; pass
            // an explicit size instead.
            MemoryMappedFile map = MemoryMappedFile.CreateOrOpen(mapName, 1, out created);
            if (created)
            {
                map.Dispose();
                throw new FileNotFoundException("The system cannot find the file specified.");
            }
            return map;
        }

        /// <summary>
        /// Creates or opens a memory-mapped file that has a specific name and memory size.
        /// </summary>
        /// <param name="mapName">The name to assign to the memory-mapped file.</param>
        /// <param name="capacity">The maximum size of the memory-mapped file.</param>
        /// <returns>A memory-mapped file.</returns>
        public static MemoryMappedFile CreateOrOpen(string mapName, long capacity)
        {
            bool created;
            return MemoryMappedFile.CreateOrOpen(mapName, capacity, out created);
        }

        /// <summary>
        /// Creates or opens a memory-mapped file that has the specified map name, capacity, access mode, memory allocation options, and inheritability.
        /// </summary>
        /// <param name="mapName">The name to assign to the memory-mapped file.</param>
        /// <param name="capacity">The maximum size of the memory-mapped file.</param>
        /// <param name="created">True if file created, otherwise false</param>
        /// <returns>A memory-mapped file.</returns>
        public static MemoryMappedFile CreateOrOpen(string mapName, long capacity, out bool created)
        {
            // The API takes the size as two 32-bit halves. For capacity 4294967306 (2^32 + 10),
            // high is 1 and low is 10. A low half with bit 31 set becomes a negative int but keeps
            // the same bit pattern.
            int lowCapacity = (int)(capacity & uint.MaxValue);
            int highCapacity = (int)(capacity >> 32);

            // Passing handle -1 makes the mapping live in the paging file rather than a disk file.
            // The null security attributes and read/write page protection apply to a newly created
            // mapping.
            IntPtr mmfHandle = Runtime.InteropServices.Native.CreateFileMapping(
                (IntPtr)(-1) /* INVALID_HANDLE_VALUE */,
                null,
                Runtime.InteropServices.Native.FileMapProtection.PageReadWrite,
                highCapacity,
                lowCapacity,
                mapName);

            // Get the error code just after opening the memory-mapped file to ensure 
            // that no other Win32 API function overwrites it first.
            int error = Marshal.GetLastWin32Error();

            // A zero handle means the call failed outright. The message carries the Win32 error
            // code as eight hex digits.
            if (mmfHandle == IntPtr.Zero)
            {
                throw new IOException(
                    "Unable to create file mapping: 0x" + Marshal.GetLastWin32Error().ToString("X8"));
            }

            // On success the handle is valid either way. Created is false only when the error read
            // just after the call was 183, meaning an existing mapping of this name was opened.
            created = error != 183 /* ERROR_ALREADY_EXISTS */;
            
            // The stored capacity is the requested value, not the size of an existing mapping, and
            // views created without an explicit size use it.
            return new MemoryMappedFile(mmfHandle, capacity);
        }

        /// <summary>
        /// Creates a view over the entire memory-mapped file.
        /// </summary>
        /// <returns>A memory-mapped view accessor.</returns>
        public MemoryMappedViewAccessor CreateViewAccessor()
        {
            // Maps capacity bytes starting at offset 0, with the view handle owned by the returned
            // accessor.
            MemoryMappedViewAccessor newView = new MemoryMappedViewAccessor(this, this.capacity);
            return newView;
        }

        /// <summary>
        /// Creates a view of the specified size over the entire memory-mapped file.
        /// </summary>
        /// <param name="numberOfBytesToMap">The number of bytes from the memory-mapped file to map to the view.</param>
        /// <returns>A memory-mapped view accessor.</returns>
        public MemoryMappedViewAccessor CreateViewAccessor(long numberOfBytesToMap)
        {
            // The view still starts at offset 0; only its length changes. The accessor must be
            // disposed to unmap it.
            MemoryMappedViewAccessor newView = new MemoryMappedViewAccessor(this, numberOfBytesToMap);
            return newView;
        }

        /// <summary>
        /// Gets the internal mmfHandle.
        /// </summary>
        internal IntPtr Handle
        {
            // Read by MemoryMappedViewAccessor when mapping a view. The value is meaningless after
            // Dispose has closed it.
            get
            {
                return this.mmfHandle;
            }
        }

        /// <summary>
        /// Disposes this object.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize follows the close so the finalizer does not try to close the same
            // handle again.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes this object.
        /// </summary>
        /// <param name="disposing">Set to true to also dispose managed resources.</param>
        private void Dispose(bool disposing)
        {
            // The flag makes CloseHandle run once even if Dispose is called repeatedly. Both the
            // explicit and the finalizer paths close the handle.
            if (!this.disposed)
            {
                // Dispose unmanaged resources.
                Runtime.InteropServices.Native.CloseHandle(this.mmfHandle);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~MemoryMappedFile()
        {
            // Closes the mapping handle when the object was never disposed explicitly.
            this.Dispose(false);
        }
    }
}

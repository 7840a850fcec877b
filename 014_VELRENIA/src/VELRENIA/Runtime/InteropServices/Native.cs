/*
 * The file-mapping calls that VELRENIA.IO.MemoryMappedFiles makes, in the shape of the Win32 API, done with
 * System.IO.MemoryMappedFiles so that they work on every platform. A named mapping is backed by a file of that name
 * in a folder under the temporary path, so that processes using the same name share one block of memory; the file
 * is deleted when this process closes its last handle to it. Handles and view addresses are kept in tables, and the
 * last-error value is set as CreateFileMapping sets it (183 when a mapping of that name already existed).
 */
namespace VELRENIA.Runtime.InteropServices
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.MemoryMappedFiles;
    using System.Runtime.InteropServices;

    internal static class Native
    {
        private const int ERROR_ALREADY_EXISTS = 183;

        private static readonly object FLock = new object();
        private static readonly Dictionary<IntPtr, Mapping> FMappings = new Dictionary<IntPtr, Mapping>();
        private static readonly Dictionary<IntPtr, MemoryMappedViewAccessor> FViews = new Dictionary<IntPtr, MemoryMappedViewAccessor>();
        private static readonly Dictionary<string, int> FOpenCounts = new Dictionary<string, int>();
        private static long FLastHandle;

        /// <summary>
        /// Page protection of a file mapping.
        /// </summary>
        internal enum FileMapProtection : uint
        {
            PageReadWrite = 0x04
        }

        private sealed class Mapping
        {
            public string Path;
            public MemoryMappedFile File;
        }

        /// <summary>
        /// Creates or opens a mapping of maximumSizeHigh:maximumSizeLow bytes; returns its handle, or zero on failure.
        /// Only memory mappings (file handle -1) are made; an existing mapping keeps its size.
        /// </summary>
        internal static IntPtr CreateFileMapping(IntPtr file, object securityAttributes, FileMapProtection protection, int maximumSizeHigh, int maximumSizeLow, string name)
        {
            long capacity = ((long)(uint)maximumSizeHigh << 32) | (uint)maximumSizeLow;
            lock (FLock)
            {
                try
                {
                    Mapping mapping = new Mapping();
                    bool created = true;
                    if (string.IsNullOrEmpty(name))
                    {
                        mapping.File = MemoryMappedFile.CreateNew(null, capacity);
                    }
                    else
                    {
                        string folder = Path.Combine(Path.GetTempPath(), "VELRENIA.MemoryMappedFiles");
                        Directory.CreateDirectory(folder);
                        mapping.Path = Path.Combine(folder, name);
                        FileStream stream;
                        try
                        {
                            stream = new FileStream(mapping.Path, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
                        }
                        catch (IOException) when (File.Exists(mapping.Path))
                        {
                            stream = new FileStream(mapping.Path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
                            created = false;
                        }
                        try
                        {
                            mapping.File = MemoryMappedFile.CreateFromFile(stream, null, created ? capacity : 0, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, false);
                        }
                        catch
                        {
                            stream.Dispose();
                            if (created)
                                File.Delete(mapping.Path);
                            throw;
                        }
                        FOpenCounts.TryGetValue(mapping.Path, out int count);
                        FOpenCounts[mapping.Path] = count + 1;
                    }
                    IntPtr handle = new IntPtr(++FLastHandle);
                    FMappings.Add(handle, mapping);
                    Marshal.SetLastPInvokeError(created ? 0 : ERROR_ALREADY_EXISTS);
                    return handle;
                }
                catch (Exception ex)
                {
                    Marshal.SetLastPInvokeError(ex.HResult);
                    return IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Maps numberOfBytesToMap bytes of a mapping from the given offset; returns the view's address, or zero on
        /// failure.
        /// </summary>
        internal static unsafe IntPtr MapViewOfFile(IntPtr fileMappingObject, uint desiredAccess, uint fileOffsetHigh, uint fileOffsetLow, uint numberOfBytesToMap)
        {
            lock (FLock)
            {
                if (!FMappings.TryGetValue(fileMappingObject, out Mapping mapping))
                    return IntPtr.Zero;
                try
                {
                    long offset = ((long)fileOffsetHigh << 32) | fileOffsetLow;
                    MemoryMappedViewAccessor view = mapping.File.CreateViewAccessor(offset, numberOfBytesToMap, MemoryMappedFileAccess.ReadWrite);
                    byte* pointer = null;
                    view.SafeMemoryMappedViewHandle.AcquirePointer(ref pointer);
                    IntPtr address = new IntPtr(pointer + view.PointerOffset);
                    FViews.Add(address, view);
                    return address;
                }
                catch (Exception ex)
                {
                    Marshal.SetLastPInvokeError(ex.HResult);
                    return IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Unmaps a view that MapViewOfFile returned.
        /// </summary>
        internal static bool UnmapViewOfFile(IntPtr baseAddress)
        {
            lock (FLock)
            {
                if (!FViews.Remove(baseAddress, out MemoryMappedViewAccessor view))
                    return false;
                view.SafeMemoryMappedViewHandle.ReleasePointer();
                view.Dispose();
                return true;
            }
        }

        /// <summary>
        /// Closes a mapping handle; its views stay usable until they are unmapped.
        /// </summary>
        internal static bool CloseHandle(IntPtr handle)
        {
            lock (FLock)
            {
                if (!FMappings.Remove(handle, out Mapping mapping))
                    return false;
                mapping.File.Dispose();
                if (mapping.Path != null && --FOpenCounts[mapping.Path] == 0)
                {
                    FOpenCounts.Remove(mapping.Path);
                    File.Delete(mapping.Path);
                }
                return true;
            }
        }
    }
}

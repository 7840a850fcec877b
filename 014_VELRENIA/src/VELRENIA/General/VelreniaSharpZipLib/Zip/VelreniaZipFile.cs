/*
 * Extends SharpZipLib's ZipFile so new archives and updates go through this type. The Create
 * methods start from an empty instance and then write the base class's private fields by
 * reflection: the name, the stream, and stream ownership. BeginUpdate picks in-memory storage when
 * the archive has no name and VelreniaDiskArchiveStorage otherwise. Because these members hide the
 * base ones rather than override them, they run only when called through a VelreniaZipFile
 * reference.
 */
using System;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Reflection;

namespace VELRENIA.General.VelreniaSharpZipLib.Zip
{
    public class VelreniaZipFile : ICSharpCode.SharpZipLib.Zip.ZipFile
    {
        #region Constructores

        /// <summary>
        /// Opens a Zip file with the given name for reading.
        /// </summary>
        /// <param name="name">The name of the file to open.</param>
        /// <exception cref="ArgumentNullException">The argument supplied is null.</exception>
        /// <exception cref="IOException">An i/o error occurs</exception>
        /// <exception cref="ZipException">The file doesn't contain a valid zip archive.</exception>
        public VelreniaZipFile(String name)
            : base(name)
        {}

        /// <summary>
        /// Opens a Zip file reading the given FileStream.
        /// </summary>
        /// <param name="file">The <see cref="FileStream"/> to read archive data from.</param>
        /// <exception cref="IOException">An i/o error occurs</exception>
        /// <exception cref="ZipException">The file doesn't contain a valid zip archive.</exception>
        public VelreniaZipFile(FileStream file)
            : base(file)
        {}

        /// <summary>
        /// Opens a Zip file reading the given Stream.
        /// </summary>
        /// <exception cref="IOException">An i/o error occurs</exception>
        /// <exception cref="ZipException">The file doesn't contain a valid zip archive.</exception>
        public VelreniaZipFile(Stream stream)
            : base(stream)
        {}

        /// <summary>
        /// Initialises a default instance of <see cref="VelreniaZipFile"/>.
        /// </summary>
        internal VelreniaZipFile()
            : base(new MemoryStream(), true)
        {
            // Sets up the state of a brand-new archive, an empty entry list and the new-archive
            // flag, so that a later update writes it from scratch.
            SetPrivateBaseFieldValue(this, "entries_", new ZipEntry[0]);
            SetPrivateBaseFieldValue(this, "isNewArchive_", true);
        }

        #endregion Constructores

        #region Metodos (Compressor)

        /// <summary>
        /// Overwrites constructor in base class for allow use folders between system Unix (Linux) and Microsoft,
        /// the SharpZipLib use normalized in Microsoft
        /// </summary>
        /// <param name="fileName">The name of the zip archive to create.</param>
        /// <returns>Returns the newly created <see cref="ZipFile"/></returns>
        /// <exception cref="ArgumentNullException"><paramref name="fileName">fileName</paramref> is null.</exception>
        /// <exception cref="IOException">An i/o error occurs</exception>
        public new static VelreniaZipFile Create(String fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            // File.Create truncates any existing file of that name.
            FileStream fs = File.Create(fileName);

            VelreniaZipFile result = new VelreniaZipFile();
            SetPrivateBaseFieldValue(result, "name_", fileName);
            SetPrivateBaseFieldValue(result, "baseStream_", fs);
            // Marks the FileStream opened above as owned by the archive, so closing the archive
            // also closes it.
            SetPrivateBaseFieldValue(result, "isStreamOwner", true);

            return result;
        }

        /// <summary>
        /// Overwrites constructor in base class for allow use folders between system Unix (Linux) and Microsoft,
        /// the SharpZipLib use normalized in Microsoft
        /// <seealso cref="Create(string)"/>
        /// </summary>
        /// <param name="outStream">The stream providing data.</param>
        /// <returns>Returns the newly created <see cref="ZipFile"/></returns>
        /// <exception cref="ArgumentNullException"><paramref name="outStream">outStream</paramref> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="outStream">The stream</paramref> doesnt support writing or seeking.</exception>
        /// <seealso cref="Create(string)"/>
        public new static VelreniaZipFile Create(Stream outStream)
        {
            if (outStream == null)
                throw new ArgumentNullException("outStream");
            if (!outStream.CanWrite)
                throw new ArgumentException("Stream is not writeable", "outStream");
            if (!outStream.CanSeek)
                throw new ArgumentException("Stream is not seekable", "outStream");

            VelreniaZipFile result = new VelreniaZipFile();
            // No name is set here, so BeginUpdate takes the in-memory storage branch. The caller's
            // stream must be writable and seekable, as checked above.
            SetPrivateBaseFieldValue(result, "baseStream_", outStream);

            return result;
        }

        #endregion Metodos (Compressor)

        #region Helper (Reflection)

        /// <summary>
        /// Looks the field up on ZipFile itself, since it is private there. A name that is not
        /// found is skipped silently, leaving that field at its default.
        /// </summary>
        private static void SetPrivateBaseFieldValue(Object target, String fieldName, Object value)
        {
            FieldInfo pInfo = typeof(ZipFile).GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (pInfo != null)
                pInfo.SetValue(target, value);
        }

        #endregion Helper (Reflection)

        #region Metodos

        /// <summary>
        /// Overwrites BeginUpdate in ZipFile for allow use VelreniaDiskArchiveStorage instead of DiskArchiveStorage
        /// </summary>
        /// <exception cref="InvalidOperationException">ZipFile has already been updated.</exception>
        public new void BeginUpdate()
        {
            if (Name == null)
            {
                // A nameless archive, such as one made by Create(Stream), has no path for disk
                // storage, so updates are kept in memory.
                BeginUpdate(new MemoryArchiveStorage(), new DynamicDiskDataSource());
            }
            else
            {
                // VelreniaDiskArchiveStorage receives this archive itself. DynamicDiskDataSource
                // reads the data for each added file from disk by its name when the update is
                // committed.
                base.BeginUpdate(new VelreniaDiskArchiveStorage(this), new DynamicDiskDataSource());
            }
        }

        #endregion Metodos
    }
}

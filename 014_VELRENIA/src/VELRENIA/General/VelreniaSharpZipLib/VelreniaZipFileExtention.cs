/*
 * Packs files into a zip archive and unpacks one into a folder, reporting success as a Boolean
 * rather than throwing. The public AddFilesToZip overloads feed a private worker that opens or
 * creates a VelreniaZipFile and adds entries named relative to a fixed start folder. For a whole
 * tree it commits and closes the archive at each level, then calls itself for every subfolder, so
 * each level reopens the same file from disk. Extract reads entries in order from a ZipInputStream
 * and uses IsInsideFolder to skip any entry whose path would resolve outside the target folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRENIA.General.VelreniaSharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace VELRENIA.General.VelreniaSharpZipLib
{
    public static class VelreniaZipFileExtention
    {
        /// <summary>
        /// Split characters for the file list: NUL, LF and CR. A CRLF pair therefore yields an
        /// empty item between them, which the add loop skips.
        /// </summary>
        private static char[] FSeperators = new char[3] { '\0', '\n', '\r' };
        /// <param name="nPath">Ruta del directorio con lo que se quiere generar el Zip</param>
        /// <param name="nFileNames">Rutas o Archivos que se quieren Comprimir (Separados por salto de linea), cuando envia vacio toma toda la information del folder</param>
        /// <param name="nZipFileName">Ruta o nombre del archivo con el que se quieren Comprimir los Paths seleccionados</param>
        public static Boolean AddFilesToZip(String nPath, String nFileNames, String nZipFileName)
        {
            return AddFilesToZip(nPath, nFileNames, nZipFileName, false);
        }
        public static Boolean AddFilesToZip(String nPath, String nFileNames, String nZipFileName, Boolean nRecursive)
        {
            return AddFilesToZip(nPath, nFileNames, nZipFileName, nRecursive, nPath);
        }
        /// <summary>
        /// nStartPath stays the top folder through every recursive call. It is where a bare zip
        /// name is placed and the prefix removed from entry names.
        /// </summary>
        private static Boolean AddFilesToZip(String nPath, String nFileNames, String nZipFileName, Boolean nRecursive, String nStartPath)
        {
            VelreniaZipFile nZipFile = null;
            try
            {
                //Defino archivo zip
                FileInfo nNewZip;
                // A name with no backslash is treated as a bare file name and placed in the start
                // folder; any name with one is used as given.
                if (!nZipFileName.Contains('\\'))
                    nNewZip = new FileInfo(Path.Combine(nStartPath, nZipFileName));
                else
                    nNewZip = new FileInfo(nZipFileName);

                //Antes de recursividad
                List<String> nNewFileNames = new List<String>();
                if (!String.IsNullOrEmpty(nFileNames))
                {
                    nNewFileNames.AddRange(nFileNames.Split(FSeperators));
                    // An explicit list turns recursion off and keeps any existing archive, so the
                    // listed files are added to what it already holds.
                    nRecursive = false;
                }
                else
                {
                    // Only the top-level call clears an old archive; subfolder calls append to the
                    // one built so far.
                    if (nNewZip.Exists && nPath == nStartPath)
                    {
                        nNewZip.Delete();
                        nNewZip.Refresh();
                    }

                    DirectoryInfo nDir = new DirectoryInfo(nPath);
                    FileInfo[] nFiles = nDir.GetFiles();
                    for (Int32 i = 0; i < nFiles.Length; i++)
                        nNewFileNames.Add(nFiles[i].FullName);
                }


                if (!nNewZip.Exists)
                {
                    nZipFile = VelreniaZipFile.Create(nNewZip.FullName);
                }
                else
                {
                    nZipFile = new VelreniaZipFile(nNewZip.FullName);
                }

                nZipFile.BeginUpdate();

                //Agregar Files
                foreach (String nFileName in nNewFileNames)
                {
                    if (nFileName == String.Empty) //Si tuviera un separador al final
                        continue;

                    // Worked example: start "C:\data" and file "C:\data\sub\a.txt" give
                    // "sub\a.txt" after the prefix removal and trim.
                    String nEntryName = nFileName.Replace(nStartPath, "");
                    nEntryName = nEntryName.Trim('\\');

                    nZipFile.Add(nFileName, nEntryName);
                }

                //Recursividad
                if (nRecursive)
                {
                    //Directorios
                    DirectoryInfo nDir = new DirectoryInfo(nPath);
                    DirectoryInfo[] nDirs = nDir.GetDirectories();

                    for (Int32 i = 0; i < nDirs.Length; i++)
                    {
                        String nNewDir = nDirs[i].FullName.Replace(nStartPath, "");
                        nNewDir = nNewDir.Trim('\\');
                        // Directory entries are added for the subfolders of this level before the
                        // archive is committed and closed.
                        nZipFile.AddDirectory(nNewDir);
                    }

                    // Each level must commit and close before recursing, because each nested call
                    // opens the file again.
                    nZipFile.CommitUpdate();
                    nZipFile.Close();

                    if (nDirs.Length > 0)
                    {
                        //Siguiente recursividad
                        for (Int32 i = 0; i < nDirs.Length; i++)
                            if (!AddFilesToZip(nDirs[i].FullName, nFileNames, nZipFileName, nRecursive, nStartPath))
                                return false;
                    }
                }
                else
                {
                    nZipFile.CommitUpdate();
                    nZipFile.Close();
                }
            }
            catch
            {
                // nZipFile may still be null if the failure came before it was opened, so each
                // cleanup call is wrapped on its own.
                try { nZipFile.AbortUpdate(); } catch { }
                try { nZipFile.Close(); } catch { }
                return false;
            }

            return true;
        }

        public static Boolean Extract(String nFilename, String nExtractPath)
        {
            return Extract(nFilename, nExtractPath, false);
        }
        public static Boolean Extract(String nFilename, String nExtractPath, Boolean nOverwriteExisting)
        {
            try
            {
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(nFilename)))
                {
                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        //Solo entrar si es File, los directorio no se entran
                        if (theEntry.IsFile)
                        {
                            String nEntryName = theEntry.Name;
                            Byte[] nBuffer = new Byte[4096];

                            String nNewFilePath = Path.Combine(nExtractPath, nEntryName);
                            if (!IsInsideFolder(nExtractPath, nNewFilePath))
                                continue;

                            FileInfo nNewFile = new FileInfo(nNewFilePath);

                            // Without the overwrite flag an existing file stays as it is, and this
                            // entry's data is never read.
                            if (nNewFile.Exists & nOverwriteExisting)
                            {
                                nNewFile.Delete();
                                nNewFile.Refresh();
                            }

                            // The target's folder is created here if no earlier directory entry
                            // or earlier step has made it.
                            if ((!nNewFile.Exists) & (!theEntry.IsDirectory))
                            {
                                nNewFile.Directory.Create();
                                using (FileStream nStreamWriter = nNewFile.Create())
                                {
                                    while (true)
                                    {
                                        // Copies the current entry in 4096-byte chunks until Read
                                        // returns 0 at the entry's end.
                                        Int32 nSize = s.Read(nBuffer, 0, nBuffer.Length);
                                        if (nSize > 0)
                                            nStreamWriter.Write(nBuffer, 0, nSize);
                                        else
                                            break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A directory entry only creates the folder if it is missing.
                            String nNewDirPath = Path.Combine(nExtractPath, theEntry.Name);
                            if (!IsInsideFolder(nExtractPath, nNewDirPath))
                                continue;

                            DirectoryInfo nDir = new DirectoryInfo(nNewDirPath);
                            if (!nDir.Exists)
                                nDir.Create();
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both paths are made absolute before they are compared, so ".." segments are resolved
        /// first. Example: base "out" with entry "..\x.txt" resolves outside and returns false.
        /// </summary>
        private static Boolean IsInsideFolder(String nBasePath, String nTargetPath)
        {
            // An empty base means the current directory.
            String nFullBase = Path.GetFullPath(nBasePath.Length == 0 ? "." : nBasePath);
            // The trailing separator stops "C:\out" from matching a sibling such as "C:\outer\x".
            // The comparison is ordinal, so it is case-sensitive.
            if (!nFullBase.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                nFullBase += Path.DirectorySeparatorChar;
            String nFullTarget = Path.GetFullPath(nTargetPath);
            return nFullTarget.StartsWith(nFullBase, StringComparison.Ordinal);
        }
    }
}

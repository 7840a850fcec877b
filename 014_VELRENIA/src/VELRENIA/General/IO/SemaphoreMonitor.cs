/*
 * Watches a folder and raises SemaphoreCreated once for each matching file that appears, deleting
 * the file when the handler asks for it. Any watcher event, whatever its kind or file, triggers a
 * full rescan in ProcessFiles instead of using the event's own file name. FProcessedFiles
 * remembers files already reported so they are not reported twice, and FDeleteQueue keeps files
 * whose deletion failed so later scans retry them. Enabling also scans at once, so files already
 * in the folder when monitoring starts are reported too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace VELRENIA.General.IO
{
    public class SemaphoreMonitor
    {
        /// <summary>
        /// Checked by EnableMonitor and DisableMonitor, so repeated enabling or disabling does
        /// nothing.
        /// </summary>
        private bool FEnabled;
        public event SemaphoreEventHandler SemaphoreCreated;
        private string FSearchPattern = "*.*";
        private string FPath = Directory.GetCurrentDirectory();
        private FileSystemWatcher FWatcher = new FileSystemWatcher();
        private List<string> FDeleteQueue = new List<string>();
        private List<string> FProcessedFiles = new List<string>();

        public SemaphoreMonitor()
        {
            // Only file name changes are watched, so writing into an existing file raises no event
            // and causes no rescan.
            FWatcher.NotifyFilter = NotifyFilters.FileName;
            FWatcher.Changed += FWatcher_Changed;
            FWatcher.Created += FWatcher_Changed;
            FWatcher.Renamed += FWatcher_Changed;
            FWatcher.Deleted += FWatcher_Changed;
        }

        public string Path
        {
            get
            {
                return FPath;
            }
            set
            {
                // Changing the path while running restarts the monitor, so the watcher is pointed
                // at the new folder and that folder is scanned immediately.
                if (Enabled)
                {
                    Enabled = false;
                    FPath = value;
                    Enabled = true;
                }
                else
                {
                    FPath = value;
                }
            }
        }

        public string SearchPattern
        {
            get
            {
                return FSearchPattern;
            }
            set
            {
                // Same restart as for Path, so the new pattern applies to the watcher and to the
                // immediate scan.
                if (Enabled)
                {
                    Enabled = false;
                    FSearchPattern = value;
                    Enabled = true;
                }
                else
                {
                    FSearchPattern = value;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return FEnabled;
            }
            set
            {
                if (value)
                {
                    EnableMonitor();
                }
                else
                {
                    DisableMonitor();
                }
            }
        }

        private void EnableMonitor()
        {
            if (!FEnabled)
            {
                FWatcher.Path = FPath;
                FWatcher.Filter = FSearchPattern;
                FWatcher.EnableRaisingEvents = true;
                FEnabled = true;
                ProcessFiles();
            }
        }

        private void DisableMonitor()
        {
            if (FEnabled)
            {
                FWatcher.EnableRaisingEvents = false;
                FEnabled = false;
            }
        }

        private void FWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            ProcessFiles();
        }

        private void ProcessFiles()
        {
            // Files that have gone are dropped from both lists, so a file created again later
            // under the same name is reported again. Example: processed {a, b}, current {b, c}: a
            // is forgotten and only c is reported.
            lock (FProcessedFiles)
            {
                List<string> lCurrentFiles = new List<string>(Directory.GetFiles(FPath, FSearchPattern));
                FDeleteQueue.RemoveAll(x => !lCurrentFiles.Contains(x));
                FProcessedFiles.RemoveAll(x => !lCurrentFiles.Contains(x));
                ProcessDeleteQueue();
                ProcessNewFiles(lCurrentFiles.Except(FProcessedFiles));
            }
        }

        private void ProcessNewFiles(IEnumerable<string> nNewFiles)
        {
            foreach (var item in nNewFiles)
            {
                SemaphoreEventArgs lE = new SemaphoreEventArgs(item);
                OnSemaphoreCreated(lE);
                // When the delete fails, the file is marked processed so it is not reported again,
                // and it is queued so a later scan retries the delete.
                if (lE.Delete)
                {
                    try
                    {
                        File.Delete(item);
                    }
                    catch
                    {
                        FProcessedFiles.Add(item);
                        FDeleteQueue.Add(item);
                    }
                }
                else
                {
                    FProcessedFiles.Add(item);
                }
            }
        }
        
        private void OnSemaphoreCreated(SemaphoreEventArgs e)
        {
            // Copying the delegate before the null check keeps the check and the call on the same
            // handler list.
            SemaphoreEventHandler lEvent = SemaphoreCreated;
            if (lEvent != null)
            {
                lEvent(this, e);
            }
        }

        private void ProcessDeleteQueue()
        {
            // Walking backwards keeps RemoveAt from shifting entries that have not been visited
            // yet.
            for (int i = FDeleteQueue.Count - 1; i >= 0; i--)
            {
                string lF = FDeleteQueue[i];
                if (File.Exists(lF))
                {
                    // A failed delete leaves the entry queued for the next scan.
                    try
                    {
                        File.Delete(lF);
                        FDeleteQueue.RemoveAt(i);
                    }
                    catch 
                    {
                    }
                }
                else
                {
                    FDeleteQueue.RemoveAt(i);
                }
            }
        }
        
    }
}

/*
 * Fetches the list of update files from the web service, keeps the ones that have not expired,
 * checks which of them are already on disk with a matching hash or size, downloads the rest and
 * removes older installers. StartUpdatesAsync runs the chain StartQueryingFiles, PopulateFileInfo
 * and StartDownload on a background task. Each finished download calls DownloadComplete, which
 * sets Completed once no flagged file without an error remains. Every status change raises
 * ProgressChangedEvent on the thread that made it. Dispose calls SuspendUpdates, which cancels and
 * unhooks the flagged downloads unless the update has already completed.
 */
using Common;
using Common.Enumerations;
using Common.Helpers;
using Common.Web;
using C1Logger;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessModels
{
    public class UpdateManager : IDisposable
    {
        public event EventHandler ProgressChangedEvent;

        public event EventHandler UpdateDataDownloadCompleted;

        /// <summary>
        /// Starts as an empty list, so ActiveDownloadFiles and SuspendUpdates do nothing before a
        /// query has filled it.
        /// </summary>
        private IEnumerable<WebFile> _webFiles = new List<WebFile>();

        private EWebUpdateStatus updateStatus = EWebUpdateStatus.NotStarted;
        private Common.Web.UpdateData updateData;
        private bool disposedValue;

        #region IDisposable Support


        /// <summary>
        /// disposedValue makes a second call a no-op; downloads are cancelled only on the disposing
        /// path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    SuspendUpdates();
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion


        public IEnumerable<WebFile> WebFiles => _webFiles;

        public UpdateData UpdateData => updateData;

        /// <summary>
        /// Re-evaluated on every access, so it always reflects the current DownloadFile flags.
        /// </summary>
        public IEnumerable<WebFile> ActiveDownloadFiles => _webFiles.Where(x => x.DownloadFile);


        public EWebUpdateStatus UpdateStatus
        {
            get
            {
                return updateStatus;
            }

            // Raises ProgressChangedEvent on every assignment, even when the value is unchanged.
            // It is often set from the background task, so handlers run on that thread.
            private set
            {
                updateStatus = value;

                ProgressChangedEvent?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Sets Idle synchronously and returns at once; callers learn the outcome only through the
        /// events. Any exception from the query or the download setup is logged and turns the
        /// status into NoFilesFound.
        /// </summary>
        public void StartUpdatesAsync()
        {
            UpdateStatus = EWebUpdateStatus.Idle;

            Task.Run(() =>
            {
                try
                {
                    StartQueryingFiles();
                }
                catch (Exception ex)
                {
                    Logger.Log.LogIt(ELogLevels.LERROR, "Update check failed");
                    Logger.Log.LogIt(ELogLevels.LERROR, ex.ToString());
                    UpdateStatus = EWebUpdateStatus.NoFilesFound;
                }
            });
        }
        /// <summary>
        /// When called before any query, _webFiles is empty and nothing happens. Removing the
        /// handler stops a cancelled file from later reporting through DownloadComplete.
        /// </summary>
        public void SuspendUpdates()
        {
            if (UpdateStatus != EWebUpdateStatus.Completed)
            {
                foreach (WebFile file in ActiveDownloadFiles)
                {
                    file.CancelDownload();
                    file.DownloadComplete -= DownloadComplete;
                }
            }
        }

        private void StartDownload()
        {
            UpdateStatus = EWebUpdateStatus.DownloadingUpdates;

            // Always force DownloadFile = true, or some of the features fail: i.e. if file was already downloaded to
            // software update location, when the file is installed it is moved to download location, so once it expires - it cannot be downloaded again, since
            // DownloadFile = false - so need to always force It to be true so that the file is validated.
            foreach (WebFile file in WebFiles)
            {
                file.DownloadFile = true;
            }

            // Verification can only clear flags, which is why every flag is set to true above
            // before this call.
            VerifyandFlagFilesForDownload();  // by inspecting downloaded files in Software Update location

            // Handlers are attached before DownloadAllActiveFiles starts, so no completion can be
            // missed.
            foreach (WebFile file in WebFiles)
            {
                if (file.DownloadFile)
                    file.DownloadComplete += DownloadComplete;
            }

            // With nothing flagged, DownloadComplete would never run, so Completed has to be set
            // here.
            if (!ActiveDownloadFiles.Any())
            {
                UpdateStatus = EWebUpdateStatus.Completed;
            }
            else
            {
                DownloadAllActiveFiles();
            }

            // Runs after the downloads above have ended, so it sees the installers just fetched.
            CleanupSoftwareUpdateFolder();
        }
        /// <summary>
        /// Fills LocalDirectoryName for every file and clears DownloadFile for each valid local
        /// copy. When an MD5 is given, a matching hash marks the file done and a mismatch deletes
        /// it, leaving it flagged. Without an MD5, only an exact size match counts; for example, a
        /// local length of 1000 against a FileSize of 1000 is skipped. A missing file stays
        /// flagged.
        /// </summary>
        private void VerifyandFlagFilesForDownload()
        {
            foreach (var webFile in WebFiles)
            {
                webFile.LocalDirectoryName = AdminUtils.GetLocalDirectoryName(webFile.FileType, webFile.ProductFamily, webFile.FileName);

                string filePath = Path.Combine(webFile.LocalDirectoryName, webFile.FileName);
                if (File.Exists(filePath))
                {
                    var localFileInfo = new FileInfo(filePath);

                    if (!string.IsNullOrWhiteSpace(webFile.FileData.MD5))
                    {
                        if (!Common.Web.FileHashUtils.ValidateFileHash(filePath, webFile.FileData.MD5))
                        {
                            if (File.Exists(filePath))
                            { 
                                try
                                {
                                    // Only UnauthorizedAccessException is caught here, and the
                                    // file then stays flagged for download. Other exceptions
                                    // propagate up to the catch in StartUpdatesAsync.
                                    File.Delete(filePath);
                                }
                                catch (UnauthorizedAccessException ex)
                                {
                                    Logger.Log.LogIt(ELogLevels.LERROR, $"Error removing faulty file {filePath}");
                                    Logger.Log.LogIt(ELogLevels.LERROR, ex.ToString());
                                }
                            }
                        }
                        else
                        {
                            webFile.DownloadFile = false;
                            webFile.DownloadedPercentage = 100;
                        }
                    }
                    else if (localFileInfo.Length == webFile.FileData.FileSize)
                    {
                        webFile.DownloadFile = false;
                        webFile.DownloadedPercentage = 100;
                    }
                }
            }
        }
        /// <summary>
        /// Unsubscribing first means each file reports at most once, even if it raises the event
        /// again.
        /// </summary>
        private void DownloadComplete(WebFile sender)
        {
            sender.DownloadComplete -= DownloadComplete;

            // update failed - error message not empty.
            if(!string.IsNullOrWhiteSpace(sender.DowlnoadErrorString))
            {
                Logger.Log.LogIt(ELogLevels.LERROR, $"Update failed for file {sender.FileName}");
                Logger.Log.LogIt(ELogLevels.LERROR, $"Update failure reason = {sender.DowlnoadErrorString}");
            }

            // Checks every file rather than the sender, so Completed is set only when the last
            // flagged file has finished; a refused file (one with an error) has finished too.
            if (!WebFiles.Any(file => file.DownloadFile && string.IsNullOrWhiteSpace(file.DowlnoadErrorString)))
            {
                UpdateStatus = EWebUpdateStatus.Completed;
                Logger.Log.LogIt(ELogLevels.LINFO, "All updates downloaded" + sender.DownloadFile);
            }
        }

        /// <summary>
        /// When the network check fails, or the service returns no data or no Files, _webFiles
        /// keeps its earlier value. On a first run that value is empty, so the status becomes
        /// NoFilesFound. UpdateDataDownloadCompleted fires once the file list is known, before any
        /// download starts.
        /// </summary>
        private void StartQueryingFiles()
        {
            UpdateStatus = EWebUpdateStatus.FileInformationQuery;

            PopulateFileInfo();

            if (!_webFiles.Any())
            {
                UpdateStatus = EWebUpdateStatus.NoFilesFound;
                return;
            }

            UpdateDataDownloadCompleted?.Invoke(this, new EventArgs());

            StartDownload();
        }
        private static void CleanupSoftwareUpdateFolder()
        {
            //
            // Clean up Software Update Folder from other versions of the setup file
            //
            string softwarePath = AdminUtils.GetDefaultSoftwarePath();

            // Get the directory first
            if (!Directory.Exists(softwarePath))
            {
                // A newly created folder holds nothing to clean.
                Directory.CreateDirectory(softwarePath);
                return;
            }

            // There is already a directory with downloaded files - need to clean up
            IEnumerable<string> files = Directory.EnumerateFiles(softwarePath);

            List<Tuple<string, Version>> setupFileNameVersions = new List<Tuple<string, Version>>();
            foreach (string setupFileName in files)
            {
                if (Path.GetExtension(setupFileName).Equals(ExConstants.INSTALLERSETUPEXT, StringComparison.InvariantCultureIgnoreCase))
                {
                    string onlyWithoutExt = Path.GetFileNameWithoutExtension(setupFileName);

                    // take only the last part of it, since the name of the file looks like this: AuroraInstaller_V1.2.3.7.exe"
                    int startIndex = onlyWithoutExt.IndexOf("_V", StringComparison.InvariantCultureIgnoreCase);
                    // A "_V" at index 0 is ignored. The version is the text after the first "_V"
                    // in the name.
                    if (startIndex > 0)
                    {
                        string version = onlyWithoutExt.Substring(startIndex + 2);
                        try
                        {
                            var setupVersion = new Version(version);
                            setupFileNameVersions.Add(new Tuple<string, Version>(setupFileName, setupVersion));
                        }
                        catch (Exception ex)
                        {
                            // Names that fail to parse are never candidates, so as .exe files they
                            // are deleted below.
                            Logger.Log.LogIt(ELogLevels.LCRITICAL, "Invalid setup file version: " + ex.Message);
                        }
                    }
                }
            }

            // Null when no installer name parsed, and then every .exe is deleted.
            Tuple<string, Version> fileToLeave =
                setupFileNameVersions.OrderByDescending(x => x.Item2).FirstOrDefault();

            var directory = new DirectoryInfo(softwarePath);
            // The catch covers the whole loop, so the first delete that fails stops the remaining
            // deletions.
            try
            {
                foreach (FileInfo file in directory.GetFiles("*.exe"))
                {
                    // GetFullPath normalises the enumerated path so it can be compared with
                    // FileInfo.FullName, ignoring case.
                    if (fileToLeave != null && file.FullName.Equals(Path.GetFullPath(fileToLeave.Item1), StringComparison.InvariantCultureIgnoreCase))
                    {
                        // still use this setup file for update
                    }
                    else
                    {
                        file.Delete();
                    }
                }
            }
            catch
            {
                // Eat all the exceptions for deleting the files
            }
        }
        /// <summary>
        /// Returns without touching updateData or _webFiles when the network looks unavailable.
        /// </summary>
        internal void PopulateFileInfo()
        {
            if (!AdminUtils.IsNetworkLikelyAvailable())
            {
                return;
            }

            updateData = FileAccessHelper.GetFileList(ExConstants.WEBSITEURL, ExConstants.WEBSITELOGIN, ExConstants.WEBSITEPASSWORD, string.Empty, ExConstants.WEBSITEPRODUCTFAMILY, ExConstants.UPDATE_FILE_NAME);

            if (updateData != null && updateData.Files != null)
            {
                // Keeps files expiring today or later, sorted by DisplayOrder and then newest
                // release first. This is a deferred LINQ query, so it runs again on each
                // enumeration and rechecks DateTime.Today each time.
                _webFiles = updateData.Files.File.Where(r => r.ExpirationDateAsDateTime >= DateTime.Today).OrderBy(r => r.DisplayOrder).ThenByDescending(r => r.ReleaseDateAsDateTime);
            }
        }
        /// <summary>
        /// Passes the lazy ActiveDownloadFiles, which holds only the files still flagged after
        /// verification.
        /// </summary>
        internal void DownloadAllActiveFiles()
        {
            FileAccessHelper.CopyFiles(ExConstants.WEBSITEURL, ExConstants.WEBSITELOGIN, ExConstants.WEBSITEPASSWORD,
                ActiveDownloadFiles, string.Empty);
        }
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Common.Web
{
    /// <summary>
    /// One file of the update list (a File element with a FileData child) and the state of its
    /// download. A finished download is checked against the list's MD5 and size before it is
    /// moved from its temporary file to the local folder; DownloadComplete is raised either way,
    /// with DowlnoadErrorString telling why a download failed.
    /// </summary>
    [XmlRoot(ElementName = "File")]
    public class WebFile
    {
        public delegate void DownloadCompleteEventHandler(WebFile sender);

        public event DownloadCompleteEventHandler DownloadComplete;

        [XmlAttribute(AttributeName = "FileName")]
        public string FileName { get; set; }
        [XmlAttribute(AttributeName = "FileType")]
        public string FileType { get; set; }
        [XmlAttribute(AttributeName = "ProductFamily")]
        public string ProductFamily { get; set; }
        [XmlAttribute(AttributeName = "DisplayOrder")]
        public int DisplayOrder { get; set; }
        [XmlAttribute(AttributeName = "RequiredUpdateCheck")]
        public bool RequiredUpdateCheck { get; set; }
        [XmlElement(ElementName = "FileData")]
        public FileData FileData { get; set; }

        /// <summary>
        /// The release date of FileData; DateTime.MinValue when it is missing or unreadable.
        /// </summary>
        public DateTime ReleaseDateAsDateTime => ParseDate(FileData?.ReleaseDate, DateTime.MinValue);

        /// <summary>
        /// The expiration date of FileData; a file without one never expires (DateTime.MaxValue).
        /// </summary>
        public DateTime ExpirationDateAsDateTime => ParseDate(FileData?.ExpirationDate, DateTime.MaxValue);

        [XmlIgnore]
        public bool DownloadFile { get; set; }
        [XmlIgnore]
        public int DownloadedPercentage { get; set; }
        [XmlIgnore]
        public string LocalDirectoryName { get; set; }
        [XmlIgnore]
        public string LocalFileName { get; set; }
        [XmlIgnore]
        public string TempFileName { get; set; }
        [XmlIgnore]
        public string DowlnoadErrorString { get; set; }
        [XmlIgnore]
        public Ftp DownloadFtpClient { get; set; }

        /// <summary>
        /// Stops a download under way; its completion then reports the failure.
        /// </summary>
        public void CancelDownload()
        {
            DownloadFtpClient?.Dispose();
        }

        public void Ftp_TransferProgressChanged(object sender, FtpTransferProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage >= 0)
            {
                DownloadedPercentage = (int)e.ProgressPercentage;
            }
        }

        public void OperationCompletedEvent(object sender, EventArgs e)
        {
            DownloadedPercentage = 100;
        }

        /// <summary>
        /// Runs after the download task: checks and places the file, then raises DownloadComplete.
        /// </summary>
        public void OnOperationCompleted(Task operation)
        {
            if (DownloadFtpClient != null)
            {
                DownloadFtpClient.TransferProgressChanged -= Ftp_TransferProgressChanged;
                DownloadFtpClient.TransferCompletedEvent -= OperationCompletedEvent;
                DownloadFtpClient.Dispose();
            }

            if (operation.IsFaulted || operation.IsCanceled)
            {
                DowlnoadErrorString = operation.Exception != null ? operation.Exception.GetBaseException().Message : "Download cancelled";
            }
            else
            {
                DowlnoadErrorString = PlaceDownloadedFile();
            }

            if (string.IsNullOrEmpty(DowlnoadErrorString))
            {
                DownloadFile = false;
                DownloadedPercentage = 100;
            }
            else if (File.Exists(TempFileName))
            {
                File.Delete(TempFileName);
            }

            DownloadComplete?.Invoke(this);
        }

        /// <summary>
        /// Checks the temporary file against the MD5 and the size of the list (each when given) and
        /// moves it to LocalFileName; returns why it failed, or an empty string.
        /// </summary>
        private string PlaceDownloadedFile()
        {
            if (FileData != null && !string.IsNullOrWhiteSpace(FileData.MD5) && !FileHashUtils.ValidateFileHash(TempFileName, FileData.MD5))
            {
                return "MD5 of " + FileName + " does not match";
            }
            if (FileData != null && FileData.FileSize > 0 && new FileInfo(TempFileName).Length != FileData.FileSize)
            {
                return "Size of " + FileName + " does not match";
            }
            try
            {
                FileAccessHelper.ValidateOutputFile(LocalDirectoryName);
                File.Move(TempFileName, LocalFileName, true);
            }
            catch (IOException ex)
            {
                return ex.Message;
            }
            catch (UnauthorizedAccessException ex)
            {
                return ex.Message;
            }
            return string.Empty;
        }

        private static DateTime ParseDate(string text, DateTime missing)
        {
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : missing;
        }
    }
}

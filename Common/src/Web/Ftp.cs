using System;
using System.IO;
using System.Threading.Tasks;
using FluentFTP;

namespace Common.Web
{
    /// <summary>
    /// Progress of a file transfer.
    /// </summary>
    public class FtpTransferProgressChangedEventArgs : EventArgs
    {
        public FtpTransferProgressChangedEventArgs(long bytesTransferred, double progressPercentage)
        {
            BytesTransferred = bytesTransferred;
            ProgressPercentage = progressPercentage;
        }

        public long BytesTransferred { get; private set; }

        /// <summary>
        /// 0 to 100; negative while the size is not known.
        /// </summary>
        public double ProgressPercentage { get; private set; }
    }

    /// <summary>
    /// The FTP client of the web update, handing on to FluentFTP. Connect takes a host name or an
    /// ftp:// address (its host and port are used); GetFile takes a remote path or an ftp://
    /// address (its path is used).
    /// </summary>
    public class Ftp : IDisposable
    {
        private string _Host;
        private int _Port;
        private FtpClient _Client;

        public event EventHandler<FtpTransferProgressChangedEventArgs> TransferProgressChanged;

        /// <summary>
        /// Raised when a GetFile or GetFileAsync has fetched the whole file.
        /// </summary>
        public event EventHandler TransferCompletedEvent;

        public void Connect(string hostOrAddress)
        {
            if (Uri.TryCreate(hostOrAddress, UriKind.Absolute, out Uri uri) && uri.Scheme == Uri.UriSchemeFtp)
            {
                _Host = uri.Host;
                _Port = uri.Port;
            }
            else
            {
                _Host = hostOrAddress;
                _Port = 21;
            }
        }

        /// <summary>
        /// Logs in to the host given to Connect; this opens the connection.
        /// </summary>
        public void Login(string user, string password)
        {
            _Client?.Dispose();
            _Client = new FtpClient(_Host, user, password, _Port);
            _Client.Connect();
        }

        /// <summary>
        /// Downloads the remote file to the local file, overwriting it.
        /// </summary>
        public void GetFile(string remoteFile, string localFile)
        {
            string remotePath = Uri.TryCreate(remoteFile, UriKind.Absolute, out Uri uri) && uri.Scheme == Uri.UriSchemeFtp
                ? Uri.UnescapeDataString(uri.AbsolutePath)
                : remoteFile;

            FtpStatus status = _Client.DownloadFile(localFile, remotePath, FtpLocalExists.Overwrite, FtpVerify.None,
                progress => TransferProgressChanged?.Invoke(this, new FtpTransferProgressChangedEventArgs(progress.TransferredBytes, progress.Progress)));
            if (status != FtpStatus.Success)
            {
                throw new IOException("Download of " + remotePath + " failed");
            }
            TransferCompletedEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// GetFile on a pool thread; Dispose stops a transfer under way, and the task then fails.
        /// </summary>
        public Task GetFileAsync(string remoteFile, string localFile)
        {
            return Task.Run(() => GetFile(remoteFile, localFile));
        }

        public void Dispose()
        {
            _Client?.Dispose();
        }
    }
}

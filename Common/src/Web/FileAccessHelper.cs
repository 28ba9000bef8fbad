/*
 * Fetches files from an FTP server. Update data arrives either as text over FTP or from a local
 * file, and is deserialized into UpdateData; other files are downloaded asynchronously to
 * temporary files, and the WebFile object reports their progress and completion. CreateWebAddress
 * builds every remote address: it adds FTPURL when the url lacks it, then appends an optional
 * folder and the file name. The text path runs GetFileList, then TransferTextFile, then a
 * temporary file that is read back and deleted; the batch path runs CopyFiles, then CopyFile for
 * each file, and finally gathers each file's error string. Failures are logged through Logger.Log
 * and mostly become empty or default results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using C1Logger;

namespace Common.Web
{
    public class FileAccessHelper
    {
        /// <summary>
        /// CreateWebAddress puts this prefix in front of any url that does not already contain it.
        /// </summary>
        static string FTPURL
        {
            get { return Constants.FTP_URL_PREFIX; }
        }

        public static UpdateData GetFileList(string url, string loginName, string password, string product, string productFamily, string fileName)
        {
            return GetFileList(url, loginName, password, product, productFamily, fileName, false);
        }

        /// <summary>
        /// Downloads the named file with an empty fileType, so the address is the url, "/" and
        /// fileName, and deserializes it as UpdateData. A blank download, a null result or any
        /// error gives a new empty UpdateData, unless bNeedThrowException is true, in which case
        /// the error is logged here and rethrown.
        /// </summary>
        public static UpdateData GetFileList(string url, string loginName, string password, string product, string productFamily, string fileName, bool bNeedThrowException)
        {
            var responseObject = new UpdateData();
            try
            {
                string responsestr = TransferTextFile(url, loginName, password, string.Empty, fileName, bNeedThrowException);

                if (!string.IsNullOrWhiteSpace(responsestr))
                {
                    var stringreader = new StringReader(responsestr);

                    var xmlSerializer = new XmlSerializer(typeof(UpdateData));
                    var reader = new XmlTextReader(stringreader);
                    // With no resolver, the reader does not fetch external entities or DTDs named
                    // in the downloaded XML.
                    reader.XmlResolver = null;
                    var updateData = xmlSerializer.Deserialize(reader);

                    if (updateData != null)
                    {
                        responseObject = (UpdateData)updateData;
                    }
                    reader.Close();
                    stringreader.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.LogIt(ELogLevels.Fatal, "Error " + ex.ToString());
                if (bNeedThrowException)
                {
                    throw ex;
                }
            }
            return responseObject;
        }

        /// <summary>
        /// Works like GetFileList but reads a local path. A missing file, blank text or a parse
        /// error returns an empty UpdateData, and failures inside the try are logged rather than
        /// thrown.
        /// </summary>
        public static UpdateData GetUpdateData(string fileName)
        {
            var responseObject = new UpdateData();
            if (File.Exists(fileName))
            {
                try
                {
                    string responsestr = File.ReadAllText(fileName);

                    if (!string.IsNullOrWhiteSpace(responsestr))
                    {
                        var stringreader = new StringReader(responsestr);

                        var xmlSerializer = new XmlSerializer(typeof(UpdateData));
                        var reader = new XmlTextReader(stringreader);
                        reader.XmlResolver = null;
                        var updateData = xmlSerializer.Deserialize(reader);

                        if (updateData != null)
                        {
                            responseObject = (UpdateData)updateData;
                        }
                        reader.Close();
                        stringreader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.LogIt(ELogLevels.Fatal, "Error " + ex.ToString());
                }
            }
            return responseObject;
        }

        /// <summary>
        /// Starts CopyFile for each WebFile and keeps its task keyed by that WebFile, then waits
        /// for all of them. It returns every file's DowlnoadErrorString joined with no separator,
        /// and an empty input gives an empty string.
        /// </summary>
        public static string CopyFiles(string url, string loginName, string password, IEnumerable<WebFile> fileInformation, string localDirectoryName)
        {
            var errorMessages = new List<string>();
            var copies = new Dictionary<WebFile, Task>();

            // MaxDegreeOfParallelism 1 runs the loop body for one file at a time, so only one
            // thread writes to the dictionary at once. The downloads can still overlap, because
            // CopyFile hands back its task once it reaches its await after connecting and logging
            // in.
            Parallel.ForEach(fileInformation, new ParallelOptions { MaxDegreeOfParallelism = 1 }, (currentFile) =>
            {
                copies[currentFile] = CopyFile(url, loginName, password, currentFile);
            });
            // CopyFile catches its own exceptions, so a failed download normally shows up in the
            // WebFile's error string rather than as an exception here.
            Task.WaitAll(copies.Values);
            foreach (var copied in copies.Keys)
            {
                errorMessages.Add(copied.DowlnoadErrorString);
            }

            var sb = new StringBuilder();
            foreach (var message in errorMessages)
            {
                sb.Append(message);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Downloads one file to a temporary path while the WebFile listens to the client's
        /// progress and completion events. The client and the file names are stored on the WebFile
        /// so its handlers can reach them.
        /// </summary>
        public async static Task CopyFile(string url, string login, string password, WebFile fileInformation)
        {
            string localDirectoryName = fileInformation.LocalDirectoryName;
            var realWebAddress = CreateWebAddress(url, fileInformation.FileType, fileInformation.FileName);

            Logger logger = Logger.Log;

            // Whole milliseconds elapsed since DateTime.MinValue give a number that grows every
            // millisecond; it becomes the prefix of the temporary name.
            double tickCount = Math.Floor((DateTime.Now - DateTime.MinValue).TotalMilliseconds);
            // Files are copied in parallel, so the name also holds the file's own name: two copies started
            // in the same millisecond would otherwise share one temporary file and one would fail.
            string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), tickCount.ToString() + "_" + fileInformation.FileName + ".c1temp");

            string localFile = System.IO.Path.Combine(localDirectoryName, fileInformation.FileName);
            logger.LogIt(ELogLevels.Debug, string.Format("[FTPTransfer] Received GET request for {0} ", realWebAddress.ToString()));

            Task operation = null;
            try
            {
                var realUri = new Uri(realWebAddress);
                fileInformation.DownloadFtpClient = new Ftp();

                fileInformation.DownloadFtpClient.Connect(realUri.AbsoluteUri);
                fileInformation.DownloadFtpClient.Login(login, password);
                fileInformation.TempFileName = tempFile;
                fileInformation.LocalFileName = localFile;

                fileInformation.DownloadFtpClient.TransferProgressChanged += fileInformation.Ftp_TransferProgressChanged;

                // Removes an earlier copy at the destination before the download starts.
                if (File.Exists(localFile))
                {
                    File.Delete(localFile);
                }
                fileInformation.DownloadFtpClient.TransferCompletedEvent += fileInformation.OperationCompletedEvent;
                operation = fileInformation.DownloadFtpClient.GetFileAsync(realUri.AbsoluteUri, fileInformation.TempFileName);
                // The continuation passes the finished download task to the WebFile whether it
                // succeeded or failed. Awaiting the continuation means this method completes only
                // after that handler has run.
                await operation.ContinueWith(fileInformation.OnOperationCompleted);
                if (operation.IsFaulted)
                {
                    // A faulted download is rethrown as its AggregateException only so it gets
                    // logged below; since operation is set, the handler is not called a second
                    // time.
                    throw operation.Exception;
                }
            }
            catch (Exception ex)
            {
                logger.LogIt(ELogLevels.Fatal, ex.ToString());
                if (operation == null)
                {
                    // Failed before the transfer began (connect or login): completes the download
                    // as failed, so the caller is told as for a failed transfer.
                    fileInformation.OnOperationCompleted(Task.FromException(ex));
                }
                logger.LogIt(ELogLevels.Fatal, string.Format("[FTPTransfer] Completed GET request for {0}", realWebAddress.ToString()));
            }

            logger.LogIt(ELogLevels.Debug, string.Format("[FTPTransfer] Completed GET request for {0}", realWebAddress.ToString()));
        }

        /// <summary>
        /// Never throws: any failure is logged and an empty string is returned.
        /// </summary>
        public static string TransferTextFile(string url, string login, string password, string fileType, string fileName)
        {
            return TransferTextFile(url, login, password, fileType, fileName, false);
        }

        /// <summary>
        /// Makes sure the directory exists and creates any missing parent folders as well; a blank
        /// name does nothing.
        /// </summary>
        public static void ValidateOutputFile(string directoryName)
        {
            if (string.IsNullOrWhiteSpace(directoryName))
            {
                return;
            }
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }
        }

        /// <summary>
        /// Returns raw bytes instead of text. It connects to the host part of the address and
        /// requests the path part. Connect and Login run outside the try, so their errors reach the
        /// caller; a failed download is logged and gives null.
        /// </summary>
        static byte[] TransferByteFile(string urlStr, string login, string password, string fileType, string fileName)
        {
            using (var webClient = new WebClient())
            {
                Logger logger = Logger.Log;

                var realWebAddress = CreateWebAddress(urlStr, fileType, fileName);

                using (var ftp = new Ftp())
                {
                    var realUri = new Uri(realWebAddress);
                    ftp.Connect(realUri.Host);
                    ftp.Login(login, password);
                    logger.LogIt(ELogLevels.Debug, string.Format("[FTPTransfer] Received GET request for {0} ", realWebAddress.ToString()));
                    try
                    {
                        var tempFile = Path.GetTempFileName();
                        ftp.GetFile(realUri.AbsolutePath, tempFile);
                        var returnInformation = File.ReadAllBytes(tempFile);
                        
                        File.Delete(tempFile);
                        // Returning here leaves both using blocks, so the "Completed" line below
                        // is logged only after a failed download.
                        return returnInformation;
                    }
                    catch (Exception ex)
                    {
                        logger.LogIt(ELogLevels.Fatal, ex.ToString());
                    }
                }

                logger.LogIt(ELogLevels.Debug, string.Format("[FTPTransfer] Completed GET request for {0}", realWebAddress.ToString()));
            }

            return null;
        }

        /// <summary>
        /// Example: url "host/dir" without FTPURL, fileType "xml" and fileName "a.txt" give FTPURL
        /// + "host/dir/xml/a.txt"; with url "host/dir/" the slash is not doubled. A blank fileType
        /// gives the prefixed url, "/" and fileName. The trailing-slash check looks at url itself,
        /// before the prefix is added.
        /// </summary>
        static string CreateWebAddress(string url, string fileType, string fileName)
        {
            var returnInformation = new StringBuilder(url.Contains(FTPURL) ? url : FTPURL + url);
            if (!string.IsNullOrWhiteSpace(fileType))
            {
                returnInformation.Append(url.EndsWith("/") ? fileType : "/" + fileType);
                returnInformation.Append("/" + fileName);
            }
            else
            {
                returnInformation.Append(url.EndsWith("/") ? fileName : "/" + fileName);
            }
            return returnInformation.ToString();
        }

        /// <summary>
        /// Downloads to a fresh temp file, reads it as text and deletes it. A failure returns an
        /// empty string, or, with bNeedThrowException, logs the completion line and rethrows. The
        /// using block disposes the client on every path.
        /// </summary>
        static string TransferTextFile(string urlStr, string login, string password, string fileType, string fileName, bool bNeedThrowException)
        {
            string returnInformation = string.Empty;
            using (var ftp = new Ftp())
            {
                Logger logger = Logger.Log;
                var realWebAddress = CreateWebAddress(urlStr, fileType, fileName);

                try
                {
                    var realUri = new Uri(realWebAddress);
                    // The client connects with the url as given, while the transfer below uses the
                    // full built address.
                    ftp.Connect(urlStr);
                    ftp.Login(login, password);
                    logger.LogIt(ELogLevels.Debug, string.Format("[FTPTransfer] Received GET request for {0} ", realWebAddress.ToString()));

                    var tempFile = Path.GetTempFileName();
                    ftp.GetFile(realUri.AbsoluteUri, tempFile);
                    returnInformation = File.ReadAllText(tempFile);
                    File.Delete(tempFile);
                }
                catch (Exception ex)
                {
                    logger.LogIt(ELogLevels.Fatal, ex.ToString());
                    if (bNeedThrowException)
                    {
                        logger.LogIt(ELogLevels.Debug, string.Format("[FTPTransfer] Completed GET request for {0}", realWebAddress.ToString()));
                        throw ex;
                    }
                }

                logger.LogIt(ELogLevels.Debug, string.Format("[FTPTransfer] Completed GET request for {0}", realWebAddress.ToString()));
            }

            return returnInformation;
        }
    }
}

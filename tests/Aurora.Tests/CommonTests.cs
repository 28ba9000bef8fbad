/*
 * Tests FileAccessHelper against a python3 pyftpdlib server started on a free loopback port. xUnit
 * builds one LoopbackFtpServer for the whole class through IClassFixture and passes it to each
 * test, so every test shares one server and one root folder and uses its own file names. Each test
 * writes its files into the root with Put, then calls GetFileList, CopyFile or CopyFiles with Url
 * and checks the parsed WebFile fields or the error text. CopyFile finishes on its own schedule,
 * so Download waits for DownloadComplete before anything is asserted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Xml.Serialization;
using Common.Web;
using Xunit;

namespace Aurora.Tests {
    /// <summary>
    /// A loopback FTP server (Debian's python3-pyftpdlib, installed by .ci/run) serving a temporary
    /// folder, read-only and anonymous.
    /// </summary>
    public sealed class LoopbackFtpServer : IDisposable {
        /// <summary>
        /// A new GUID per fixture keeps concurrent runs from sharing a folder; Dispose deletes it
        /// recursively.
        /// </summary>
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "aurora-ftp-" + Guid.NewGuid().ToString("N"));
        public string Url { get; }
        private readonly Process _Server;

        public LoopbackFtpServer() {
            Directory.CreateDirectory(Root);
            // Binding port 0 makes the operating system pick a free port, which is read back and
            // released so the FTP server can bind the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "ftp://127.0.0.1:" + port + "/";
            _Server = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {port} -d {Root}") {
                RedirectStandardError = true, RedirectStandardOutput = true, UseShellExecute = false
            });
            // Both pipes are redirected and read asynchronously so the child's output is drained;
            // the error handler just discards each line.
            _Server.ErrorDataReceived += (s, e) => { };
            _Server.BeginErrorReadLine();
            _Server.BeginOutputReadLine();
            // Polls every 100 ms until the server accepts a connection, and the using closes that
            // probe at once. The exception filter stops catching after 100 failures (about 10 s)
            // or once the process has exited, so the constructor throws instead of waiting
            // forever.
            for (int i = 0; ; i++) {
                try { using (new TcpClient("127.0.0.1", port)) break; } catch (SocketException) when (i < 100 && !_Server.HasExited) { Thread.Sleep(100); }
            }
        }

        /// <summary>
        /// Writes data under Root, creating any missing folders, and overwrites an existing file.
        /// For example, "list/cai-info.xml" becomes Root/list/cai-info.xml and is served at Url +
        /// "list/cai-info.xml".
        /// </summary>
        public string Put(string relativePath, byte[] data) {
            string path = Path.Combine(Root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
            return path;
        }

        public void Dispose() {
            // Kill, then wait up to 5 s for the exit; an InvalidOperationException is ignored so
            // that Root is still deleted.
            try { _Server.Kill(); _Server.WaitForExit(5000); } catch (InvalidOperationException) { }
            Directory.Delete(Root, true);
        }
    }

    public class CommonTests : IClassFixture<LoopbackFtpServer> {
        /// <summary>
        /// An update list with one product and one file; the assertions below compare against these
        /// literal attribute values.
        /// </summary>
        private const string UpdateList =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<root>\n" +
            "  <Products Description=\"Products\"><Product ID=\"7\" Name=\"CONVERGE Pro 2\" /></Products>\n" +
            "  <Files Description=\"Files\">\n" +
            "    <File FileName=\"Setup_V1.2.3.4.exe\" FileType=\"software\" ProductFamily=\"Converge Pro Console 2\" DisplayOrder=\"2\" RequiredUpdateCheck=\"true\">\n" +
            "      <FileData FileSize=\"1234\" MD5=\"0123456789ABCDEF0123456789ABCDEF\" ReleaseDate=\"2024-03-01\" ExpirationDate=\"2099-12-31\" />\n" +
            "    </File>\n" +
            "  </Files>\n" +
            "</root>\n";

        private readonly LoopbackFtpServer _Ftp;

        public CommonTests(LoopbackFtpServer ftp) {
            _Ftp = ftp;
        }

        [Fact]
        public void GetFileListReadsTheUpdateListFromTheFtpServer() {
            // The list sits in a subfolder, and GetFileList is given that folder's URL and the
            // file name as separate arguments.
            _Ftp.Put("list/cai-info.xml", System.Text.Encoding.UTF8.GetBytes(UpdateList));

            UpdateData data = FileAccessHelper.GetFileList(_Ftp.Url + "list/", "anonymous", "", string.Empty, "Converge Pro Console 2", "cai-info.xml", true);

            Assert.Equal("CONVERGE Pro 2", data.Products.Product[0].Name);
            WebFile file = Assert.Single(data.Files.File);
            Assert.Equal("Setup_V1.2.3.4.exe", file.FileName);
            Assert.Equal("software", file.FileType);
            Assert.Equal(2, file.DisplayOrder);
            Assert.True(file.RequiredUpdateCheck);
            Assert.Equal(1234, file.FileData.FileSize);
            Assert.Equal("0123456789ABCDEF0123456789ABCDEF", file.FileData.MD5);
            // The date strings of FileData are exposed as DateTime values through the AsDateTime
            // properties.
            Assert.Equal(new DateTime(2024, 3, 1), file.ReleaseDateAsDateTime);
            Assert.Equal(new DateTime(2099, 12, 31), file.ExpirationDateAsDateTime);
        }

        [Fact]
        public void GetUpdateDataReadsBackAListWrittenByTheXmlSerializer() {
            // Reading the literal and writing it back makes the file on disk exactly what
            // XmlSerializer emits for UpdateData, which is the shape GetUpdateData must accept.
            UpdateData written = (UpdateData)new XmlSerializer(typeof(UpdateData)).Deserialize(new StringReader(UpdateList));
            // A unique temp path; the finally block removes it even when an assertion fails.
            string path = Path.Combine(Path.GetTempPath(), "aurora-updateinfo-" + Guid.NewGuid().ToString("N") + ".xml");
            try {
                using (var stream = File.Create(path)) {
                    new XmlSerializer(typeof(UpdateData)).Serialize(stream, written);
                }

                UpdateData read = FileAccessHelper.GetUpdateData(path);

                WebFile file = Assert.Single(read.Files.File);
                Assert.Equal("Setup_V1.2.3.4.exe", file.FileName);
                Assert.True(file.RequiredUpdateCheck);
                Assert.Equal("0123456789ABCDEF0123456789ABCDEF", file.FileData.MD5);
            } finally {
                File.Delete(path);
            }
        }

        [Fact]
        public void CopyFileDownloadsAFileThatMatchesItsMd5AndSize() {
            byte[] content = System.Text.Encoding.ASCII.GetBytes("firmware image 1.2.3");
            _Ftp.Put("firmware/good.bin", content);
            // The list entry carries the real MD5 and length of the served bytes, so both checks
            // pass.
            WebFile file = NewWebFile("good.bin", Md5(content), content.Length);

            Download(file);

            // The error text is passed as the assertion message so that a failure shows it. On
            // success DownloadFile is cleared and the percentage reaches 100.
            Assert.True(string.IsNullOrEmpty(file.DowlnoadErrorString), file.DowlnoadErrorString);
            Assert.False(file.DownloadFile);
            Assert.Equal(100, file.DownloadedPercentage);
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(file.LocalDirectoryName, "good.bin")));
        }

        [Fact]
        public void CopyFileRejectsAFileWhoseMd5DoesNotMatch() {
            byte[] content = System.Text.Encoding.ASCII.GetBytes("tampered image");
            _Ftp.Put("firmware/bad.bin", content);
            // The MD5 is taken from other bytes while the size is correct, so only the hash check
            // can fail. Neither the target file nor the temp file may be left behind.
            WebFile file = NewWebFile("bad.bin", Md5(new byte[] { 1, 2, 3 }), content.Length);

            Download(file);

            Assert.Contains("MD5", file.DowlnoadErrorString);
            Assert.True(file.DownloadFile);
            Assert.False(File.Exists(Path.Combine(file.LocalDirectoryName, "bad.bin")));
            Assert.False(File.Exists(file.TempFileName));
        }

        [Fact]
        public void CopyFileRejectsAFileOfAnotherSizeWhenTheListGivesNoMd5() {
            byte[] content = System.Text.Encoding.ASCII.GetBytes("short");
            _Ftp.Put("firmware/short.bin", content);
            // A null MD5 leaves the size as the only check, and the listed size is one byte too
            // large (6 against 5).
            WebFile file = NewWebFile("short.bin", null, content.Length + 1);

            Download(file);

            Assert.Contains("Size", file.DowlnoadErrorString);
            Assert.True(file.DownloadFile);
            Assert.False(File.Exists(Path.Combine(file.LocalDirectoryName, "short.bin")));
        }

        [Fact]
        public void CopyFileReportsALoginTheServerRefusesAsAFailedDownload() {
            byte[] content = System.Text.Encoding.ASCII.GetBytes("firmware image 1.2.4");
            _Ftp.Put("firmware/refused.bin", content);
            WebFile file = NewWebFile("refused.bin", Md5(content), content.Length);

            // The server only accepts anonymous logins, so "nobody" is refused and the failure
            // must appear in the error string with DownloadFile still set.
            Download(file, "nobody");

            Assert.False(string.IsNullOrEmpty(file.DowlnoadErrorString));
            Assert.True(file.DownloadFile);
            Assert.False(File.Exists(Path.Combine(file.LocalDirectoryName, "refused.bin")));
        }

        [Fact]
        public void CopyFilesReturnsTheErrorOfAFailedCopy() {
            byte[] content = System.Text.Encoding.ASCII.GetBytes("batch image");
            _Ftp.Put("firmware/batch.bin", content);

            // No event wait is needed here, because CopyFiles returns the combined error text,
            // which names both the failed check and the file.
            string errors = FileAccessHelper.CopyFiles(_Ftp.Url, "anonymous", "", new[] { NewWebFile("batch.bin", Md5(new byte[] { 1 }), content.Length) }, string.Empty);

            Assert.Contains("MD5 of batch.bin", errors);
        }

        /// <summary>
        /// Each WebFile gets its own temp LocalDirectoryName, so files from different tests never
        /// meet. FileType is fixed to "firmware".
        /// </summary>
        private static WebFile NewWebFile(string name, string md5, int size) {
            return new WebFile {
                FileName = name,
                FileType = "firmware",
                DownloadFile = true,
                LocalDirectoryName = Path.Combine(Path.GetTempPath(), "aurora-dl-" + Guid.NewGuid().ToString("N")),
                FileData = new FileData { MD5 = md5, FileSize = size }
            };
        }

        /// <summary>
        /// Subscribes before calling CopyFile so that a completion raised during the call is not
        /// missed. The wait is capped at 30 s and asserted, so a hang fails the test.
        /// </summary>
        private void Download(WebFile file, string login = "anonymous") {
            using (var done = new ManualResetEventSlim()) {
                file.DownloadComplete += sender => done.Set();
                FileAccessHelper.CopyFile(_Ftp.Url, login, "", file);
                Assert.True(done.Wait(TimeSpan.FromSeconds(30)), "the download did not complete");
            }
        }

        /// <summary>
        /// Upper-case hex without separators (32 characters), the same form as the MD5 attribute in
        /// UpdateList.
        /// </summary>
        private static string Md5(byte[] data) {
            return Convert.ToHexString(MD5.HashData(data));
        }
    }
}

/*
 * A process-wide logger that hands lines from any thread to one writer thread, which appends them
 * to a text file. LogIt stamps each item with its sender and with the LogLevel in force at that
 * moment, then queues it under _LockObject and starts a worker if none is running. Starting a
 * worker first renames a log file whose first entry is a day or more old. The worker drains the
 * queue, keeps the file open only while items keep coming, and ends after 1.5 idle seconds. It
 * clears itself under the same lock so that any later LogIt starts a new worker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Threading;

namespace C1Logger {
    public sealed class Logger {

        private const string _LogFileName = "ApplicationLog";
        private const string _LogFileExtension = ".txt";
        /// <summary>
        /// Seconds the worker waits with an empty queue before it ends.
        /// </summary>
        private const double _QueueTimeout = 1.5;
        public delegate void LogBroadCast(string message);

        public event LogBroadCast LogBroadcastEvent;

        private Thread _Worker = null;
        private static volatile Logger _Logger = null;
        private static readonly object _LockObject = new object();
        private static readonly object _FileLockObject = new object();

        private Queue<LogItem> Queue { get; set; } = new Queue<LogItem>();

        public string FileName { get; set; } = _LogFileName;
        public string FolderPath { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        public ELogLevels LogLevel { get; set; } = ELogLevels.Error;

        private Logger() {
        }

        /// <summary>
        /// Makes an instance apart from the shared Log one, but the static locks are still shared
        /// with it.
        /// </summary>
        internal Logger(bool forTestOnly) {
        }

        /// <summary>
        /// Double-checked locking: the volatile field lets callers skip the lock once the instance
        /// exists, and the second check stops two callers that both saw null from each making one.
        /// </summary>
        public static Logger Log {
            get {
                if (Logger._Logger == null) {
                    lock (_LockObject) {
                        if (Logger._Logger == null)
                            Logger._Logger = new Logger();
                    }
                }
                return Logger._Logger;
            }
        }

        /// <summary>
        /// Same path the worker writes to and ArchiveFiles renames, for example MyDocuments plus
        /// ApplicationLog.txt with the defaults.
        /// </summary>
        public string CurrentLogFullFileName {
            get {
                return Path.Combine(FolderPath, FileName + _LogFileExtension);
            }
        }

        public void LogIt(ELogLevels level, string message, [CallerFilePath] string callingType = "", [CallerMemberName] string callingMethod = "") {

            string sender = string.Empty;

            try {
                // The compiler fills in the caller's source path and member name, so a call from
                // Main in Program.cs gives the sender Program.Main.
                sender = Path.GetFileNameWithoutExtension(callingType) + "." + callingMethod;
            } catch (Exception) {
                throw;
            }

            // LoggerLevel is copied here, so changing LogLevel later affects only items logged
            // after the change.
            LogItem item = new LogItem() { Level = level, LoggerLevel = LogLevel, Message = message, Sender = sender, TimeStamp = DateTime.Now };
            lock (_LockObject) {
                Queue.Enqueue(item);
                // Checked under the same lock that WorkerMethod holds when it clears _Worker, so a
                // queued item never waits without a worker.
                if (_Worker == null) {
                    StartWorker();
                }
            }
        }

        private void ArchiveFiles() {
            FileInfo fileInfo = new FileInfo(Path.Combine(FolderPath, FileName + _LogFileExtension));

            if (fileInfo != null && fileInfo.Exists) {
                // The file's first field is the timestamp of its oldest entry, because entries are
                // appended and each line starts with its timestamp.
                string fileContents = ReadFileContents();

                if (!string.IsNullOrEmpty(fileContents)) {
                    DateTime logFileWriteTime;
                    int commaIndex = fileContents.IndexOf(',', System.StringComparison.InvariantCulture);
                    // The timestamp was written with the invariant culture, so it parses back with
                    // the same culture.
                    if (commaIndex >= 0 && DateTime.TryParse(fileContents.Substring(0, commaIndex), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out logFileWriteTime)) {
                        // For example, a first entry 25 hours old gives Days 1, and the file is
                        // archived.
                        if ((DateTime.Now - logFileWriteTime).Days >= 1) {
                            int index = 1;
                            // Takes the first free suffix: if ApplicationLog_1 and
                            // ApplicationLog_2 exist, the file becomes ApplicationLog_3.
                            while (File.Exists(Path.Combine(FolderPath, string.Format("{0}_{1}{2}", FileName, index, _LogFileExtension)))) {
                                index++;
                            }

                            try {
                                // If the move fails, the old file stays in place and new entries
                                // are appended to it.
                                fileInfo.MoveTo(Path.Combine(FolderPath, string.Format("{0}_{1}{2}", FileName, index, _LogFileExtension)));
                            } catch (ArgumentException) {
                            } catch (SecurityException) {
                            } catch (UnauthorizedAccessException) {
                            } catch (PathTooLongException) {
                            } catch (NotSupportedException) {
                            } catch (IOException) {
                            }
                        }
                    }
                }
            }
        }

        private string ReadFileContents() {
            string contents = string.Empty;
            FileStream fileStream = null;

            try {
                fileStream = File.OpenRead(Path.Combine(FolderPath, FileName + _LogFileExtension));
                if (fileStream != null) {
                    // Only the first 50 bytes are read, which is enough to reach the first comma
                    // after the leading timestamp.
                    byte[] data = new byte[fileStream.Length < 50 ? fileStream.Length : 50];
                    fileStream.Read(data, 0, data.Length);
                    contents = Encoding.UTF8.GetString(data);
                }
            } catch (ArgumentException) {
            } catch (SecurityException) {
            } catch (UnauthorizedAccessException) {
            } catch (PathTooLongException) {
            } catch (NotSupportedException) {
            } catch (IOException) {
            } finally {
                if (fileStream != null) {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }

            // Returns empty when the file can't be opened or read, and ArchiveFiles then leaves
            // the file alone.
            return contents;
        }

        private void StartWorker() {
            // Runs while callers hold _LockObject, so enqueuing waits until archiving has
            // finished.
            lock (_FileLockObject) {
                ArchiveFiles();
            }
            ThreadStart threadStart = new ThreadStart(WorkerMethod);

            _Worker = new Thread(threadStart) {
                IsBackground = false,
                Name = "Logger Thread",
                Priority = ThreadPriority.Normal
            };
            _Worker.Start();
        }

        private void WorkerMethod() {
            if (!Directory.Exists(FolderPath)) {
                try {
                    Directory.CreateDirectory(FolderPath);
                } catch (IOException) {

                } catch (ArgumentException) {

                } catch (UnauthorizedAccessException) {

                } catch (NotSupportedException) {

                }
            }

            FileStream fs = null;
            DateTime lastWriteToQueueTime = DateTime.Now;

            // Runs while items remain or while the last write was at most 1.5 seconds ago. If the
            // last write was at t=0 and nothing arrives by t=1.6, the loop ends.
            while (Queue.Count > 0 || DateTime.Now.Subtract(lastWriteToQueueTime).TotalSeconds <= _QueueTimeout) {
                if (Queue.Count == 0) {
                    // Closes the file while the queue is idle so the handle isn't held between
                    // bursts. The next item reopens it.
                    if (fs != null) {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                    Thread.Sleep(10);
                } else {
                    LogItem item;

                    lock (_LockObject) {
                        // Dequeue needs the lock because LogIt enqueues from other threads.
                        item = Queue.Dequeue();
                    }

                    if (item != null) {
                        if (fs == null) {
                            try {
                                // FolderPath may have been changed to a new folder since this
                                // worker started, so the folder is made here too.
                                Directory.CreateDirectory(FolderPath);
                                // OpenWrite keeps existing content and starts at offset 0. Without
                                // the seek to the end, new lines would overwrite the oldest ones.
                                fs = File.OpenWrite(Path.Combine(FolderPath, FileName + _LogFileExtension));
                                fs.Seek(0, SeekOrigin.End);
                            } catch (IOException) {

                            } catch (ArgumentException) {

                            } catch (UnauthorizedAccessException) {

                            } catch (NotSupportedException) {

                            }
                        }
                        if (fs == null) {
                            //put the item back into the queue as it couldnt be written, hopefully the condition goes away and we can write again
                            lock (_LockObject) {
                                Queue.Enqueue(item);
                            }
                            Thread.Sleep(10);
                        }

                        WriteItemToFile(item, fs);
                        // The idle timer restarts after every dequeued item.
                        lastWriteToQueueTime = DateTime.Now;
                    }
                }
            }

            if (fs != null) {
                fs.Close();
                fs.Dispose();
            }

            // Clearing _Worker under the same lock as LogIt lets a caller that enqueues after this
            // point start a fresh worker; an item queued after the loop ended but before this
            // point (when LogIt still saw this worker) starts one here.
            lock (_LockObject) {
                _Worker = null;
                if (Queue.Count > 0) {
                    StartWorker();
                }
            }
        }

        private void WriteItemToFile(LogItem item, FileStream fs) {
            if (fs == null)
                return;

            // Lower flag values are more severe, so with LoggerLevel Error (1) only Exception (0)
            // and Error pass; with Warning (2) Warning passes too, and with Disabled (-1) nothing.
            if (item.Level <= item.LoggerLevel) {

                // Fields are timestamp, level name, sender and message, separated by commas.
                // ArchiveFiles depends on the timestamp ending at the first comma.
                string message = string.Format("{0}{1}", item, Environment.NewLine);

                // Handlers run on the worker thread, not on the thread that called LogIt.
                if (LogBroadcastEvent != null) {
                    LogBroadcastEvent(message);
                }

                // DebugCritical (8) passes the filter only when LoggerLevel is at least 8. It then
                // goes to subscribers and is left out of the file.
                if (item.Level == ELogLevels.DebugCritical) {
                    return;
                }

                byte[] data = Encoding.UTF8.GetBytes(message);
                fs.Write(data, 0, data.Length);
                // Flushing after each line puts every entry on disk even if the process stops
                // before the worker closes the file.
                fs.Flush();
            }
        }
    }
}

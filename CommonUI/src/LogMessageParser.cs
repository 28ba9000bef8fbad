namespace CommonUI
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    using C1Logger;

    /// <summary>
    /// Reads the log files the program writes (C1Logger): one entry per line as
    /// "time stamp,level,sender,message", the time stamp in the invariant culture. A line that does
    /// not start with a time stamp continues the message above it.
    /// </summary>
    public class LogMessageParser
    {
        public List<LogMessage> ParseFile(string path)
        {
            var messages = new List<LogMessage>();
            string system = Path.GetFileNameWithoutExtension(path);

            // The logger may still have the file open for writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    LogMessage message = ParseLine(line);
                    if (message != null)
                    {
                        message.System = system;
                        messages.Add(message);
                    }
                    else if (messages.Count > 0)
                    {
                        messages[messages.Count - 1].MessageText += Environment.NewLine + line;
                    }
                }
            }

            return messages;
        }

        /// <summary>
        /// Null when the line does not start with a time stamp and a level.
        /// </summary>
        public LogMessage ParseLine(string line)
        {
            string[] parts = line.Split(new[] { ',' }, 4);
            if (parts.Length < 4 ||
                !DateTime.TryParse(parts[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime timeStamp) ||
                !Enum.TryParse(parts[1], out ELogLevels level))
            {
                return null;
            }

            return new LogMessage
            {
                DateTime = timeStamp,
                LoggerLevel = level,
                Sender = parts[2],
                MessageText = parts[3],
            };
        }
    }
}

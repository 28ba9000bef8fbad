/*
 * Wraps one log level for the log-level list and formats itself as the level's enum member name,
 * so bound lists show it as text; five named levels are covered, and any other value gives an
 * empty string.
 */
using C1Logger;
namespace Aurora.ViewModels
{
    public class LogLevelHelper
    {
        ELogLevels logLevel;
        public LogLevelHelper(ELogLevels logLevel)
        {
            this.logLevel = logLevel;
        }

        public ELogLevels LogLevel => logLevel;

        public string LocalizedString => LoggingLevelToLocalizedString();

        /// <summary>
        /// Returns the enum identifier, not a resource string, so the text is the same in every UI
        /// language.
        /// </summary>
        string LoggingLevelToLocalizedString()
        {
            switch (LogLevel)
            {
                case ELogLevels.Error:
                    return ELogLevels.Error.ToString();

                case ELogLevels.Debug:
                    return ELogLevels.Debug.ToString();

                case ELogLevels.Info:
                    return ELogLevels.Info.ToString();

                case ELogLevels.Exception:
                    return ELogLevels.Exception.ToString();

                case ELogLevels.Disabled:
                    return ELogLevels.Disabled.ToString();

                default:
                    break;
            }

            return "";
        }

        public override string ToString()
        {
            return LocalizedString;
        }
    }
}

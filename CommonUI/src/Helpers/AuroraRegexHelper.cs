using CommonUI.Properties;

namespace CommonUI.Helpers
{
    public static class AuroraRegexHelper
    {
        /// <summary>
        /// Generic name REGEX error message.
        /// </summary>
        public static string GENERIC_NAME_REGEX_ERROR_MSG
        {
            // Looked up on every read, so the text follows the resource culture in effect at that
            // moment.
            get
            {
                return Resources.GenericNameREGEXErrorMsg;
            }
        }
    }
}

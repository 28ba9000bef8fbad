/*
 * Shared fixed values for the application: full display names and short model codes for each
 * device variant, names for peripherals, and default short names for expanders and their
 * endpoints. It also holds system capacity limits, file-dialog filters, file extensions, a
 * clipboard prefix and web addresses. Most values are const fields or get-only properties and
 * cannot change at runtime. The exception is KanabBaseFileName, a public static field that any
 * code can reassign.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace Common
{
	public static class Constants
	{
        /// <summary>
        /// DMS Model Names
        /// </summary>
        #region DMS Model Names
        public const string HUDDLE_NAME = "CONVERGE Huddle";
        /// <summary>
        /// Each full name is the shared family prefix followed by the matching *_MODEL_NAME code
        /// below; for example, TIMP_128D_NAME ends with "128D". A new variant needs both entries.
        /// Const values are copied into referencing assemblies at compile time, so those assemblies
        /// must be rebuilt after a change.
        /// </summary>
        public const string TIMP_128_NAME = "CONVERGE Pro 2 128";
        public const string TIMP_128D_NAME = "CONVERGE Pro 2 128D";
        public const string TIMP_128T_NAME = "CONVERGE Pro 2 128T";
        public const string TIMP_128TD_NAME = "CONVERGE Pro 2 128TD";
        public const string TIMP_128V_NAME = "CONVERGE Pro 2 128V";
        public const string TIMP_128VD_NAME = "CONVERGE Pro 2 128VD";
        public const string TIMP_120_NAME = "CONVERGE Pro 2 120";

        public const string TIMP_48T_NAME = "CONVERGE Pro 2 48T";
        public const string TIMP_48V_NAME = "CONVERGE Pro 2 48V";
        public const string TIMP_128SR_NAME = "CONVERGE Pro 2 128SR";
        public const string TIMP_128SRD_NAME = "CONVERGE Pro 2 128SRD";
        public const string TIMP_012_NAME = "CONVERGE Pro 2 012";
        public const string TIMP_128VT_NAME = "CONVERGE Pro 2 128VT";
        public const string TIMP_128VTD_NAME = "CONVERGE Pro 2 128VTD";
        public const string TIMP_48VT_NAME = "CONVERGE Pro 2 48VT";
        public const string TIMP_48VTD_NAME = "CONVERGE Pro 2 48VTD";

        /// <summary>
        /// Short codes are the suffix of the full names above. TIMP_012_MODEL_NAME keeps its
        /// leading zero, so it must stay a string and not become a number.
        /// </summary>
        public const string TIMP_128_MODEL_NAME = "128";
        public const string TIMP_128D_MODEL_NAME = "128D";
        public const string TIMP_128T_MODEL_NAME = "128T";
        public const string TIMP_128TD_MODEL_NAME = "128TD";
        public const string TIMP_128V_MODEL_NAME = "128V";
        public const string TIMP_128VD_MODEL_NAME = "128VD";
        public const string TIMP_120_MODEL_NAME = "120";

        public const string TIMP_48T_MODEL_NAME = "48T";
        public const string TIMP_48V_MODEL_NAME = "48V";
        public const string TIMP_128SR_MODEL_NAME = "128SR";
        public const string TIMP_128SRD_MODEL_NAME = "128SRD";
        public const string TIMP_012_MODEL_NAME = "012";
        public const string TIMP_128VT_MODEL_NAME = "128VT";
        public const string TIMP_128VTD_MODEL_NAME = "128VTD";
        public const string TIMP_48VT_MODEL_NAME = "48VT";
        public const string TIMP_48VTD_MODEL_NAME = "48VTD";

        /// <summary>
        /// Unlike the variant entries, these peripheral names do not follow the prefix-plus-code
        /// pattern and are used as they stand.
        /// </summary>
        public const string HUDDLE_MODEL_NAME = "Huddle";
        public const string BEAMFORMER2_MODEL_NAME = "Beamforming Mic Array 2";
        public const string DIALOG20_MODEL_NAME = "DIALOG 20";
        public const string CP2_GPIO_EXPANDER_MODEL_NAME = "CONVERGE Pro 2 GPIO Expander";
        public const string CP2_USB_EXPANDER_MODEL_NAME = "CONVERGE Pro 2 USB Expander";
        public const string CTBEAMFORMER_MODEL_NAME = "BMA CT";
        public const string BLUETOOTH_MODEL_NAME = "Bluetooth Expander";
        public const string CTHBEAMFORMER_MODEL_NAME = "BMA CTH";
        public const string BEAMFORMINGMIC360_MODEL_NAME = "BMA 360";
        #endregion

        /// <summary>
        /// Default name of each Device/Expander
        /// </summary>
        #region Expander names
        public const string BEAMFORMER2_DEFAULT_NAME = "BFMic2";
        /// <summary>
        /// Default names avoid spaces. For example, the model name "BMA CT" becomes "BMA_CT".
        /// </summary>
        public const string DIALOG20_DEFAULT_NAME = "DIALOG20";
        public const string CONNECT_GPIO_DEFAULT_NAME = "GPIO_Exp";
        public const string CONNECT_USB_DEFAULT_NAME = "USB_Exp";
        public const string BEAMFORMERCT_DEFAULT_NAME = "BMA_CT";
        public const string BLUETOOTH_DEFAULT_NAME = "BT";
        public const string BEAMFORMERCTH_DEFAULT_NAME = "BMA_CTH";
        public const string BEAMFORMINGMIC360_DEFAULT_NAME = "BMA_360";
        #endregion

        public static string ConsoleAILite
        {
            get
            {
                // The same product text is hard-coded again inside KanabFileFilter, so a rename
                // must update both.
                return "CONSOLE® AI Lite";
            }
        }
        /// <summary>
        /// DMS Constants
        /// </summary>
        #region DMS Constants

        public const uint MAX_DEVICES_PER_SYSTEM_TIMP = 12;
        /// <summary>
        /// These limits are uint. Comparing them with int counters needs an explicit cast.
        /// </summary>
        public const uint MAX_PLINK_ALLOCATE_ONE_DEVICE = 15;
        public const uint MAX_MICS_PER_SYSTEM_TIMP = 144;
        #endregion

        /// <summary>
        /// Various stings that are for weird commands, file prefixes
        /// and file types
        /// </summary>
        #region Strings, File Prefix, Extensions and other Aurora Specific Items
        public static string AuroraFileFilters
        {
            get
            {
                // Uses the "label|pattern" format of standard file dialog filters; the pattern
                // matches KanabFileExtension.
                return "Project Files (*.CVUE)|*.CVUE";
            }
        }

        public static string CP2FileFilters
        {
            get
            {
                // Pattern matches CP2FileExtension.
                return "Project Files (*.PCCP2X)|*.PCCP2X";
            }
        }

        public static string KanabFileFilter
        {
            get
            {
                // Same *.CVUE pattern as AuroraFileFilters, but with a different label.
                return "CONSOLE® AI Lite Project Files (*.CVUE)|*.CVUE";
            }
        }

        public static string ClipboardIdentifier
        {
            get
            {
                // The interpolated string has no placeholders, so the value is always this exact
                // prefix.
                return $"C1Aurora_";
            }
        }

        // file extensions
        public static string KanabFileExtension
        {
            get
            {
                // Includes the leading dot and upper case, matching the dialog filter patterns.
                return ".CVUE";
            }
        }

        public static string CP2FileExtension
        {
            get
            {
                return ".PCCP2X";
            }
        }

        // Folder paths
        public static string KanabBaseFileName = "Versa";
        #endregion

        /// <summary>
        /// Constant Lengths
        /// </summary>
        #region Constant lenghts
        public static int MAX_SOLUTION_NAME_LEN
        {
            get
            {
                // Returned as int, unlike the uint device limits above.
                return 32;
            }
        }
        #endregion          

        /// <summary>
        /// Device names
        /// </summary>
        #region Expander Device names
        public static string BluetoothRxDefaultName
        {
            get
            {
                // Rx and Tx defaults form a pair per expander; the USB pair below follows the same
                // pattern.
                return "BT Rx";
            }
        }

        public static string BluetoothTxDefaultName
        {
            get
            {
                return "BT Tx";
            }
        }

        public static string BmaCthMicDefaultName
        {
            get
            {
                return "BMA CTH Mic";
            }
        }

        public static string BmaCthSpeakerDefaultName
        {
            get
            {
                return "BMA CTH Speaker";
            }
        }

        public static string UsbRxDefaultName
        {
            get
            {
                return "USB Rx";
            }
        }

        public static string UsbTxDefaultName
        {
            get
            {
                return "USB Tx";
            }
        }

        public static string KBma2MicDefaultName
        {
            get
            {
                return "BMA2 Mic";
            }
        }
        #endregion

        /// <summary>
        /// Miscellaneous strings
        /// </summary>
        #region Miscellaneous Strings
        public static string WEB_HELP_URL
        {
            get
            {
                return "https://www.vendor.example/console-ai-lite-documents/";
            }
        }

        public static string LorneDexURL
        {
            get
            {
                return "https://www.vendor.example";
            }
        }

        public static string FTP_URL_PREFIX
        {
            get
            {
                return "ftp://";
            }
        }
        #endregion
    }
}

/*
 * Translates resource strings between the invariant culture and the current UI culture, and turns
 * routable type enum values into localized display names. Each culture's string resources are read
 * once into a cached list of key/value pairs, and these lists are never rebuilt, so a change of
 * CurrentUICulture after first use does not show up. The two lookup methods find an entry by its
 * text in one list and then look up the same key in the other list. The enum methods start from
 * the enum member's name and replace it with a resource string when the value has a case.
 */
namespace CommonUI.Helpers
{
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using BusinessModels;
    using Common.Enumerations;
    using Enumerations;

    public static class ResourceConverter
    {
        /// <summary>
        /// Cached string entries for the current UI culture; stays null until the
        /// CurrentCultureStringSet getter first runs.
        /// </summary>
        private static List<StringDictionaryEntry> currentCultureStringSet;

        /// <summary>
        /// Cached string entries for the invariant culture; stays null until the
        /// ResourceInvariantStringSet getter first runs.
        /// </summary>
        private static List<StringDictionaryEntry> resourceInvariantStringSet;

        /// <summary>
        /// Builds its list on first read from the invariant resource set, loading it if needed and
        /// falling back to parent cultures, and keeps only entries whose value is a string, so
        /// non-text resources never take part in lookups.
        /// </summary>
        internal static List<StringDictionaryEntry> ResourceInvariantStringSet
        {
            get
            {
                if (resourceInvariantStringSet == null)
                {
                    resourceInvariantStringSet = Properties.Resources.ResourceManager
                        .GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true)
                        .OfType<DictionaryEntry>().Where(x => x.Value is string)
                        .Select(x => new StringDictionaryEntry(x)).ToList();
                }

                return resourceInvariantStringSet;
            }
        }

        /// <summary>
        /// Built the same way as the invariant list but for the UI culture current at first read;
        /// with tryParents set, a culture without its own resources falls back to a parent
        /// culture's set.
        /// </summary>
        internal static List<StringDictionaryEntry> CurrentCultureStringSet
        {
            get
            {
                if (currentCultureStringSet == null)
                {
                    currentCultureStringSet = Properties.Resources.ResourceManager
                        .GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true)
                        .OfType<DictionaryEntry>().Where(x => x.Value is string)
                        .Select(x => new StringDictionaryEntry(x)).ToList();
                }

                return currentCultureStringSet;
            }
        }

        /// <summary>
        /// Reverse lookup: finds the first invariant entry whose text equals the input, then
        /// returns the current-culture text stored under that entry's key. For example, if the
        /// invariant text "Output" is stored under key K, the result is the current culture's text
        /// for K. When several keys share the same invariant text, the first in list order wins.
        /// Input that matches no entry comes back unchanged.
        /// </summary>
        internal static string GetCurrentCultureString(string invariantStringValue)
        {
            var invariantEntry =
                ResourceInvariantStringSet.Where(x => x.Value == invariantStringValue).FirstOrDefault();
            // FirstOrDefault on this struct list yields a default entry with a null Key when
            // nothing matches, so a null Key means "not found".
            if (invariantEntry.Key != null)
            {
                // A key missing from the current-culture list gives a default entry with a null
                // Value, and the ?? then returns the invariant text.
                return
                    CurrentCultureStringSet.Where(x => x.Key == invariantEntry.Key).FirstOrDefault().Value ??
                    invariantEntry.Value;
            }

            return invariantStringValue;
        }

        /// <summary>
        /// Mirror of GetCurrentCultureString: matches the input against current-culture texts and
        /// returns the invariant text for the same key. It falls back to the matched text when the
        /// key is absent from the invariant list, and returns the input unchanged when nothing
        /// matches.
        /// </summary>
        internal static string GetInvariantCultureString(string currentCultureStringValue)
        {
            var currentCultureEntry =
                CurrentCultureStringSet.Where(x => x.Value == currentCultureStringValue).FirstOrDefault();
            if (currentCultureEntry.Key != null)
            {
                return
                    ResourceInvariantStringSet.Where(x => x.Key == currentCultureEntry.Key).FirstOrDefault().Value ??
                    currentCultureEntry.Value;
            }

            return currentCultureStringValue;
        }

        /// <summary>
        /// The result starts as the enum member's name, so any value without a case below is shown
        /// as its identifier. MIC and Microphone share one resource string.
        /// </summary>
        public static string RoutableTypeToCurrentCultureString(ERoutableType routableType)
        {
            string stringRoutableType = routableType.ToString();
            switch (routableType)
            {
                case ERoutableType.MIC:
                case ERoutableType.Microphone:
                    stringRoutableType = Properties.Resources.Microphone;
                    break;
                case ERoutableType.BeamformingMIC:
                    stringRoutableType = Properties.Resources.BeamformingMicrophone;
                    break;
                case ERoutableType.Line:
                    stringRoutableType = Properties.Resources.LineInput;
                    break;
                case ERoutableType.MicLineIn:
                    stringRoutableType = Properties.Resources.MicLineOutput;
                    break;
                case ERoutableType.TelcoRx:
                    stringRoutableType = Properties.Resources.TelcoRx;
                    break;
                case ERoutableType.TelcoTx:
                    stringRoutableType = Properties.Resources.TelcoTx;
                    break;
                case ERoutableType.ProcBlk:
                    stringRoutableType = Properties.Resources.ProcessingBlock;
                    break;
                case ERoutableType.Fader:
                    stringRoutableType = Properties.Resources.Fader;
                    break;
                case ERoutableType.DanteIn:
                    stringRoutableType = Properties.Resources.DanteLineIn;
                    break;
                case ERoutableType.DanteOutput:
                    stringRoutableType = Properties.Resources.DanteOutput;
                    break;
                case ERoutableType.VoipRx:
                    stringRoutableType = Properties.Resources.VoipRx;
                    break;
                case ERoutableType.VoipTx:
                    stringRoutableType = Properties.Resources.VoipTx;
                    break;
                case ERoutableType.USBRx:
                    stringRoutableType = Properties.Resources.UsbRx;
                    break;
                case ERoutableType.USBTx:
                    stringRoutableType = Properties.Resources.UsbTx;
                    break;
                case ERoutableType.SpeakerRef:
                    stringRoutableType = Properties.Resources.Speaker;
                    break;
                case ERoutableType.MicLineIO:
                    stringRoutableType = Properties.Resources.MicLineInput;
                    break;
                case ERoutableType.GatingGroup:
                    stringRoutableType = Properties.Resources.GatingGroup;
                    break;
                case ERoutableType.Dialog20Microphone:
                    stringRoutableType = Properties.Resources.Dialog20Microphone;
                    break;
                case ERoutableType.SkypeRx:
                    stringRoutableType = Properties.Resources.SkypeRx;
                    break;
                case ERoutableType.SkypeTx:
                    stringRoutableType = Properties.Resources.SkypeTx;
                    break;
                case ERoutableType.HuddleDspMic:
                    stringRoutableType = Properties.Resources.HuddleMicrophone;
                    break;
                case ERoutableType.HuddleOutput:
                    stringRoutableType = Properties.Resources.HuddleOutput;
                    break;
                case ERoutableType.HuddleSpeakerOutput:
                    stringRoutableType = Properties.Resources.HuddleSpeakerOutput;
                    break;
                case ERoutableType.AuxRx:
                    stringRoutableType = Properties.Resources.HuddleAuxRx;
                    break;
                case ERoutableType.AuxTx:
                    stringRoutableType = Properties.Resources.HuddleAuxTx;
                    break;
                 case ERoutableType.HuddleLine:
                    stringRoutableType = Properties.Resources.HuddleLineInput;
                    break;
                case ERoutableType.BluetoothRx:
                    stringRoutableType = Properties.Resources.BluetoothRx;
                    break;
                case ERoutableType.BluetoothTx:
                    stringRoutableType = Properties.Resources.BluetoothTx;
                    break;
                case ERoutableType.HuddleXformer:
                    stringRoutableType = Properties.Resources.HuddleProcBlk;
                    break;
                case ERoutableType.BMACT:
                    stringRoutableType = Properties.Resources.BMACT;
                    break;
                case ERoutableType.BMACTH:
                    stringRoutableType = Properties.Resources.BMACTH;
                    break;
                case ERoutableType.BMA360:
                    stringRoutableType = Properties.Resources.BMA360;
                    break;
                case ERoutableType.BMACTSpeaker:
                    stringRoutableType = Properties.Resources.BMACTSpeaker;
                    break;
                 case ERoutableType.BMACTHSpeaker:
                    stringRoutableType = Properties.Resources.BMACTHSpeaker;
                    break;
                case ERoutableType.BMA360Speaker:
                    stringRoutableType = Properties.Resources.BMA360Speaker;
                    break;
                 case ERoutableType.MixerBlock:
                    stringRoutableType = Properties.Resources.MixerBlock;
                    break;
            }
            return stringRoutableType;
        }
        /// <summary>
        /// Same approach for the coarser concrete routable types: members without a case are
        /// returned as their enum name.
        /// </summary>
        public static string ConcreteRoutableToCurrentCultureString(EConcreteRoutableType routableType)
        {
            string stringRoutableType = routableType.ToString();
            switch (routableType)
            {
                case EConcreteRoutableType.Microphone:
                    stringRoutableType = Properties.Resources.Microphone;
                    break;
                case EConcreteRoutableType.Output:
                    stringRoutableType = Properties.Resources.Output;
                    break;
                case EConcreteRoutableType.ProcBlk:
                    stringRoutableType = Properties.Resources.ProcessingBlock;
                    break;
                case EConcreteRoutableType.Fader:
                    stringRoutableType = Properties.Resources.Fader;
                    break;
                case EConcreteRoutableType.Telco:
                    stringRoutableType = Properties.Resources.Telco;
                    break;
                case EConcreteRoutableType.Voip:
                    stringRoutableType = Properties.Resources.Voip;
                    break;
                case EConcreteRoutableType.USB:
                    stringRoutableType = Properties.Resources.Usb;
                    break;
                case EConcreteRoutableType.Dante:
                    stringRoutableType = Properties.Resources.Dante;
                    break;
                case EConcreteRoutableType.Skype:
                    stringRoutableType = Properties.Resources.Skype;
                    break;
                case EConcreteRoutableType.Bluetooth:
                    stringRoutableType = Properties.Resources.Bluetooth;
                    break;         
            }

            return stringRoutableType;
        }
    }

    /// <summary>
    /// String key/value pair used by the cached lists; its default value has both fields null,
    /// which the lookups treat as a miss.
    /// </summary>
    internal struct StringDictionaryEntry
    {
        public string Key;

        public string Value;

        public StringDictionaryEntry(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        /// <summary>
        /// A key or value that is not a string becomes null through the as casts; the cached lists
        /// keep only string values, so only Key can be null there.
        /// </summary>
        public StringDictionaryEntry(DictionaryEntry dictionaryEntry)
        {
            this.Key = dictionaryEntry.Key as string;
            this.Value = dictionaryEntry.Value as string;
        }
    }
}

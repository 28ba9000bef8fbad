/*
 * Wraps one ELanguage value for the language picker. Each instance maps its language to a fixed
 * CultureInfo and to a display name from the Resources strings, and formats itself as that name.
 * Equality and hashing go by the wrapped language alone, so two helpers built separately for the
 * same language compare equal. Every converter below is a switch or if chain, and any input it
 * does not match falls back to US English.
 */
using CommonUI.Properties;
using System.Globalization;
using ViewModelSupport;
using Common.Enumerations;

namespace Aurora.ViewModels
{
    // Helper class for dealing with cultures (and their UI)
    public class CultureHelper : ViewModelBase
    {
        /// <summary>
        /// Set once in the constructor; every property below is derived from it on each read rather
        /// than cached.
        /// </summary>
        ELanguage eLanguage;
        public CultureHelper(ELanguage eLanguage)
        {
            this.eLanguage = eLanguage;
        }

        public ELanguage ELanguage => eLanguage;

        public string LocalizedString => ELanguageToLocalizedString(eLanguage);

        /// <summary>
        /// Looked up again on each read; GetCultureInfo returns a cached read-only culture, so
        /// repeated reads are cheap.
        /// </summary>
        public CultureInfo CultureInfo => ELanguageToCutureInfo(eLanguage);

        /// <summary>
        /// Each language maps to one specific culture name, e.g. ELanguage.de gives de-LI and zhCN
        /// gives the neutral zh-Hans; enUS, and any unlisted value such as INVALID, gives en-US.
        /// </summary>
        static CultureInfo ELanguageToCutureInfo(ELanguage language)
        {
            switch (language)
            {
                case ELanguage.ja:
                    return CultureInfo.GetCultureInfo("ja-jp");
                case ELanguage.zhCN:
                    return CultureInfo.GetCultureInfo("zh-Hans");
                case ELanguage.fr:
                    return CultureInfo.GetCultureInfo("fr-FR");
                case ELanguage.de:
                    return CultureInfo.GetCultureInfo("de-LI");
                case ELanguage.ko:
                    return CultureInfo.GetCultureInfo("ko-KR");
                case ELanguage.ru:
                    return CultureInfo.GetCultureInfo("ru-RU");
                case ELanguage.es:
                    return CultureInfo.GetCultureInfo("es-ES");
                case ELanguage.ar:
                    return CultureInfo.GetCultureInfo("ar-AE");
                case ELanguage.enUS:
                default:
                    return CultureInfo.GetCultureInfo("en-US");
            }
        }

        /// <summary>
        /// Reverse of ELanguageToCutureInfo, matched on the culture's Name string; any name outside
        /// the listed cases returns enUS, so e.g. a de-DE culture maps to enUS, not de.
        /// </summary>
        static ELanguage CultureInfoToELanguage(CultureInfo cultureInfo)
        {
            switch (cultureInfo.Name)
            {
                case "ja-jp":
                    return ELanguage.ja;
                case "zh-Hans":
                    return ELanguage.zhCN;
                case "fr-FR":
                    return ELanguage.fr;
                case "de-LI":
                    return ELanguage.de;
                case "ko-KR":
                    return ELanguage.ko;
                case "ru-RU":
                    return ELanguage.ru;
                case "es-ES":
                    return ELanguage.es;
                case "ar-AE":
                    return ELanguage.ar;
                case "en-US":
                default:
                    return ELanguage.enUS;
            }
        }

        /// <summary>
        /// Returns the display name from the Resources strings, read in whatever resource culture
        /// is current at the call; unlisted values give the English name.
        /// </summary>
        string ELanguageToLocalizedString(ELanguage language)
        {
            switch (language)
            {
                case ELanguage.zhCN:
                    return Resources.ChineseLocalization;
                case ELanguage.ja:
                    return Resources.JapaneseLocalization;
                case ELanguage.fr:
                    return Resources.FrenchLocalization;
                case ELanguage.es:
                    return Resources.SpanishLocalization;
                case ELanguage.de:
                    return Resources.GermanLocalization;
                case ELanguage.ko:
                    return Resources.KoreanLocalization;
                case ELanguage.ru:
                    return Resources.RussianLocalization;
                case ELanguage.ar:
                    return Resources.ArabicLocalization;
                case ELanguage.enUS:
                default:
                    return Resources.EnglishLocalization;
            }
        }

        /// <summary>
        /// Reverse of ELanguageToLocalizedString, comparing against each resource string in turn;
        /// the first match wins, and a string that matches none, including null, gives enUS.
        /// </summary>
        ELanguage LocalizedStringToELanguage(string localizedString)
        {
            if (Resources.ChineseLocalization == localizedString)
            {
                return ELanguage.zhCN;
            }
            if (Resources.JapaneseLocalization == localizedString)
            {
                return ELanguage.ja;
            }
            if (Resources.FrenchLocalization == localizedString)
            {
                return ELanguage.fr;
            }
            if (Resources.SpanishLocalization == localizedString)
            {
                return ELanguage.es;
            }
            if (Resources.GermanLocalization == localizedString)
            {
                return ELanguage.de;
            }
            if (Resources.KoreanLocalization == localizedString)
            {
                return ELanguage.ko;
            }
            if (Resources.RussianLocalization == localizedString)
            {
                return ELanguage.ru;
            }
            if (Resources.ArabicLocalization == localizedString)
            {
                return ELanguage.ar;
            }

            return ELanguage.enUS;
        }

        /// <summary>
        /// Any other object type, or null, is unequal; only the language is compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CultureHelper ch && ch.ELanguage == eLanguage)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hashes the language so the hash agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return eLanguage.GetHashCode();
        }

        /// <summary>
        /// Lets lists and combo boxes that show the object as text display the localized language
        /// name.
        /// </summary>
        public override string ToString()
        {            
            return LocalizedString;
        }
    }
}

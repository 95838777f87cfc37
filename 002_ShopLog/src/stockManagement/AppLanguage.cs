using System.Collections.Generic;

namespace stockManagement
{
    // Runtime translator driven by Properties.Settings.Default.Language. Untranslated texts fall
    // back to English unchanged.
    internal static partial class AppLanguage
    {
        /// <summary>
        /// These names must match the language keys in Strings exactly, since lookups are
        /// case-sensitive.
        /// </summary>
        public static readonly string[] SupportedLanguages = { "English", "Tamil", "Hindi" };

        // Native-script label shown in the picker: each language is named in its own script.
        private static readonly Dictionary<string, string> NativeNames = new Dictionary<string, string>
        {
            { "English", "English" }, { "Tamil", "தமிழ்" }, { "Hindi", "हिन्दी" }
        };

        // English text -> (language -> translated text).
        private static readonly Dictionary<string, Dictionary<string, string>> Strings =
            new Dictionary<string, Dictionary<string, string>>();

        // The exact name stored in the Language setting is what drives T() at runtime,
        // so it stays English; this only changes how it is displayed in the picker.
        public static string NativeName(string language) =>
            NativeNames.TryGetValue(language, out string n) ? n : language;

        /// <summary>
        /// A null or empty setting counts as English, so an unset Language shows English text.
        /// </summary>
        public static string CurrentLanguage =>
            string.IsNullOrEmpty(Properties.Settings.Default.Language) ? "English" : Properties.Settings.Default.Language;

        public static bool IsEnglish => CurrentLanguage == "English";

        public static string T(string englishText)
        {
            // Null passes through as null, and English skips the lookup entirely.
            if (IsEnglish || englishText == null) return englishText;
            // A missing entry or a missing language for an entry both return the English text, so
            // a partly translated string still shows.
            return Strings.TryGetValue(englishText, out var byLang)
                && byLang.TryGetValue(CurrentLanguage, out var translated)
                    ? translated
                    : englishText;
        }
    }
}

/*
 * Stand-in for I2 Localization as the game ships it: an in-memory LocalizationManager whose
 * sources each hold languages (columns) and terms (rows of one text per language).
 */
using System;
using Il2CppSystem.Collections.Generic;

namespace Il2CppI2.Loc
{
    public enum eTermType
    {
        Text,
        Object,
    }

    public class LanguageData
    {
        public string Name;
    }

    public class TermData
    {
        public string Term;
        public eTermType TermType;
        public string[] Languages = Array.Empty<string>();

        /// <summary>
        /// The specialization argument is ignored in this stub, which keeps one text per language;
        /// I2 Localization can keep separate texts per specialization.
        /// </summary>
        public void SetTranslation(int idx, string translation, string specialization = null)
        {
            if (idx >= Languages.Length) Array.Resize(ref Languages, idx + 1);
            Languages[idx] = translation;
        }

        public string GetTranslation(int idx, string specialization = null, bool editMode = false) =>
            idx >= 0 && idx < Languages.Length ? Languages[idx] : null;
    }

    public class LanguageSourceData
    {
        public List<LanguageData> mLanguages = new();
        public List<TermData> mTerms = new();

        public int GetLanguageIndex(string language) => mLanguages.FindIndex(l => l.Name == language);

        public TermData GetTermData(string term) => mTerms.Find(t => t.Term == term);

        public bool ContainsTerm(string term) => GetTermData(term) != null;

        public TermData AddTerm(string term, eTermType termType, bool SaveSourceOnChange = true)
        {
            var data = GetTermData(term);
            if (data != null) return data;
            data = new TermData { Term = term, TermType = termType, Languages = new string[mLanguages.Count] };
            mTerms.Add(data);
            return data;
        }
    }

    public static class LocalizationManager
    {
        public static List<LanguageSourceData> Sources = new();

        public static string CurrentLanguage { get; set; }

        /// <summary>The languages of every source, each once, in source order.</summary>
        public static List<string> GetAllLanguages(bool SkipDisabled = true)
        {
            // SkipDisabled is ignored here, as these languages carry no enabled flag; I2
            // Localization leaves out disabled languages when it is true.
            var languages = new List<string>();
            foreach (var source in Sources)
                foreach (var language in source.mLanguages)
                    if (!languages.Contains(language.Name)) languages.Add(language.Name);
            return languages;
        }

        /// <summary>Every term, or those whose category (the part before the last '/') is <paramref name="Category"/>.</summary>
        public static List<string> GetTermsList(string Category = null)
        {
            var terms = new List<string>();
            foreach (var source in Sources)
                foreach (var data in source.mTerms)
                {
                    var slash = data.Term.LastIndexOf('/');
                    var category = slash < 0 ? "" : data.Term.Substring(0, slash);
                    if ((string.IsNullOrEmpty(Category) || category == Category) && !terms.Contains(data.Term)) terms.Add(data.Term);
                }
            return terms;
        }

        public static TermData GetTermData(string term)
        {
            foreach (var source in Sources)
            {
                var data = source.GetTermData(term);
                if (data != null) return data;
            }
            return null;
        }

        /// <summary>The term's text in the current (or the override) language, from the first source that has both.</summary>
        public static bool TryGetTranslation(string Term, out string Translation, bool FixForRTL = true, int maxLineLengthForRTL = 0,
            bool ignoreRTLnumbers = true, bool applyParameters = false, UnityEngine.Object localParametersRoot = null,
            string overrideLanguage = null, bool allowLocalizedParameters = true)
        {
            foreach (var source in Sources)
            {
                var data = source.GetTermData(Term);
                var index = source.GetLanguageIndex(overrideLanguage ?? CurrentLanguage);
                if (data == null || index < 0) continue;
                Translation = data.GetTranslation(index);
                return true;
            }
            Translation = null;
            return false;
        }
    }
}

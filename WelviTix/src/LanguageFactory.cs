/*
 * Returns the engine's languages, or null if the Language class or its GetAllLanguages method is
 * not found or the result is not an ICollection<ILanguage>.
 */
using System.Collections.Generic;

namespace WelviTix
{
    public static class LanguageFactory
    {
        public static ICollection<ILanguage> GetAllLanguages()
        {
            var languageClass = ImplementationAssembly.GetType("Language");

            if (languageClass == null)
                return null;

            var getAllLanguages = languageClass.GetMethod("GetAllLanguages");

            if (getAllLanguages == null)
                return null;

            return getAllLanguages.Invoke(null, null) as ICollection<ILanguage>;
        }
    }
}

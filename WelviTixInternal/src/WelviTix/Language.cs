using System.Collections.Generic;
using System.Data.Odbc;

namespace WelviTix
{
    internal partial class Language
    {
        /// <summary>
        /// Releases the native record when this wrapper owns it; a borrowed record stays with its
        /// owner.
        /// </summary>
        private unsafe void FreeOwnedRecord()
        {
            if (hasOwnership && language != null)
                NativeModel.Of<LanguageModel>(language).Free();
            language = null;
        }

        /// <summary>
        /// The languages stored in the database, in id order; each wrapper owns its record.
        /// </summary>
        public static unsafe ICollection<ILanguage> GetAllLanguages()
        {
            List<ILanguage> languages = new List<ILanguage>();
            using (OdbcCommand command = new OdbcCommand("SELECT Id, LocaleName FROM Languages ORDER BY Id", Persistent_.Database))
            using (OdbcDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    languages.Add(new Language((CLanguage*)new LanguageModel(reader.GetInt32(0), reader.GetString(1)).Block, true));
            }
            return languages;
        }
    }
}

using System;

namespace WelviTix
{
    public enum QuestionImportationType
    {
        /// <summary>
        /// Zero means no import, so a default-initialised value imports nothing. The numbers are
        /// explicit, so the obsolete ListField keeps slot 1 and later members keep their values.
        /// </summary>
        None = 0,

        /// <summary>"Import" the answers from a normal question</summary>
        [Obsolete]
        ListField = 1,

        /// <summary>Import</summary>
        ODBC = 2,

        /// <summary>"Import/Export" the answers from a panel field</summary>
        /// <remarks>
        /// Importation can be done at EnterQuestion
        /// Exportaiton can be done at ExitQuestion
        /// </remarks>
        Panel = 3,

        /// <summary>Export the answers to a geocoder</summary>
        /// <remarks>
        /// Exportation can be done at ExitQuestion
        /// </remarks>
        GeoCati = 4,

        /// <summary>"Import" an external question from the internet</summary>
        InternetParameter = 5,

        /// <summary>Import</summary>
        /// <remarks>
        /// Importation can be done at REI time (EnterShow, ValidateResponse, ...)
        /// </remarks>
        PlatformOne = 6,

        /// <summary>
        /// Import
        /// </summary>
        Fulcrum = 7,
    }
}

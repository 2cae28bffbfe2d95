using System;
using System.Data.Odbc;

namespace WelviTix
{
    /// <summary>
    /// The engine's process-wide settings and database connections, reached by name from
    /// the API's Persistent. Only ODBC connections can be opened here.
    /// </summary>
    internal static class Persistent_
    {
        internal enum LoadModeFlags_
        {
            LMF_Default
        }

        private static string resourcesPath;

        private static string resourcesUrl;

        private static string interviewsPath;

        /// <summary>
        /// The survey database, passed to the native load and save.
        /// </summary>
        internal static OdbcConnection Database;

        internal static OdbcConnection WebProdDatabase;

        public static string GetResourcesPath()
        {
            return resourcesPath;
        }

        public static void SetResourcesPath(string value)
        {
            resourcesPath = value;
        }

        internal static string GetResourcesPathString()
        {
            return resourcesPath;
        }

        public static string GetResourcesUrl()
        {
            return resourcesUrl;
        }

        public static void SetResourcesUrl(string value)
        {
            resourcesUrl = value;
        }

        public static string GetInterviewsPath()
        {
            return interviewsPath;
        }

        public static void SetInterviewsPath(string value)
        {
            interviewsPath = value;
        }

        public static void InitDatabaseConnection(string accessString, DatabaseTypes type)
        {
            EndDatabaseConnection();
            Database = Open(accessString, type);
        }

        public static void EndDatabaseConnection()
        {
            Database?.Dispose();
            Database = null;
        }

        public static void InitWebProdDatabaseConnection(string accessString)
        {
            EndWebProdDatabaseConnection();
            WebProdDatabase = Open(accessString, DatabaseTypes.ODBC);
        }

        public static void EndWebProdDatabaseConnection()
        {
            WebProdDatabase?.Dispose();
            WebProdDatabase = null;
        }

        /// <summary>
        /// DAO and ADO are Windows COM libraries, and PORTAL and NONE name no connection, so only
        /// ODBC is opened.
        /// </summary>
        private static OdbcConnection Open(string accessString, DatabaseTypes type)
        {
            if (type != DatabaseTypes.ODBC)
                throw new NotSupportedException("Database type " + type + " is not available: only ODBC connections can be opened.");

            OdbcConnection connection = new OdbcConnection(accessString);
            connection.Open();
            return connection;
        }
    }
}

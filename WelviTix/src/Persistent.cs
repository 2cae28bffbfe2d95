/*
 * Exposes engine-wide settings and database connection calls as static members. Each member is
 * forwarded by name to a static method on the engine class "Persistent_". Nothing is stored on
 * this side, so every property read or write is a reflection call with its own timing trace.
 */
namespace WelviTix
{
    public static class Persistent
    {
        public static string ResourcesPath
        {
            get
            {
                return ImplementationAssembly.InvokeStaticMethod<string>("Persistent_", "GetResourcesPath");
            }
            // Setters call the engine's matching Set method with the new value and discard its
            // return value, read as object.
            set
            {
                ImplementationAssembly.InvokeStaticMethod<object>("Persistent_", "SetResourcesPath", value);
            }
        }

        public static string ResourcesUrl
        {
            get
            {
                return ImplementationAssembly.InvokeStaticMethod<string>("Persistent_", "GetResourcesUrl");
            }
            set
            {
                ImplementationAssembly.InvokeStaticMethod<object>("Persistent_", "SetResourcesUrl", value);
            }
        }

        public static string InterviewsPath
        {
            get
            {
                return ImplementationAssembly.InvokeStaticMethod<string>("Persistent_", "GetInterviewsPath");
            }
            set
            {
                ImplementationAssembly.InvokeStaticMethod<object>("Persistent_", "SetInterviewsPath", value);
            }
        }

        /// <summary>
        /// The connection string and database kind go through unchanged; the matching End method
        /// takes no arguments.
        /// </summary>
        public static void InitDatabaseConnection(string accessString, DatabaseTypes type)
        {
            ImplementationAssembly.InvokeStaticMethod<object>("Persistent_", "InitDatabaseConnection", accessString, type);
        }

        public static void EndDatabaseConnection()
        {
            ImplementationAssembly.InvokeStaticMethod<object>("Persistent_", "EndDatabaseConnection");
        }

        /// <summary>
        /// InitWebProdDatabaseConnection takes only an access string, with no DatabaseTypes value.
        /// </summary>
        public static void InitWebProdDatabaseConnection(string accessString)
        {
            ImplementationAssembly.InvokeStaticMethod<object>("Persistent_", "InitWebProdDatabaseConnection", accessString);
        }

        public static void EndWebProdDatabaseConnection()
        {
            ImplementationAssembly.InvokeStaticMethod<object>("Persistent_", "EndWebProdDatabaseConnection");
        }
    }
}

/*
 * Forwards theme operations by name to the engine's Theme class: a constructor taking the context,
 * static lookups for one or all themes, and a cache clear.
 */
using WelviTix;
using System.Collections.Generic;

namespace WelviTix
{
    public static class ThemesFactory
    {
        public static IDictionary<int, ITheme> GetThemesMap(IContext ctx)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, ITheme>>("Theme", "GetAllThemes", ctx);
        }

        public static ITheme Create(IContext ctx)
        {
            return ImplementationAssembly.CreateObject<ITheme>("Theme", ctx);
        }
        
        public static ITheme Get(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<ITheme>("Theme", "GetTheme", context, id);
        }

        /// <summary>
        /// The ISurvey type argument only types the discarded result; a null return casts without
        /// error.
        /// </summary>
        public static void ClearCache()
        {
            ImplementationAssembly.InvokeStaticMethod<ISurvey>("Theme", "ClearThemesCache");
        }
    }
}

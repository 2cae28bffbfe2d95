/*
 * Forwards page template operations to the engine's PageTemplate class by name, mirroring
 * ControlsFactory. Create passes the context to a constructor. Every other call is a name-only
 * static lookup through ImplementationAssembly.InvokeStaticMethod, with the result cast to the
 * requested interface and a timing line written to Trace.
 */
using WelviTix;
using System.Collections.Generic;

namespace WelviTix
{
    public static class PageTemplatesFactory
    {
        public static IDictionary<int, IPageTemplate> GetPageTemplatesMap(IContext ctx)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, IPageTemplate>>("PageTemplate", "GetAllPageTemplates", ctx);
        }

        public static IPageTemplate Create(IContext ctx)
        {
            return ImplementationAssembly.CreateObject<IPageTemplate>("PageTemplate", ctx);
        }
        
        public static IPageTemplate Get(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<IPageTemplate>("PageTemplate", "GetPageTemplate", context, id);
        }

        public static IPageTemplateCreationResult CreateFromDirectory(IContext ctx, string directory)
        {
            return ImplementationAssembly.InvokeStaticMethod<IPageTemplateCreationResult>("PageTemplate", "CreateFromDirectory", ctx, directory);
        }

        public static IPageTemplateCreationResult CreateFromFileAndExtract(IContext ctx, string srcPath, string dstDirectory)
        {
            return ImplementationAssembly.InvokeStaticMethod<IPageTemplateCreationResult>("PageTemplate", "CreateFromFileAndExtract", ctx, srcPath, dstDirectory);
        }

        /// <summary>
        /// Reaches the same engine method name as the path overload, with the file bytes in place
        /// of the source path.
        /// </summary>
        public static IPageTemplateCreationResult CreateFromFileAndExtract(IContext ctx, ICollection<byte> fileData, string dstDirectory)
        {
            return ImplementationAssembly.InvokeStaticMethod<IPageTemplateCreationResult>("PageTemplate", "CreateFromFileAndExtract", ctx, fileData, dstDirectory);
        }
    }
}

/*
 * Forwards each control operation to the engine's Control class by name. Create passes the context
 * to a constructor. Every other method is a name-only static lookup through
 * ImplementationAssembly.InvokeStaticMethod, which casts the result to the requested interface
 * without checks and writes a timing line to Trace.
 */
using System.Collections.Generic;

namespace WelviTix
{
    public static class ControlsFactory
    {
        public static IDictionary<int, IControl> GetControlsMap(IContext ctx)
        {
            return ImplementationAssembly.InvokeStaticMethod<IDictionary<int, IControl>>("Control", "GetAllControls", ctx);
        }

        public static IControl Create(IContext ctx)
        {
            return ImplementationAssembly.CreateObject<IControl>("Control", ctx);
        }
        
        public static IControl Get(IContext context, int id)
        {
            return ImplementationAssembly.InvokeStaticMethod<IControl>("Control", "GetControl", context, id);
        }

        public static IControlCreationResult CreateFromDirectory(IContext ctx, string directory)
        {
            return ImplementationAssembly.InvokeStaticMethod<IControlCreationResult>("Control", "CreateFromDirectory", ctx, directory);
        }

        public static IControlCreationResult CreateFromFileAndExtract (IContext ctx, string srcPath, string dstDirectory)
        {
            return ImplementationAssembly.InvokeStaticMethod<IControlCreationResult>("Control", "CreateFromFileAndExtract", ctx, srcPath, dstDirectory);
        }

        /// <summary>
        /// Reaches the same engine method name as the path overload, with the byte collection in
        /// place of the source path and the arguments passed in the same order.
        /// </summary>
        public static IControlCreationResult CreateFromFileAndExtract(IContext ctx, ICollection<byte> fileData, string dstDirectory)
        {
            return ImplementationAssembly.InvokeStaticMethod<IControlCreationResult>("Control", "CreateFromFileAndExtract", ctx, fileData, dstDirectory);
        }
    }
}

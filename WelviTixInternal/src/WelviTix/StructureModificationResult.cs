/*
 * Result of a structure change: successful by default, with ModifiedEntities null until a caller
 * fills it.
 */
namespace WelviTix
{
    internal class StructureModificationResult : MethodResult, IStructureModificationResult
    {
        public StructureModificationResult()
        {
            this.ModifiedEntities = null;
        }
        public virtual IModifiedEntities ModifiedEntities { get; set; }
    }
}

/*
 * Carries one ModuleChunk with an event; the module is set once at construction and exposed
 * read-only.
 */
namespace TortaVo
{
    public partial class ModulesEventArgs
    {
        private ModuleChunk module;

        public ModuleChunk Module
        {
            get { return module; }
        }

        public ModulesEventArgs(ModuleChunk module)
        {
            this.module = module;
        }
    }
}

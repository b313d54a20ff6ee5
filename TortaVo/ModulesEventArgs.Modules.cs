using System;
using Galnetia;

namespace TortaVo
{
    public partial class ModulesEventArgs : EventArgs
    {
        public readonly ModuleChunk[] Modules;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModulesEventArgs"/> class.
        /// </summary>
        /// <param name="modules">The modules.</param>
        public ModulesEventArgs(ModuleChunk[] modules)
        {
            Modules = modules;
        }
    }
}

/*
 * Lazily loads module data per model name and caches it. On a first request, the indexer builds a
 * file name from path, model name and extension and loads that file, then serves the cached object
 * afterward.
 */
using System.Collections.Generic;
using Galnetia;

namespace TortaVo
{
    public class ModuleDataDictionary : Dictionary<string, ModuleData>
    {
        #region Private member variables
        private Dictionary<string, ModuleData> moduleDataDictionary = new Dictionary<string, ModuleData>();
        private string path = ".//";
        private string extention = "rmd";
        #endregion

        #region Constructor

        public ModuleDataDictionary() { }

        public ModuleDataDictionary(string path, string extention)
        {
            this.path = path;
            this.extention = extention;
        }

        public ModuleDataDictionary(string path)
        {
            this.path = path;
        }

        #endregion

        #region PropertyFunctions

        /// <summary>
        /// Hides the base indexer and stores entries in the private dictionary, so lookups through
        /// a base Dictionary reference reach the base entries, which this class never fills.
        /// </summary>
        public new ModuleData this[string modelName]
        {
            get
            {
                // A null or empty name returns null without reading any file.
                if (modelName == "" || modelName == null)
                    return null;
                if (!moduleDataDictionary.ContainsKey(modelName))
                {
                    ModuleData moduleData = new ModuleData();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // With the default path ".//" and model "X1", this reads ".//X1.rmd".
                    moduleData.LoadFromFile(path + modelName + "." + extention);
                    // If the load throws, this reset and the Add are skipped, so the next request
                    // retries the file.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    moduleDataDictionary.Add(modelName, moduleData);
                }
                return moduleDataDictionary[modelName];
            }
        }

        public string Path
        {
            get { return path; }
            // Changing the path only affects models that are not cached yet.
            set { path = value; }
        }

        public string Extention
        {
            get { return extention; }
            set { extention = value; }
        }


        #endregion
    }
}

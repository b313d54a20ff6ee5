using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Galnetia;

namespace TortaVo
{
    /// <summary>
    /// A wrapper class for serialization. Saves or loads chunks to or from
    /// a file. 
    /// </summary>
    [Serializable()]
    public class Serializer : ISerializable
    {
        private List<ModuleChunk> moduleChunks = new List<ModuleChunk>();
        /// <summary>
        /// Gets the module chunks.
        /// </summary>
        /// <value>The module chunks.</value>
        public ModuleChunk[] ModuleChunks
        {
            get { return moduleChunks.ToArray(); }
        }

        private List<CustomChunk> customChunks = new List<CustomChunk>();
        /// <summary>
        /// Gets the custom chunks.
        /// </summary>
        /// <value>The custom chunks.</value>
        public CustomChunk[] CustomChunks
        {
            get { return customChunks.ToArray(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Serializer"/> class.
        /// </summary>
        public Serializer() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Serializer"/> class.
        /// </summary>
        /// <param name="objects">The objects.</param>
        public Serializer(Control.ControlCollection objects)
        {
            foreach (object obj in objects)
            {
                ModuleChunk m = obj as ModuleChunk;
                if (m != null)
                    moduleChunks.Add(m);

                CustomChunk c = obj as CustomChunk;
                if (c != null)
                    customChunks.Add(c);
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Serializer"/> class.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public Serializer(SerializationInfo info, StreamingContext ctxt)
        {
            moduleChunks = (List<ModuleChunk>)info.GetValue("moduleChunks", typeof(List<ModuleChunk>));
            customChunks = (List<CustomChunk>)info.GetValue("customChunks", typeof(List<CustomChunk>));
        }

        /// <summary>
        /// Saves to file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public void SaveToFile(string filePath)
        {            
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
            try
            {
                formatter.Serialize(stream, this);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Loads from file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public void LoadFromFile(string filePath)
        {
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new DesignBinder();
            Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                Serializer s = (Serializer)formatter.Deserialize(stream);
                moduleChunks = s.moduleChunks;
                customChunks = s.customChunks;
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// The types a design file is made of: a file naming any other type is refused before
        /// an object of it is made.
        /// </summary>
        private static readonly Type[] designTypes = { typeof(Serializer), typeof(List<ModuleChunk>), typeof(List<CustomChunk>), typeof(ModuleChunk), typeof(CustomChunk), typeof(ArrayList), typeof(LabelAlign), typeof(CustomChunkType), typeof(Point) };

        /// <summary>
        /// Binds the design types only, matched by name without loading anything a file names.
        /// </summary>
        private sealed class DesignBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                string assembly = new System.Reflection.AssemblyName(assemblyName).Name;
                foreach (Type type in designTypes)
                {
                    if (type.FullName == typeName && type.Assembly.GetName().Name == assembly)
                        return type;
                }
                throw new SerializationException("Not a design: " + typeName);
            }
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"></see>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {            
            info.AddValue("moduleChunks", moduleChunks);
            info.AddValue("customChunks", customChunks);
        }
    }
}

using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Tuner.Data
{
    /// <summary>
    /// Loads data tables by name and keeps them. A table named "gun" is the binary file
    /// Resources/tdata/gun.byte, loaded as a TextAsset and read by the reader that TDFactory gives
    /// for the binary suffix. One shared instance through Singleton.
    /// </summary>
    public class TDRoot : Singleton<TDRoot>
    {
        /// <summary>
        /// The Resources folder of the table files (a Resources.Load path prefix).
        /// </summary>
        public const string Folder = "tdata/";

        readonly Dictionary<string, TDTable> m_Tables = new Dictionary<string, TDTable>();

        /// <summary>
        /// The table of that name, read on first use and kept after. A table with no file throws
        /// FileNotFoundException (and is not kept, so a later call tries again).
        /// </summary>
        public TDTable getTable(string name)
        {
            TDTable table;
            if (m_Tables.TryGetValue(name, out table))
                return table;

            string suffix = TDFactory.me.GetFileSuffix(E_DataFile_Type.binary);
            TextAsset asset = Resources.Load<TextAsset>(Folder + name);
            byte[] bytes = asset != null ? asset.bytes : null;
            if (bytes == null || bytes.Length == 0)
                throw new FileNotFoundException("data table " + name + " not found: Resources/" +
                    Folder + name + "." + suffix);

            IDataReader reader = TDFactory.me.GetDataReader(bytes, name, suffix);
            table = new TDTable(name, reader.ReadRows());
            m_Tables[name] = table;
            return table;
        }
    }
}

/*
 * Chooses reader and writer implementations for data files from a suffix string, and maps
 * E_DataFile_Type values to those suffixes.
 */
namespace Tuner.Data
{
    internal class TDFactory : Singleton<TDFactory>
    {
        /// <summary>
        /// Whatever the suffix, including the "xls" that GetFileSuffix returns for
        /// E_DataFile_Type.xls, a BinaryDataReader over data and fileName is returned.
        /// </summary>
        public IDataReader GetDataReader(byte[] data, string fileName,string suffix)
        {
            IDataReader reader = null;
            if (suffix == "byte")
                reader = new BinaryDataReader(data, fileName);
            else
                reader = new BinaryDataReader(data, fileName);

            return reader;
        }

        /// <summary>
        /// Every type other than xls, binary included, maps to "byte".
        /// </summary>
        public string GetFileSuffix(E_DataFile_Type type)
        {
            switch (type)
            {
                case E_DataFile_Type.xls:
                    return "xls";
                case E_DataFile_Type.binary:
                    return "byte";
                default:
                    return "byte";
            }
        }
       

        /// <summary>
        /// The suffix is the text after the first dot of the last '/'-separated segment.
        /// "cfg/gun.byte" gives "byte" and a BinaryDataWriter, "a.b.byte" gives "b" and null, and a
        /// last segment with no dot throws IndexOutOfRangeException.
        /// </summary>
        public IDataWriter GetDataWriter(string a_path)
        {
            string path = a_path;
            string[] split = path.Split('/');
            string suffix = split[split.Length - 1].Split('.')[1];
            IDataWriter writer = null;
            if (suffix == "byte")
                writer = new BinaryDataWriter(path);
            else
                return null;

            return writer;
        }

        
    }
}

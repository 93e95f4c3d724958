using System;
using System.IO;
using System.Text;

namespace Tuner.Data
{
    /// <summary>
    /// Reads the binary data table that BinaryDataWriter writes (the format is described there).
    /// The bytes are parsed here, on construction; a file that is cut short, has an unknown tag
    /// or bytes left over throws InvalidDataException naming the file.
    /// </summary>
    public class BinaryDataReader : IDataReader
    {
        readonly string m_FileName;
        readonly Row[] m_Rows;

        public BinaryDataReader(byte[] data, string fileName)
        {
            m_FileName = fileName;
            if (data == null)
                throw new InvalidDataException("data table " + fileName + ": no data");
            try
            {
                m_Rows = Parse(data);
            }
            catch (EndOfStreamException)
            {
                throw new InvalidDataException("data table " + fileName + " is cut short");
            }
            catch (InvalidDataException e)
            {
                throw new InvalidDataException("data table " + fileName + ": " + e.Message);
            }
        }

        public string FileName
        {
            get { return m_FileName; }
        }

        public Row[] ReadRows()
        {
            return m_Rows;
        }

        static Row[] Parse(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data, false))
            using (BinaryReader reader = new BinaryReader(stream, new UTF8Encoding(false)))
            {
                int rowCount = reader.ReadInt32();
                int fieldCount = reader.ReadInt32();
                if (rowCount < 0 || fieldCount < 0)
                    throw new InvalidDataException("negative row or field count");
                Row[] rows = new Row[rowCount];
                for (int r = 0; r < rowCount; r++)
                {
                    Field[] fields = new Field[fieldCount];
                    for (int f = 0; f < fieldCount; f++)
                    {
                        byte tag = reader.ReadByte();
                        switch ((Field.Kind)tag)
                        {
                            case Field.Kind.Int:
                                fields[f] = new Field(reader.ReadInt32());
                                break;
                            case Field.Kind.Float:
                                fields[f] = new Field(reader.ReadSingle());
                                break;
                            case Field.Kind.String:
                                fields[f] = new Field(reader.ReadString());
                                break;
                            default:
                                throw new InvalidDataException("unknown field tag " + tag +
                                    " in row " + r + ", field " + f);
                        }
                    }
                    rows[r] = new Row(fields);
                }
                if (stream.Position != stream.Length)
                    throw new InvalidDataException((stream.Length - stream.Position) +
                        " bytes left after " + rowCount + " rows");
                return rows;
            }
        }
    }
}

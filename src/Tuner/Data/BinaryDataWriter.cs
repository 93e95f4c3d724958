using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tuner.Data
{
    /// <summary>
    /// Writes a binary data table (".byte"), little-endian through System.IO.BinaryWriter:
    ///   int32 row count, int32 field count,
    ///   then row by row, field by field: one tag byte (Field.Kind: 0 int, 1 float, 2 string)
    ///   and the value: int32, float32, or a string (BinaryWriter's 7-bit length prefix, then UTF-8).
    /// Every row has the field count of the widest row; shorter rows are padded with "".
    /// The rows are kept until Close, which creates the folder if needed and writes the file.
    /// </summary>
    public class BinaryDataWriter : IDataWriter
    {
        readonly string m_Path;
        readonly List<Field[]> m_Rows = new List<Field[]>();

        public BinaryDataWriter(string path)
        {
            m_Path = path;
        }

        public void WriteRow(params object[] fields)
        {
            Field[] row = new Field[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                row[i] = ToField(fields[i], i);
            m_Rows.Add(row);
        }

        public void Close()
        {
            int fieldCount = 0;
            foreach (Field[] row in m_Rows)
                fieldCount = Math.Max(fieldCount, row.Length);

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_Path)));

            using (FileStream stream = new FileStream(m_Path, FileMode.Create, FileAccess.Write))
            using (BinaryWriter writer = new BinaryWriter(stream, new UTF8Encoding(false)))
            {
                writer.Write(m_Rows.Count);
                writer.Write(fieldCount);
                foreach (Field[] row in m_Rows)
                {
                    for (int i = 0; i < fieldCount; i++)
                    {
                        Field field = i < row.Length ? row[i] : new Field("");
                        writer.Write((byte)field.FieldKind);
                        switch (field.FieldKind)
                        {
                            case Field.Kind.Int:
                                writer.Write(field.GetInt());
                                break;
                            case Field.Kind.Float:
                                writer.Write(field.GetFloat());
                                break;
                            default:
                                writer.Write(field.GetString());
                                break;
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            Close();
        }

        static Field ToField(object value, int column)
        {
            if (value == null)
                return new Field("");
            if (value is int)
                return new Field((int)value);
            if (value is float)
                return new Field((float)value);
            if (value is string)
                return new Field((string)value);
            throw new ArgumentException("field " + column + " is a " + value.GetType().Name +
                "; a data table holds int, float or string");
        }
    }
}

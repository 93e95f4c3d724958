using System;

namespace Tuner.Data
{
    /// <summary>
    /// One row of a data table: its fields by column position, 0 first.
    /// </summary>
    public class Row
    {
        readonly Field[] m_Fields;

        public Row(Field[] fields)
        {
            m_Fields = fields ?? new Field[0];
        }

        public int FieldCount
        {
            get { return m_Fields.Length; }
        }

        /// <summary>
        /// A column past the end of the row throws ArgumentOutOfRangeException: the table file has
        /// fewer columns than the row class reads.
        /// </summary>
        public Field GetField(int index)
        {
            if (index < 0 || index >= m_Fields.Length)
                throw new ArgumentOutOfRangeException("index", index,
                    "the row has " + m_Fields.Length + " fields");
            return m_Fields[index];
        }
    }
}

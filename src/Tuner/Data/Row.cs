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
            m_Fields = fields;
        }

        public Field GetField(int index)
        {
            return m_Fields[index];
        }
    }
}

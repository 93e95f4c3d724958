using System;

namespace Tuner.Data
{
    /// <summary>
    /// One loaded data table: its rows in file order. TDRoot.getTable gives it.
    /// </summary>
    public class TDTable
    {
        readonly string m_Name;
        readonly Row[] m_Rows;

        public TDTable(string name, Row[] rows)
        {
            m_Name = name;
            m_Rows = rows;
        }

        /// <summary>
        /// The row at a position, 0 first. Out of range throws ArgumentOutOfRangeException.
        /// </summary>
        public Row GetRow(int index)
        {
            if (index < 0 || index >= m_Rows.Length)
                throw new ArgumentOutOfRangeException("index", index,
                    "table " + m_Name + " has " + m_Rows.Length + " rows");
            return m_Rows[index];
        }

        /// <summary>
        /// A new T filled from the row at a position (0 first, not an ID). Out of range throws.
        /// </summary>
        public T GetStruct<T>(int index) where T : ITDStruct, new()
        {
            Row row = GetRow(index);
            T item = new T();
            item.Init(row);
            return item;
        }

        /// <summary>
        /// A new T for every row, in file order; an empty table gives an empty array.
        /// </summary>
        public T[] GetAllStruct<T>() where T : ITDStruct, new()
        {
            T[] items = new T[m_Rows.Length];
            for (int i = 0; i < m_Rows.Length; i++)
            {
                items[i] = new T();
                items[i].Init(m_Rows[i]);
            }
            return items;
        }
    }
}

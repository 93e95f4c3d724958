using System;
using System.Globalization;

namespace Tuner.Data
{
    /// <summary>
    /// One cell of a Row: an int, a float or a string, as the table file stored it. Each getter
    /// converts the other kinds: an int read as a float widens, a float read as an int truncates
    /// toward zero, a string is parsed with the invariant culture (an empty string gives 0), and
    /// numbers read as strings print with the invariant culture.
    /// </summary>
    public class Field
    {
        /// <summary>
        /// Tags of the stored kinds; BinaryDataWriter writes them before each value.
        /// </summary>
        public enum Kind : byte
        {
            Int = 0,
            Float = 1,
            String = 2,
        }

        readonly Kind m_Kind;
        readonly int m_Int;
        readonly float m_Float;
        readonly string m_String;

        public Field(int value)
        {
            m_Kind = Kind.Int;
            m_Int = value;
        }

        public Field(float value)
        {
            m_Kind = Kind.Float;
            m_Float = value;
        }

        /// <summary>
        /// A null string is kept as "".
        /// </summary>
        public Field(string value)
        {
            m_Kind = Kind.String;
            m_String = value ?? "";
        }

        public Kind FieldKind
        {
            get { return m_Kind; }
        }

        /// <summary>
        /// A string that is not a whole number (e.g. "1.5" or "abc") throws FormatException.
        /// </summary>
        public int GetInt()
        {
            switch (m_Kind)
            {
                case Kind.Int:
                    return m_Int;
                case Kind.Float:
                    return (int)m_Float;
                default:
                    if (m_String.Trim().Length == 0)
                        return 0;
                    return int.Parse(m_String, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// A string that is not a number throws FormatException.
        /// </summary>
        public float GetFloat()
        {
            switch (m_Kind)
            {
                case Kind.Int:
                    return m_Int;
                case Kind.Float:
                    return m_Float;
                default:
                    if (m_String.Trim().Length == 0)
                        return 0f;
                    return float.Parse(m_String, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public string GetString()
        {
            switch (m_Kind)
            {
                case Kind.Int:
                    return m_Int.ToString(CultureInfo.InvariantCulture);
                case Kind.Float:
                    return m_Float.ToString(CultureInfo.InvariantCulture);
                default:
                    return m_String;
            }
        }
    }
}

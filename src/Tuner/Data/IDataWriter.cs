using System;

namespace Tuner.Data
{
    /// <summary>
    /// Writes the rows of one data file. TDFactory.GetDataWriter picks the writer for a path's
    /// suffix. Nothing reaches the file before Close (or Dispose).
    /// </summary>
    public interface IDataWriter : IDisposable
    {
        /// <summary>
        /// Adds a row. Each field is an int, a float or a string (null is stored as "").
        /// </summary>
        void WriteRow(params object[] fields);

        /// <summary>
        /// Writes the file.
        /// </summary>
        void Close();
    }
}

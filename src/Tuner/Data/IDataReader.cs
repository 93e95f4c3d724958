namespace Tuner.Data
{
    /// <summary>
    /// Reads the rows of one data file. TDFactory.GetDataReader picks the reader for a suffix.
    /// </summary>
    public interface IDataReader
    {
        /// <summary>
        /// The table's name, as given to the reader (used in error messages).
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Every row of the file, in file order.
        /// </summary>
        Row[] ReadRows();
    }
}

namespace Tuner.Data
{
    /// <summary>
    /// Reads the rows of one data file. TDFactory.GetDataReader picks the reader for a suffix.
    /// </summary>
    public interface IDataReader
    {
        /// <summary>
        /// Every row of the file, in file order.
        /// </summary>
        Row[] ReadRows();
    }
}

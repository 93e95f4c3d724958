namespace Tuner.Data
{
    /// <summary>
    /// The kinds of data file that TDFactory knows: xls ("xls") and binary ("byte", the format of
    /// BinaryDataWriter and BinaryDataReader).
    /// </summary>
    public enum E_DataFile_Type
    {
        xls,
        binary,
    }
}

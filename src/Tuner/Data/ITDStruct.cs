namespace Tuner.Data
{
    /// <summary>
    /// A row class of a data table (the classes of TDStruct/). Init fills its fields from a Row,
    /// column by column.
    /// </summary>
    public interface ITDStruct
    {
        void Init(Row row);
    }
}

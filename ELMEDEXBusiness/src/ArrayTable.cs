namespace ELMEDEX_Business
{
    /// <summary>
    /// One row of a report table, such as a pile load row: pile, max, min and status.
    /// </summary>
    public class ArrayTable
    {
        public string Column1 { get; set; }
        public string Column2 { get; set; }
        public string Column3 { get; set; }
        public string Column4 { get; set; }
    }
}

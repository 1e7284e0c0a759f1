using System.Collections.Generic;

namespace ELMEDEX_Business
{
    /// <summary>
    /// What the drawing of the pile plan needs from the last report: one overstress flag a pile
    /// ("0" or "1") for each pile load table, and the cap size, depth and bars as text.
    /// </summary>
    public class PilerersTmp
    {
        public List<string> PileLoad { get; set; } = new List<string>();
        public string ITEMP1 { get; set; }
        public string INCHX { get; set; }
        public string ITEMP2 { get; set; }
        public string INCHY { get; set; }
        public string Cover { get; set; }
        public string DD { get; set; }
        public string IROWX { get; set; }
        public string NBARXX { get; set; }
        public string Nbarx { get; set; }
        public string IROWY { get; set; }
        public string NBARYY { get; set; }
        public string Nbary { get; set; }
    }
}

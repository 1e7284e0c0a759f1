/*
 * Plain holder of one pile's load terms: every member is an auto-property, the numbers start at 0
 * and PileHead at null until set. CenterGravityPile.PiledList keeps these as a list of lists.
 */
namespace ELMEDEX_Business
{
    /// <summary>
    /// One pile's load terms as clsReport.PILELD works them out (filled in its trace mode).
    /// </summary>
    public class Piled
    {
        /// <summary>
        /// The only text member; every other member is a double.
        /// </summary>
        public string PileHead { get; set; }
        public double AXDL { get; set; }
        public double AXLL { get; set; }
        public double AXLOD { get; set; }
        public double DLX { get; set; }
        public double DLY { get; set; }
        public double DMOM { get; set; }
        public double ELDX { get; set; }
        public double ELDY { get; set; }
        public double ELLX { get; set; }
        public double ELLY { get; set; }
        public double ELWX { get; set; }
        public double ELWY { get; set; }
        public double LLX { get; set; }
        public double LLXR { get; set; }
        public double LLY { get; set; }
        public double LLYR { get; set; }
        public double LMOM { get; set; }
        /// <summary>
        /// P1 to P10 are ten separate numbers with no array behind them, so any code that fills or
        /// reads them has to name each one.
        /// </summary>
        public double P1 { get; set; }
        public double P2 { get; set; }
        public double P3 { get; set; }
        public double P4 { get; set; }
        public double P5 { get; set; }
        public double P6 { get; set; }
        public double P7 { get; set; }
        public double P8 { get; set; }
        public double P9 { get; set; }
        public double P10 { get; set; }
        public double PILES { get; set; }
        public double PULT { get; set; }
        public double TOTDL { get; set; }
        public double TOTECC { get; set; }
        public double TOTLL { get; set; }
        public double WLL { get; set; }
        public double WLX { get; set; }
        public double WLY { get; set; }
        public double WMOM { get; set; }
        public double WMOM1 { get; set; }
        public double WMOM2 { get; set; }
        public double WMOM3 { get; set; }
        public double WMOM4 { get; set; }
        public double WWL { get; set; }
        public double X11 { get; set; }
        public double Y11 { get; set; }
        public double bmxdl { get; set; }
        public double bmxll { get; set; }
        public double bmxllr { get; set; }
        public double bmxwl { get; set; }
        public double bmydl { get; set; }
        public double bmyll { get; set; }
        public double cgx { get; set; }
        public double cgy { get; set; }
        public double ellxr { get; set; }
        public double ellyr { get; set; }
        public double pmaxx { get; set; }
        public double wdl { get; set; }
        public double wllr { get; set; }
    }
}

/*
 * Collects what one run of clsReport.OLDReport returns; winAnalysisReport turns it into the report
 * text and hands PilerersTmp on through clsCommon. Which members get filled depends on how far the
 * run gets. As the tests show, with IR 1 or after a failed bearing check the shear lines and cap
 * lines stay empty and the flexural text stays null. Lists start empty and text members start
 * null, so readers test for both.
 */
using System.Collections.Generic;

namespace ELMEDEX_Business
{
    /// <summary>
    /// The result of clsReport.OLDReport: the input as reported, the pile load tables, the shear
    /// lines, the cap size and bars, and the intermediate values of the design.
    /// </summary>
    public class ReportText
    {
        /// <summary>
        /// The input as reported; the report text takes its units, piles, loads and design inputs
        /// from here, not from clsCommon.Pile.
        /// </summary>
        public clsSerialize Piles { get; set; } = new clsSerialize();
        /// <summary>
        /// PileLoad holds one flag for each pile of each printed table: 4 piles and one table give
        /// 4 flags, 4 piles and two tables give 8.
        /// </summary>
        public PilerersTmp PilerersTmp { get; set; } = new PilerersTmp();
        /// <summary>
        /// May hold entries with no load rows; the report and the tests skip those.
        /// </summary>
        public List<CenterGravityPile> GPileList { get; set; } = new List<CenterGravityPile>();
        /// <summary>
        /// Input warnings such as "TOTAL AXIAL LOAD CAN NOT BE ZERO", printed before the load
        /// tables.
        /// </summary>
        public List<string> WarnWorkingLoad { get; set; } = new List<string>();
        /// <summary>
        /// Seven entries in a full design: two-way shear X-dir. at 0, Y-dir. at 2, single pile at
        /// 4, corner pile one-way at 6. Each entry marks its own line breaks with "|".
        /// </summary>
        public List<string> ShearValues { get; set; } = new List<string>();
        /// <summary>
        /// Three lines: cap length along X, along Y, then the total depth with cover. It stays
        /// empty if the run stops before the cap size, and the report uses that to decide whether
        /// to print the design inputs.
        /// </summary>
        public List<string> FinalPileCap { get; set; } = new List<string>();
        public List<ArrayTable> AXYD3XD3Y { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> AYID3Y_CASE6 { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> BARXX_LIGHTEST { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> BARX_LIGHTEST { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> BARY_LIGHTEST { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> LENGTH_BAR { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> MUXNXPVUONXPX { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> SPACING_BAR { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> Table1_STEELX { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> Table1_STEELY { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> Table2_STEELX { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> VUTXD3X { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> VUTYD3YCASE4 { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> axiAYI { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> axiD3Xd1 { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> ifLX2ifLY2 { get; set; } = new List<ArrayTable>();
        public List<ArrayTable> ifLXY2 { get; set; } = new List<ArrayTable>();

        /// <summary>
        /// Null when the run goes through; the bearing error marks its line breaks with "\n", which
        /// the report turns into newlines.
        /// </summary>
        public string Error { get; set; }
        /// <summary>
        /// The X and Y bar choices in one string, lines split by "|" and the two parts joined by
        /// "||".
        /// </summary>
        public string Flexural { get; set; }
        public string OutputWarning { get; set; }
        /// <summary>
        /// Numbers kept as the text to print: PU "400" for 200 kips dead and 100 live, Volr "3.22"
        /// cubic yards for a 72 x 72 x 29 in cap.
        /// </summary>
        public string PU { get; set; }
        public string Totbr { get; set; }
        public string Volr { get; set; }
        /// <summary>
        /// Printed after "CIRCULAR PILE:" among the design inputs.
        /// </summary>
        public string CIRC { get; set; }
        public string LABLE3699 { get; set; }
        public string CALCVUHead { get; set; }
        public string CASE6Head { get; set; }
        public string CRSICASE4 { get; set; }
        public string CRSIMETHODOW { get; set; }
        public string SECT140 { get; set; }
        public string SECT150 { get; set; }
        public string SECT525 { get; set; }
        public string SECT530 { get; set; }
        public string SECT540 { get; set; }
        public string STEELHeadX { get; set; }
        public string STEELHeadY { get; set; }
        public string TWOWAYSHEAR { get; set; }
        public string YDIRACI { get; set; }

        /// <summary>
        /// These numbers hold intermediate design values; the text that winAnalysisReport builds
        /// prints none of them.
        /// </summary>
        public double ASY1_RHOX { get; set; }
        public double ASY1_RHOY { get; set; }
        public double ASY2_RHOX { get; set; }
        public double ASY2_RHOY { get; set; }
        public double ASY3_RHOX { get; set; }
        public double ASY3_RHOY { get; set; }
        public double ASY4_RHOX { get; set; }
        public double ASY4_RHOY { get; set; }
        public double B0 { get; set; }
        public double BS { get; set; }
        public double BSCASE4 { get; set; }
        public double C { get; set; }
        public double C1 { get; set; }
        public double C1CASE4 { get; set; }
        public double C1_RHOX { get; set; }
        public double C1_RHOY { get; set; }
        public double C2 { get; set; }
        public double C2CASE4 { get; set; }
        public double D3Y { get; set; }
        public double DY_RHOX { get; set; }
        public double DY_RHOY { get; set; }
        public double MUYCASE6 { get; set; }
        public double MUY_CALCVU { get; set; }
        public double MX_STEEL { get; set; }
        public double MY_STEEL { get; set; }
        public double PICASE4 { get; set; }
        public double RATIO { get; set; }
        public double RATIOCASE6 { get; set; }
        public double RATIO_CALCVU { get; set; }
        public double RU_RHOX { get; set; }
        public double RU_RHOY { get; set; }
        public double TEMP1 { get; set; }
        public double TEMP1CASE6 { get; set; }
        public double TEMP2 { get; set; }
        public double TEMP2CASE6 { get; set; }
        public double VCA { get; set; }
        public double VCC1 { get; set; }
        public double VCC2 { get; set; }
        public double VUOX { get; set; }
        public double VUOXSECT140 { get; set; }
        public double VUOYCASE6 { get; set; }
        public double VUOYSECT530 { get; set; }
        public double VUOYSECT540 { get; set; }
        public double VUTX { get; set; }
        public double VUTY { get; set; }
        public double VUTYSECT525 { get; set; }
        public double WX { get; set; }
        public double XM { get; set; }
        public double asx { get; set; }
        public double ifLX1 { get; set; }
        public double ifLX2 { get; set; }
        public double mux { get; set; }
        public double pmaxx { get; set; }
        public double rho_RHOX { get; set; }
        public double rho_RHOY { get; set; }
        public double vcACIOW { get; set; }
        public double vcACITW { get; set; }
        public double vcCRSI { get; set; }
        public double vcPCIRC { get; set; }
        public double vcSECT140 { get; set; }
        public double vcSECT150 { get; set; }
        public double vcSECT525 { get; set; }
        public double vcSECT530 { get; set; }
        public double vcSECT540 { get; set; }
        public double vc_CORNEROW { get; set; }
        public double vc_CORNERTW { get; set; }
        public double vcc { get; set; }
        public double vcuPCIRC { get; set; }
        public double vuPCIRC { get; set; }
        public double vu_CORNEROW { get; set; }
        public double vu_CORNERTW { get; set; }
        public double xdim { get; set; }
        public double xlen { get; set; }
        public double xlen_RHOX { get; set; }
        public double xlen_RHOY { get; set; }
        public double ydim { get; set; }
        public double ylen { get; set; }
    }
}

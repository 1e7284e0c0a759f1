/*
 * Designs a reinforced concrete pile cap under one column and fills a ReportText with the results:
 * pile loads, shear checks, cap size and depth, bottom reinforcement, concrete volume and steel
 * weight. OLDReport is the entry point. It reads a clsSerialize, converts SI input to inches, kips
 * and psi, and keeps every intermediate value in instance fields that PILELD, funcLast,
 * OutputResults and printshearvalues read and write. Control moves between passes by goto. A first
 * load pass runs without cap weight. A sizing pass adds the cap weight and deepens the cap until
 * each shear check passes, and a flexure pass picks bars. A final pass recomputes loads with the
 * rounded depth and prints shear ratios instead of iterating. Fields such as IDIST, Ianal1 and the
 * ifLX/ifLY flags are not reset by OLDReport, so a second call on the same instance starts from
 * the first call's state.
 */
using System.Collections.Generic;
using System.Linq;
using System;


namespace ELMEDEX_Business
{
    /// <summary>
    /// Internally, lengths are in inches, forces in kips, input moments in kip-ft and strengths in
    /// psi. SI input is divided by 25.4, 4.448, 1.356 or 0.006895 on the way in. Report values are
    /// either multiplied back or taken straight from the input. The column sits at the origin of
    /// the pile coordinates, which is why every distance from a column face is worked out as |x| −
    /// xdim/2.
    /// </summary>
    public class clsReport
    {
        #region Class Level Variables
        /// <summary>
        /// Governing factored load of each pile in kips: the largest of the six combinations PILELD
        /// forms. Every shear sum and flexural moment is built from it. It is reallocated to the
        /// pile count at the start of each load pass.
        /// </summary>
        private double[] pult;
        /// <summary>
        /// Largest service load per pile from the last load pass. It is compared with the pile
        /// capacity and shown in the work-load table, after a 1e-06 nudge when the value is a whole
        /// number.
        /// </summary>
        private double[] pmx;
        /// <summary>
        /// Copy of each pile's largest service load, shown next to the factored load in the flexure
        /// diagnostics.
        /// </summary>
        private double[] P;
        /// <summary>
        /// Per-pile status: 1 when the largest or smallest service load exceeds the capacity, or
        /// the smallest is negative; otherwise 0. It drives the O.K./CHECK column of the work-load
        /// table.
        /// </summary>
        private double[] MES;
        /// <summary>
        /// Smallest service load per pile. A negative value means uplift and adds an uplift
        /// warning.
        /// </summary>
        private double[] pmn;
        /// <summary>
        /// Pile coordinates in inches, measured from the column centre, with x and y indexed alike.
        /// SI input is divided by 25.4 when they are filled.
        /// </summary>
        private double[] x;
        private double[] y;
        /// <summary>
        /// Pile count, used as the divisor for every per-pile share. With no piles these double
        /// divisions give infinity or NaN rather than throwing.
        /// </summary>
        private int PILES;
        private double pdiamtemp;

        /// <summary>
        /// Effective depth in inches: total depth minus cover. Failing shear checks grow it by 1/16
        /// in, the pile punching checks by 1 or 0.5 in, and the flexure loops by 0.25 in, until
        /// each check passes.
        /// </summary>
        private double d1;
        private double xdim;
        /// <summary>
        /// Total cap depth used for output: floor(d1) + cover + 1 after flexure. OutputResults
        /// raises it to at least the given depth and twice the cover. The final pass uses it for
        /// the cap weight.
        /// </summary>
        private double dd;
        /// <summary>
        /// Cap plan length along y in inches: the spread of the outermost y coordinates plus one
        /// edge distance on each side. It is the section width for the X-direction one-way checks
        /// and for moment MY.
        /// </summary>
        private double ylen;
        /// <summary>
        /// Cap plan length along x in inches, built the same way as ylen. It is the width for the
        /// Y-direction one-way shear and for moment MX.
        /// </summary>
        private double xlen;
        /// <summary>
        /// Edge distance from the outermost pile centre to the cap edge, in inches; it adds twice
        /// to each plan length.
        /// </summary>
        private double edge;
        private double xdimtemp;
        private double ydimtemp;
        private double ydim;
        private double fy;
        private double fytemp;
        /// <summary>
        /// Total axial load that PILELD splits evenly over the piles; it is set to totload before
        /// each call.
        /// </summary>
        private double AXLOD;
        private double fc;
        private double pdiam;


        /// <summary>
        /// Sum of dead, live, roof live and wind service loads in kips. Once the cap weight has
        /// been added, the dead part includes it.
        /// </summary>
        private double totload;
        /// <summary>
        /// Largest factored pile load over all piles, reset to 0 before each load pass. It is the
        /// Vu of the single-pile and corner-pile checks.
        /// </summary>
        private double pmaxx;

        private double depth;
        /// <summary>
        /// Allowable pile capacity in kips. It also picks the minimum edge distance (15, 21 or 27
        /// in), split at 160 and 240 kips.
        /// </summary>
        private double pcap;
        /// <summary>
        /// Service dead load in kips. Each cap-weight pass rebuilds it as WDL1 plus the current cap
        /// weight.
        /// </summary>
        private double wdl;
        /// <summary>
        /// Service live, roof live and wind loads in kips, converted once from the input and
        /// unchanged by the passes.
        /// </summary>
        private double WLL;
        private double wllr;
        private double WWL;
        /// <summary>
        /// Sums of squared pile offsets from the group centroid, along x and along y. PILELD
        /// divides each moment by them, so when every pile shares one coordinate the sum is 0 and
        /// that axis's moment terms are left at 0.
        /// </summary>
        private double X11;
        private double Y11;
        /// <summary>
        /// Pile group centroid in inches, measured from the column centre. A non-zero value makes
        /// the column loads eccentric to the group, and PILELD adds that eccentric moment.
        /// </summary>
        private double cgx;
        private double cgy;

        /// <summary>
        /// Largest and smallest service load of the pile most recently passed to PILELD; the caller
        /// copies them before the next call overwrites them.
        /// </summary>
        private double pmax;
        private double pmin;
        private double BMX2;
        private double BMY2;
        private double pu;
        private double PU2;
        private double PU6;
        private double PU5;
        private double PU4;
        private double PU3;
        private double PU1;
        /// <summary>
        /// Governing flexural moments about X and about Y in kip-in, each from the heavier side of
        /// the column. OutputResults divides them by 12 to get kip-ft.
        /// </summary>
        private double MX;
        private double MY;
        private double mux;
        private double MUY;
        private double MUXN;
        private double MUXP;

        /// <summary>
        /// Smallest total bar area found so far in the bar-size search, started at 500 in² so the
        /// first accepted size replaces it. It is later used for the steel ratio and the steel
        /// weight.
        /// </summary>
        private double areax;
        private double areay;
        /// <summary>
        /// Number of bar rows in each direction. Each row beyond the first takes 2 in per row off
        /// the effective depth, and the required steel is divided between the rows.
        /// </summary>
        private double IROWX;
        private double IROWY;
        /// <summary>
        /// Bar count for the size currently being tried: floor(required area / bar area) + 1.
        /// </summary>
        private double NBARXX;
        private double NBARYY;

        /// <summary>
        /// Input moments in kip-ft about X (bmx…) and about Y (bmy…) for wind, roof live, live and
        /// dead load; SI input is divided by 1.356.
        /// </summary>
        private double bmxwl;
        private double bmxllr;
        private double bmxll;
        private double bmxdl;
        private double bmywl;
        private double bmyllr;
        private double bmyll;
        private double bmydl;

        private double BS;

        private double C;
        private double VUONX;
        private double VUOPX;
        private double VUOX;
        private double VCA1;
        private double vu;

        private double ICT;
        private double ifLAG;
        private double ipr;
        private double ICHK;
        /// <summary>
        /// Pass markers. IANAL becomes 1 once the first cap weight is added. Ianal1 counts design
        /// passes: 0 while the shear checks still deepen the cap, 1 on the final pass that reports
        /// ratios, 2 when the design is done.
        /// </summary>
        private double IANAL;
        private double Ianal1;
        /// <summary>
        /// Set to 1 after the first centre-to-centre spacing check, so later passes skip that
        /// check.
        /// </summary>
        private double IDIST;
        private double edge1;
        private double edge2;

        private double cover;

        /// <summary>
        /// Smallest positive clear distance in inches from a column face to a pile centre, along x
        /// and along y. It stays 1000 when no pile lies beyond the face. The CRSI checks scale
        /// capacity by d1 divided by this value.
        /// </summary>
        private double WX;
        private double WY;
        /// <summary>
        /// Method flags set during shear design. ifLX1/ifLY1 are set when the nearest pile beyond
        /// the face is within d1, which selects CRSI one-way. ifLX2/ifLY2 are set when a pile lies
        /// between the face and d1/2 beyond it, which selects CRSI two-way. They are only ever set
        /// to 1, never back to 0.
        /// </summary>
        private double ifLX1;
        private double ifLX2;
        private double ifLY1;
        private double ifLY2;

        /// <summary>
        /// Area in in² and diameter in inches of the bar size being tried in each direction.
        /// </summary>
        private double BAREAX;
        private double BAREAY;
        private double BDIAMX;
        private double BDIAMY;

        /// <summary>
        /// 1 when the column is marked circular ('Y' or 'y'). The CRSI two-way checks then use π
        /// times the column dimension as the perimeter.
        /// </summary>
        private int ifLG5;
        private double vcc;
        private double asx;
        private int iend;
        private int istart;
        private double VUTX1;
        private double VC1;
        private double VUTX;
        private double vcu;
        private double vc;
        private double VCA;
        private double B0;
        private double pcaptemp;
        /// <summary>
        /// Bar count and bar name of the lightest accepted arrangement in each direction.
        /// nbarx/nbary hold the bar number for FPS and the NDESG size for SI.
        /// </summary>
        private double NBARX1;
        private double NBARY1;
        private double nbarx;
        private double nbary;
        private int k;
        private double D2;

        /// <summary>
        /// Most negative (XMAX1, YMAX1) and most positive (XMAX2, YMAX2) pile coordinate, 0 when no
        /// pile lies on that side. Together with the edge distance they set the cap plan size.
        /// </summary>
        private double XMAX1;
        private double XMAX2;
        private double YMAX1;
        private double YMAX2;
        private double ifLG7;
        private double ifLG9;
        private double ifLG10;
        private double ifLG18;
        private double ifLG19;
        private double ifLG20;
        private double ifLG21;
        private double ifLG3;
        private double ifLG11;
        private int npiles;
        private double xtemp;
        private double ytemp;
        private double yy1;
        private double xx1;
        private double VCC1;
        private double VCC2;

        private double C1;
        private double C2;

        /// <summary>
        /// Flexure terms: RU is the required strength term in psi, DY the effective depth for the
        /// current row count, and XM = fy / (0.85 fc).
        /// </summary>
        private double RU;
        private double DY;
        private double XM;

        private double WMX1;
        private double WMX2;
        private double area1;
        private double area2;

        /// <summary>
        /// Required steel ratio and its limit. RHOB is built from fc and fy, and RHOMX = 0.75 RHOB
        /// is the most the design accepts before stopping with an error.
        /// </summary>
        private double rho;
        private double T1;
        private double T2;
        private double RHOB;
        private double RHOMX;
        private double D9;

        private double ID1;
        private double asy;

        private double ITGX;
        private double ITGY;
        private double TEMP1;
        private double TEMP2;
        private double RATIO;

        private double AXY;
        private int returnvalue;
        private double D3X;
        private double D3Y;
        private double D2XY;
        private double D2X;
        private double D2Y;

        private double axi;
        private double AYI;
        /// <summary>
        /// Result object filled by every pass. Each pass appends its own CenterGravityPile to
        /// GPileList, so the caller receives one table set per pass.
        /// </summary>
        private ReportText ReportResult = new ReportText();
        #endregion
        #region Functions & Sub Routines

        /// <summary>
        /// Input record. OLDReport replaces it with the caller's object before reading any value.
        /// </summary>
        private clsSerialize serialize = new clsSerialize();
        /// <summary>
        /// Bar tables filled by rebarinfo: NBARN holds areas, NDIAM diameters and NDESG the SI size
        /// names. The bar search reads index ibar − 1.
        /// </summary>
        private double[] NBARN = new double[9];
        private double[] NDIAM = new double[9];
        private double[] NDESG = new double[8];
        /// <summary>
        /// Upper-cased unit name. Only "FPS" and "SI" are acted on; any other text skips every
        /// unit-specific branch.
        /// </summary>
        private string unit = string.Empty;
        private int ipage = 1;
        private string wwl1 = "0";
        private string wllr1 = "0";
        private string wll1 = "0";
        /// <summary>
        /// Service loads as report text. WDL1 is later rewritten to the converted dead load in kips
        /// without cap weight, and every later use of the base dead load parses it back.
        /// </summary>
        private string WDL1 = "0";

        /// <summary>
        /// Last formatted Vc, Vu and Vu/Vc texts, handed to printshearvalues.
        /// </summary>
        private string vcur = "0";
        private string vur = "0";
        private string vcr = "0";
        /// <summary>
        /// Formatted pile coordinates used to build the report's coordinate list.
        /// </summary>
        private string xx = "0";
        private string yy = "0";

        /// <summary>
        /// Fills the bar tables for the chosen unit; any unit other than FPS gets the SI values.
        /// FPS areas are in in² and diameters in inches; SI values are in mm² and mm. The ninth SI
        /// entry stays 0 and lies outside the SI search range of indices 2 to 5.
        /// </summary>
        private void rebarinfo(string unit)
        {
            bool isfps = unit.ToUpper().Equals("FPS");

            NBARN[0] = isfps ? .11 : 100;
            NBARN[1] = isfps ? .2 : 200;
            NBARN[2] = isfps ? .31 : 300;
            NBARN[3] = isfps ? .44 : 500;
            NBARN[4] = isfps ? .6 : 700;
            NBARN[5] = isfps ? .79 : 1000;
            NBARN[6] = isfps ? 1 : 1500;
            NBARN[7] = isfps ? 1.27 : 2500;
            NBARN[8] = isfps ? 1.56 : 0;
            
            // Diameter

            NDIAM[0]  = isfps ? .375 : 11.3;
            NDIAM[1]  = isfps ? .5 : 16;
            NDIAM[2]  = isfps ? .625 : 19.5;
            NDIAM[3]  = isfps ? .75 : 25.2;
            NDIAM[4]  = isfps ? .875 : 29.9;
            NDIAM[5]  = isfps ? 1.0 : 35.7;
            NDIAM[6]  = isfps ? 1.12 : 43.7;
            NDIAM[7]  = isfps ? 1.27 : 56.4;
            NDIAM[8]  = isfps ? 1.41 : 0;

            // NDESG is filled only for SI. FPS names a bar by ibar + 2 in the bar search, so its
            // entries stay 0.
            if (isfps == false)
            {
                NDESG[0] = 10;
            }
            if (isfps == false)
            {
                NDESG[1] = 15;
            }
            if (isfps == false)
            {
                NDESG[2] = 20;
            }
            if (isfps == false)
            {
                NDESG[3] = 25;
            }
            if (isfps == false)
            {
                NDESG[4] = 30;
            }
            if (isfps == false)
            {
                NDESG[5] = 35;
            }
            if (isfps == false)
            {
                NDESG[6] = 45;
            }
            if (isfps == false)
            {
                NDESG[7] = 55;
            }
        }

        #region PILELD
        /// <summary>
        /// Works out one pile's service and factored loads from the column loads and moments. Its
        /// inputs are fields that OLDReport sets first: the loads, the centroid cgx/cgy, X11/Y11,
        /// AXLOD and PILES. It writes pmax and pmin for pile i, stores the governing factored load
        /// in pult[i] and raises pmaxx. The returned Piled carries a diagnostic copy, filled only
        /// when the ipr argument is 14 (pmaxx only when it is 24).
        /// </summary>
        private Piled PILELD(int i, int ipr)
        {
            double AXDL = 0;
            double LMOM = 0;
            double DMOM = 0;
            double WMOM = 0;
            double TOTLL = 0;
            double ELDX = 0;
            double ELLX = 0;
            double ellxr = 0;
            double ELWX = 0;
            double DLX = 0;
            double LLX = 0;
            double LLXR = 0;
            double WLX = 0;
            double TOTDL = 0;
            double ELDY = 0;
            double ELLY = 0;
            double ellyr = 0;
            double ELWY = 0;
            double DLY = 0;
            double LLY = 0;
            double LLYR = 0;
            double WLY = 0;
            double TOTECC = 0;
            double AXLL = 0;
            double p10 = 0;
            double p9 = 0;
            double p8 = 0;
            double p7 = 0;
            double p6 = 0;
            double p5 = 0;
            double p3 = 0;
            double p4 = 0;
            double p2 = 0;
            double p1 = 0;
            double WMOM3 = 0;
            double WMOM2 = 0;
            double WMOM1 = 0;
            double WMOM4 = 0;

            Piled objPiled = new Piled();
            if (ipr == 14)
            {
                objPiled.PileHead = "HERE IS PILELD";
            }
            if (ipr == 14)
            {
                objPiled.wdl = wdl;
                objPiled.WLL = WLL;
                objPiled.wllr = wllr;
                objPiled.WWL = WWL;
                objPiled.X11 = X11;
                objPiled.Y11 = Y11;
                objPiled.bmydl = bmydl;
                objPiled.bmyll = bmyll;
                objPiled.bmydl = bmyllr;
                objPiled.bmyll = bmywl;
                objPiled.bmxdl = bmxdl;
                objPiled.bmxll = bmxll;
                objPiled.bmxllr = bmxllr;
                objPiled.bmxwl = bmxwl;
                objPiled.cgx = cgx;
                objPiled.cgy = cgy;
                objPiled.bmxllr = x[i];
                objPiled.bmxwl = y[i];
            }

            // When every pile shares one x coordinate, X11 is 0 and these moment terms stay 0.
            // Each moment is spread as M·12·(xi − cgx)/X11; the factor 12 turns kip-ft into kip-in
            // to match inch coordinates. Example: four piles at (±18, ±18) give cgx 0 and X11
            // 1296, so bmydl 10 gives DLY = 10·12·18/1296 ≈ 1.67 kips at x = 18 and −1.67 at x =
            // −18.
            if (0d != X11)
            {
                DLY = bmydl * 12d * (x[i] - cgx) / X11;
                LLY = bmyll * 12d * (x[i] - cgx) / X11;
                LLYR = bmyllr * 12d * (x[i] - cgx) / X11;
                WLY = bmywl * 12d * (x[i] - cgx) / X11;
                if (ipr == 14)
                {
                    objPiled.DLY = DLY;
                    objPiled.LLY = LLY;
                    objPiled.LLYR = LLYR;
                    objPiled.WLY = WLY;
                }

                // The column acts at the origin, so a load W there is eccentric by −cgx from the
                // group centroid. W·(−cgx) is the extra moment, distributed the same way as the
                // applied moments. These terms vanish when the centroid sits at the origin.
                ELDY = -wdl * cgx * (x[i] - cgx) / X11;
                ELLY = -WLL * cgx * (x[i] - cgx) / X11;
                ellyr = -wllr * cgx * (x[i] - cgx) / X11;
                ELWY = -WWL * cgx * (x[i] - cgx) / X11;
            }
            // Same distribution about the other axis: X-axis moments use y offsets over Y11, and
            // the X eccentricity terms use −cgy.
            if (0d != Y11)
            {
                DLX = bmxdl * 12d * (y[i] - cgy) / Y11;
                LLX = bmxll * 12d * (y[i] - cgy) / Y11;
                LLXR = bmxllr * 12d * (y[i] - cgy) / Y11;
                WLX = bmxwl * 12d * (y[i] - cgy) / Y11;
                if (ipr == 14)
                {
                    objPiled.DLX = DLX;
                    objPiled.LLX = LLX;
                    objPiled.LLXR = LLXR;
                    objPiled.WLX = WLX;
                }

                ELDX = -wdl * cgy * (y[i] - cgy) / Y11;
                ELLX = -WLL * cgy * (y[i] - cgy) / Y11;
                ellxr = -wllr * cgy * (y[i] - cgy) / Y11;
                ELWX = -WWL * cgy * (y[i] - cgy) / Y11;
                if (ipr == 14)
                {
                    objPiled.ELDX = ELDX;
                    objPiled.ELLX = ELLX;
                    objPiled.ellxr = ellxr;
                    objPiled.ELWX = ELWX;
                }
            }
            // wd1 and wl1 are the per-pile shares of dead load and of dead plus wind. They feed
            // the dead-only and dead-plus-wind cases below, not AXLOD.
            double wd1 = wdl / PILES;
            double wl1 = (wdl + WWL) / PILES;

            // TOTECC sums every eccentricity term, live and wind included, and enters each
            // full-load case p2 to p5 unchanged by the wind sign.
            TOTECC = ELDX + ELLX + ellxr + ELWX + ELDY + ELLY + ellyr + ELWY;
            if (ipr == 14)
            {

                objPiled.TOTECC = TOTECC;
                objPiled.ELDY = ELDY;
                objPiled.ELLY = ELLY;
                objPiled.ellyr = ellyr;
                objPiled.ELWY = ELWY;
                objPiled.AXLOD = AXLOD;
                objPiled.PILES = PILES;
            }
            // p1 is the even share, e.g. 100 kips over 4 piles gives 25. p2 to p5 add every moment
            // share and take all four sign pairs of the wind shares, so each pile sees the worst
            // wind direction.
            p1 = AXLOD/PILES;
            p2 = p1 + DLX + DLY + LLX + LLXR + LLY + LLYR + TOTECC + WLX + WLY;
            p3 = p1 + DLX + DLY + LLX + LLXR + LLY + LLYR + TOTECC - WLX + WLY;
            p4 = p1 + DLX + DLY + LLX + LLXR + LLY + LLYR + TOTECC + WLX - WLY;
            p5 = p1 + DLX + DLY + LLX + LLXR + LLY + LLYR + TOTECC - WLX - WLY;
            // p6 is dead load alone. p7 to p10 are dead plus wind, again with all four wind sign
            // pairs.
            p6 = wd1 + DLX + DLY;
            p7 = wl1 + DLX + DLY + WLX + WLY;
            p8 = wl1 + DLX + DLY - WLX + WLY;
            p9 = wl1 + DLX + DLY + WLX - WLY;
            p10 = wl1 + DLX + DLY - WLX - WLY;
            if (ipr == 14)
            {
                objPiled.P1 = p1;
                objPiled.P2 = p2;
                objPiled.P3 = p3;
                objPiled.P4 = p4;
                objPiled.P5 = p5;
                objPiled.P6 = p6;
                objPiled.P7 = p7;
                objPiled.P8 = p8;
                objPiled.P9 = p9;
                objPiled.P10 = p10;
            }

            // pmax and pmin start from p2 and take the extreme value over p3 to p6.
            this.pmax = p2;

            if (p3 > this.pmax)
            {
                this.pmax = p3;
            }

            if (p4 > this.pmax)
            {
                this.pmax = p4;
            }

            if (p5 > this.pmax)
            {
                this.pmax = p5;
            }

            if (p6 > this.pmax)
            {
                this.pmax = p6;
            }

            // The dead-plus-wind cases count only when some wind load or wind moment is positive.
            // The single | evaluates all three tests, which gives the same result here as ||.
            if (0d < WWL | 0d < bmywl | 0d < bmxwl)
            {
                if (p7 > this.pmax)
                {
                    this.pmax = p7;
                }

                if (p8 > this.pmax)
                {
                    this.pmax = p8;
                }

                if (p9 > this.pmax)
                {
                    this.pmax = p9;
                }

                if (p10 > this.pmax)
                {
                    this.pmax = p10;
                }
            }

            this.pmin = p2;

            if (p3 < this.pmin)
            {
                this.pmin = p3;
            }

            if (p4 < this.pmin)
            {
                this.pmin = p4;
            }

            if (p5 < this.pmin)
            {
                this.pmin = p5;
            }

            if (p6 < this.pmin)
            {
                this.pmin = p6;
            }

            if (0d < WWL | 0d < bmywl | 0d < bmxwl)
            {
                if (p7 < this.pmin)
                {
                    this.pmin = p7;
                }

                if (p8 < this.pmin)
                {
                    this.pmin = p8;
                }

                if (p9 < this.pmin)
                {
                    this.pmin = p9;
                }

                if (p10 < this.pmin)
                {
                    this.pmin = p10;
                }
            }

            // Unfactored per-pile components for the factored combinations: each is the axial
            // share plus that load type's moment and eccentricity shares. Example: wdl 80 kips on
            // 4 piles with DLX + DLY = 1.67 and no eccentricity gives TOTDL = 20 + 1.67 = 21.67.
            AXDL = wdl/PILES;
            DMOM = DLX + DLY + ELDX + ELDY;
            TOTDL = AXDL + DMOM;
            if (ipr == 14)
            {
                objPiled.AXDL = AXDL;
                objPiled.DMOM = DMOM;
                objPiled.TOTDL = TOTDL;
            }

            // Live and roof live are kept apart because the factored combinations weight them
            // differently.
            AXLL = WLL/PILES;
            double AXLLR = wllr/PILES;
            LMOM = LLX + LLY + ELLX + ELLY;
            double LMOMR = LLXR + LLYR + ellxr + ellyr;
            TOTLL = AXLL + LMOM;
            double TOTLLR = AXLLR + LMOMR;
            if (ipr == 14)
            {
                objPiled.AXLL = AXLL;
                objPiled.LMOM = LMOM;
                objPiled.TOTLL = TOTLL;
            }

            double AXWL = WWL/PILES;

            // The wind moment share comes from whichever sign pair has the largest magnitude. WMOM
            // keeps its sign when WMOM2, WMOM3 or WMOM4 wins, and holds the absolute value when
            // WMOM1 wins.
            WMOM1 = ELWX + ELWY + WLX + WLY;
            WMOM2 = ELWX + ELWY - WLX + WLY;
            WMOM3 = ELWX + ELWY + WLX - WLY;
            WMOM4 = ELWX + ELWY - WLX - WLY;
            WMOM = System.Math.Abs(WMOM1);
            if (System.Math.Abs(WMOM2) > System.Math.Abs(WMOM))
            {
                WMOM = WMOM2;
            }
            if (System.Math.Abs(WMOM3) > System.Math.Abs(WMOM))
            {
                WMOM = WMOM3;
            }
            if (System.Math.Abs(WMOM4) > System.Math.Abs(WMOM))
            {
                WMOM = WMOM4;
            }
            if (ipr == 14)
            {
                objPiled.WMOM = WMOM;
                objPiled.WMOM1 = WMOM1;
                objPiled.WMOM2 = WMOM2;
                objPiled.WMOM3 = WMOM3;
                objPiled.WMOM4 = WMOM4;
            }

            // TOTWL always adds the wind moment share as a positive amount, so wind never lowers
            // the factored load.
            double TOTWL = AXWL + System.Math.Abs(WMOM);

            // Six factored combinations. Example: TOTDL 30, TOTLL 20, no roof live or wind gives
            // PU1 42, PU2 68, PU3 56, PU4 36, PU5 56, PU6 27.
            PU1 = 1.4*TOTDL;
            PU2 = 1.2*TOTDL + 1.6*TOTLL + 0.5d*TOTLLR;
            PU3 = 1.2*TOTDL + 1.6*TOTLLR + 1d*TOTLL;
            PU4 = 1.2*TOTDL + 1.6*TOTLLR + 0.8d*TOTWL;
            PU5 = 1.2*TOTDL + 1.6*TOTWL + TOTLL + 0.5d*TOTLLR;
            PU6 = 0.9*TOTDL + 1.6*TOTWL;
            // pult[i] becomes the largest of the six; in the example above that is 68.
            pult[i] = PU1;
            if (PU2 > pult[i])
            {
                pult[i] = PU2;
            }

            if (PU3 > pult[i])
            {
                pult[i] = PU3;
            }

            if (PU4 > pult[i])
            {
                pult[i] = PU4;
            }

            if (PU5 > pult[i])
            {
                pult[i] = PU5;
            }

            if (PU6 > pult[i])
            {
                pult[i] = PU6;
            }
            if (ipr == 14)
            {
                objPiled.PULT = pult[i];
            }
            // pmaxx keeps the largest pult over all piles of this pass. OLDReport resets it to 0
            // before its pile loop.
            if (pmaxx < pult[i])
            {
                pmaxx = pult[i];
            }
            if (ipr == 24)
            {
                objPiled.pmaxx = pmaxx;
            }
            return objPiled;
        }
        #endregion

        #region OLDReport
        /// <summary>
        /// Runs the whole pile cap design for the piles and loads in ser and returns the filled
        /// ReportText. It returns early when ir is 1 (loads only), when the column is too small for
        /// bearing, or when flexure needs more steel than the limit allows; otherwise funcLast
        /// finishes the report. Passes are joined by goto: label10d recomputes loads, label40d
        /// recomputes cap weight after a depth change, and label2366 starts the shear checks.
        /// </summary>
        public ReportText OLDReport( clsSerialize ser )
        {
            // Shared warning flag on clsCommon, cleared here and raised by the spacing checks.
            clsCommon.IsWarning = false;
            this.serialize = ser;
            this.unit = serialize.SystemOfUnit.ToUpper();
            // ir = 1 makes the method stop after the first pile load table.
            Int16 ir = serialize.IR;
            this.ReportResult.Piles.IR = ir;
            // Bar tables must be filled before the bar search reads them.
            rebarinfo(unit);
            ReportResult.Piles.SystemOfUnit = serialize.SystemOfUnit;
            ReportResult.Piles.FileDate = serialize.FileDate;
            ReportResult.Piles.Title = serialize.Title;
            // PILES and npiles hold the same count; the coordinate arrays are sized to it.
            npiles = serialize.ListPiles.Count;
            PILES = npiles;

            this.x = new double[npiles ];
            this.y = new double[npiles ];
            for (int i = 0; i < npiles; i++)
            {
                // When ifLAG or ICHK equals 1, the input coordinates are not read. x and y were
                // just allocated, so the report lists zeros and the design runs with every pile at
                // the origin.
                if(ifLAG == 1d || ICHK == 1d)
                {
                    this.ReportResult.Piles.ListPiles.Add(new clsSerialize.Piles { XCordinate =this.x[i], YCordinate=this.y[i] });
                }
                else
                { 
                    this.xtemp = this.serialize.ListPiles.ElementAtOrDefault(i).XCordinate;
                    this.ytemp = this.serialize.ListPiles.ElementAtOrDefault(i).YCordinate;
                    // Only "FPS" copies the coordinates and "SI" converts mm to inches. Any other
                    // unit leaves them 0.
                    if (this.unit == "FPS")
                    {
                        this.x[i] = this.xtemp;
                        this.y[i] = this.ytemp;
                    }
                    if (this.unit == "SI")
                    {
                        this.x[i] = this.xtemp/25.4;
                        this.y[i] = this.ytemp/25.4;
                    }
                    // The raw input is moved 0.0001 away from zero before Converter.Left cuts its
                    // text to six characters (three for a zero coordinate), so a value stored just
                    // under its written form keeps its last digit. The report keeps input units,
                    // rounded to 2 decimals.
                    this.xx1 = this.xtemp+0.0001;
                    this.yy1 = this.ytemp+0.0001;
                    if (this.x[i] < 0d)
                    {
                        this.xx1 = this.xtemp-0.0001;
                    }
                    if (this.y[i] < 0d)
                    {
                        this.yy1 = this.ytemp-0.0001;
                    }
                    this.xx = Converter.Left(this.xx1.ToString(), 6);
                    this.yy = Converter.Left(this.yy1.ToString(), 6);
                    if (this.x[i] == 0d)
                    {
                        this.xx = Converter.Left(this.xx1.ToString(), 3);
                    }
                    if (this.y[i] == 0d)
                    {
                        this.yy = Converter.Left(this.yy1.ToString(), 3);
                    }

                    this.ReportResult.Piles.ListPiles.Add(new clsSerialize.Piles { XCordinate = Math.Round( Converter.ToDouble(this.xx), 2), YCordinate = Math.Round( Converter.ToDouble(this.yy), 2) });
                }
            }

            // ICHK is cleared after the coordinates are listed, so a later call reads the input
            // coordinates unless ICHK is set again.
            this.ICHK = 0d;

            CenterGravityPile objCenterGravity = null;
            double sumXPos = 0d;
            double sumYPos = 0d;
            double sumXNeg = 0d;
            double sumYNeg = 0d;
            double totx = 0d;
            double toty = 0d;
            int nextPile = 0;
            int lastPile = 0;
            double clearDistance = 0d;
            int colError = 0;
            double capWeight = 0d;
            double pi = 0d;
            double vuSI = 0d;
            double VUTY = 0d;
            double MUYN = 0d;
            double MUYP = 0d;
            double VUONY = 0d;
            double VUOPY = 0d;
            double VUOY = 0d;
            double MYP = 0d;
            double MYN = 0d;
            double DX = 0d;
            double ASY1 = 0d;
            double ASY2 = 0d;
            double ASY3 = 0d;
            double ASY4 = 0d;
            double ASX1 = 0d;
            double ASX2 = 0d;
            double ASX3 = 0d;
            double ASX4 = 0d;
            int lowX = 0;
            int lowY = 0;
            
            // Loads are read only when ifLAG is not 1; otherwise the load fields keep whatever
            // they already held.
            if (ifLAG != 1d)
            {
                if (unit == "FPS")
                {
                    this.wdl = serialize.WDeadLoad;
                    this.WLL = serialize.WLiveLoad;
                    this.wllr = serialize.WRoofLiveLoad;
                    this.WWL = serialize.WWindLoad;
                }
                if (unit == "SI")
                {
                    // SI loads go from kN to kips by dividing by 4.448; FPS loads are taken as
                    // kips.
                    this.wdl = serialize.WDeadLoad /4.448;
                    this.WLL = serialize.WLiveLoad / 4.448;
                    this.wllr = serialize.WRoofLiveLoad / 4.448;
                    this.WWL = serialize.WWindLoad / 4.448;
                }
                // A zero or negative total load only adds a warning; the design still runs.
                double TOTWLU = wdl + WLL + wllr + WWL;
                if (TOTWLU <= 0D)
				{
                    this.ReportResult.WarnWorkingLoad.Add("TOTAL AXIAL LOAD CAN NOT BE ZERO");
				}

                // The report shows loads in the input unit, with the text cut to five characters.
                if (unit == "FPS")
                {
                    this.WDL1 =Converter.Left(wdl.ToString(),5);
                    wll1 = Converter.Left(WLL.ToString(),5);
                    this.wllr1 = Converter.Left(this.wllr.ToString(),5);
                    this.wwl1 = Converter.Left(this.WWL.ToString(),5);
                }
                if (unit == "SI")
                {
                    WDL1 = Converter.Left(this.serialize.WDeadLoad.ToString(),5);
                    this.wll1 = Converter.Left(this.serialize.WLiveLoad.ToString(), 5);
                    this.wllr1 = Converter.Left(this.serialize.WRoofLiveLoad.ToString(), 5);
                    this.wwl1 = Converter.Left(this.serialize.WWindLoad.ToString(), 5);
                }
                ReportResult.Piles.WDeadLoad = Converter.ToDouble(this.WDL1);
                ReportResult.Piles.WLiveLoad = Converter.ToDouble(this.wll1);
                ReportResult.Piles.WRoofLiveLoad = Converter.ToDouble(this.wllr1);
                ReportResult.Piles.WWindLoad = Converter.ToDouble(this.wwl1);

                // WDL1 now holds the dead load in kips without cap weight. label40d rebuilds wdl
                // from it on every pass.
                this.WDL1 = this.wdl.ToString();

                if (unit == "FPS")
                {
                    this.bmxdl = serialize.BXDeadLoad;
                    this.bmxll = serialize.BXLiveLoad;
                    this.bmxllr = serialize.BXRoofLiveLoad;
                    this.bmxwl = serialize.BXWindLoad;

                }
                if (unit == "SI")
                {
                    // SI moments go from kN-m to kip-ft by dividing by 1.356.
                    this.bmxdl = serialize.BXDeadLoad / 1.356d;
                    this.bmxll = serialize.BXLiveLoad / 1.356d;
                    this.bmxllr = serialize.BXRoofLiveLoad / 1.356d;
                    this.bmxwl = serialize.BXWindLoad / 1.356d;
                }

                if (unit == "FPS")
                {
                    this.bmydl = serialize.BYDeadLoad;
                    this.bmyll = serialize.BYLiveLoad;
                    this.bmyllr = serialize.BYRoofLiveLoad;
                    this.bmywl = serialize.BYWindLoad;
                }
                if (unit == "SI")
                {
                    this.bmydl = serialize.BYDeadLoad / 1.356d;
                    this.bmyll = serialize.BYLiveLoad / 1.356d;
                    this.bmyllr = serialize.BYRoofLiveLoad / 1.356d;
                    this.bmywl = serialize.BYWindLoad / 1.356d;
                }

                // The report echoes moments in the input unit: converted values for FPS, raw input
                // for SI.
                if (unit == "FPS")
                {
                    this.ReportResult.Piles.BXDeadLoad = this.bmxdl;
                    this.ReportResult.Piles.BXLiveLoad = this.bmxll;
                    this.ReportResult.Piles.BXRoofLiveLoad = this.bmxllr;
                    this.ReportResult.Piles.BXWindLoad = this.bmxwl;
                    this.ReportResult.Piles.BYDeadLoad = this.bmydl;
                    this.ReportResult.Piles.BYLiveLoad = this.bmyll;
                    this.ReportResult.Piles.BYRoofLiveLoad = this.bmyllr;
                    this.ReportResult.Piles.BYWindLoad = this.bmywl;
                }
                if (unit == "SI")
                {
                    this.ReportResult.Piles.BXDeadLoad = serialize.BXDeadLoad;
                    this.ReportResult.Piles.BXLiveLoad = serialize.BXLiveLoad;
                    this.ReportResult.Piles.BXRoofLiveLoad = serialize.BXRoofLiveLoad;
                    this.ReportResult.Piles.BXWindLoad = serialize.BXWindLoad;
                    this.ReportResult.Piles.BYDeadLoad = serialize.BYDeadLoad;
                    this.ReportResult.Piles.BYLiveLoad = serialize.BYLiveLoad;
                    this.ReportResult.Piles.BYRoofLiveLoad = serialize.BYRoofLiveLoad;
                    this.ReportResult.Piles.BYWindLoad = serialize.BYWindLoad;
                }
                // pcap is the allowable pile load in kips. Zero or less only adds a warning, but
                // then any pile with a positive load is flagged CHECK.
                this.pcap = 0d;
               
                this.pcaptemp = serialize.WCapacity;



                if (this.unit == "FPS")
                {
                    this.pcap = this.pcaptemp;
                }
                if (this.unit == "SI")
                {
                    this.pcap = this.pcaptemp / 4.448;
                }
                if (this.pcap <= 0d)
                {
                    this.ReportResult.WarnWorkingLoad.Add("THIS VALUE CAN NOT BE ZERO");
                }

            }
            // Load pass. It is entered first by fall-through and again from label40d each time the
            // cap weight changes. A fresh CenterGravityPile collects this pass's tables and
            // warnings.
            label10d:
            objCenterGravity = new CenterGravityPile();
            sumXPos = 0d;
            sumYPos = 0d;
            sumXNeg = 0d;
            sumYNeg = 0d;
            // Total service load. After the first cap weight is added, wdl carries it, so the pile
            // loads grow with the cap.
            totload = this.wdl + this.WLL + this.wllr + this.WWL;
            if (this.ipr == 12d)
            {
                objCenterGravity.TotLoad = this.totload.ToString();
                objCenterGravity.WDL = this.wdl.ToString();
                objCenterGravity.WLL = this.WLL.ToString();
                objCenterGravity.WWL = this.WWL.ToString();
            }

            lastPile = 0;
            // Centre-to-centre spacing check, run once. Every pair is compared, and pairs closer
            // than 36 in add a warning; coincident piles (distance 0) are skipped. The SI message
            // quotes 915 mm for the same 36 in limit.
            if (IDIST != 1D)
			{
				lastPile = npiles;

				for (int pile1 = 0; pile1 < lastPile; pile1++)
				{
					nextPile = pile1 + 1;
					if (nextPile != lastPile)
					{
						for (int pile2 = nextPile; pile2 < lastPile; pile2++)
						{
							double distX = Math.Abs(x[pile1] - x[pile2]);
                            double distY = Math.Abs(y[pile1] - y[pile2]);
							double dist = Math.Sqrt(distX * distX + distY * distY);
							if (dist != 0D)
							{
                                if (dist < 36D && unit == "FPS")
                                {
                                    objCenterGravity.WarningPileCenter.Add("THE CENTER TO CENTER DISTANCE BETWEEN PILES " + (pile1 + 1) + " AND " + (pile2 + 1) + " IS LESS THAN THE MINIMUM OF 36.0 INCHES. THIS MAY CAUSE REDUCTION OF PILE CAPACITIES. CHECK/REVISE THE PILE COORDINATES.");                                    
                                    clsCommon.IsWarning = true;
                                }
								if (dist < 36D && unit == "SI")
                                {
                                    objCenterGravity.WarningPileCenter.Add("THE CENTER TO CENTER DISTANCE BETWEEN PILES " + (pile1 + 1) + " AND " + (pile2 + 1) + " IS LESS THAN THE MINIMUM OF 915 mm. THIS MAY CAUSE REDUCTION OF PILE CAPACITIES. CHECK/REVISE THE PILE COORDINATES.");                                    
                                    clsCommon.IsWarning = true;
                                }
							}
						}
					}
				}
			}

			IDIST = 1D;

			// Positive and negative coordinates are summed separately and added back, so cgx and
			// cgy are simply the mean coordinates. Example: piles at x = −18, 18 and 36 give cgx =
			// 36 / 3 = 12.
			for (int ipile = 0; ipile < npiles; ipile++)
			{
				if (x[ipile] >= 0D)
				{
					sumXPos = sumXPos + x[ipile];
				}

				if (y[ipile] >= 0D)
				{
					sumYPos = sumYPos + y[ipile];
				}

				if (x[ipile] < 0D)
				{
					sumXNeg = sumXNeg + x[ipile];
				}

				if (y[ipile] < 0D)
				{
					sumYNeg = sumYNeg + y[ipile];
				}
            }

			totx = sumXPos + sumXNeg;
			toty = sumYPos + sumYNeg;

			cgx = totx / PILES;
			cgy = toty / PILES;

			BMX2 = totload * cgy;
			BMY2 = totload * cgx;

			// X11 and Y11 are rebuilt on each pass from the centroid just found. Example: four
			// piles at (±18, ±18) give X11 = Y11 = 4 · 18² = 1296.
			X11 = 0D;
			Y11 = 0D;
			for (int ipile = 0; ipile < npiles; ipile++)
			{
				X11 = X11 + (x[ipile] - cgx) * (x[ipile] - cgx);
				Y11 = Y11 + (y[ipile] - cgy) * (y[ipile] - cgy);
				if (ipr == 12D)
				{
                    objCenterGravity.Eccentricity.Add(new ArrayTable { Column1 = X11.ToString(), Column2 = Y11.ToString(), Column3 = x[ipile].ToString(), Column4 = y[ipile].ToString() });
				}
			}

			// The per-pile arrays and pmaxx are reset so that each pass reflects the current cap
			// weight.
			pmaxx = 0D;
            pmx = new double[npiles];
            P = new double[npiles];
            MES = new double[npiles];
            pmn = new double[npiles];
            pult = new double[npiles];
            List<Piled> objPiledList = new List<Piled>();
            List<ArrayTable> MaxMinWorkLoad = new List<ArrayTable>();
            
			// Each pile goes through PILELD. Its pmax and pmin come back in fields and are copied
			// before the next call overwrites them.
			for (int ipile = 0; ipile < npiles; ipile++)
			{
				AXLOD = totload;
                objPiledList.Add(PILELD(ipile, Converter.ToInt(this.ipr)));
                if (this.ipr == 12D)
                {
                    MaxMinWorkLoad.Add(new ArrayTable {Column1 = ipile.ToString(), Column2 = pmax.ToString(), Column3 = pmin.ToString() });
                }
				pmx[ipile] = pmax;
				P[ipile] = pmax;
				pmn[ipile] = pmin;

				MES[ipile] = 0D;
				// A pile is flagged when either service extreme is over capacity, or when it has
				// uplift.
				double pcapCheck = pcap;
				if (pmax > pcapCheck)
				{
					MES[ipile] = 1D;
				}
				if (pmin > pcapCheck)
				{
					MES[ipile] = 1D;
				}
				if (pmin < 0D)
				{
					MES[ipile] = 1D;
				}
			}
            // This pass's PILELD diagnostics and max/min table travel with its CenterGravityPile.
            objCenterGravity.PiledList.Add(objPiledList);
            objCenterGravity.MaxMinWorkLoad.Add(MaxMinWorkLoad);
			if (ipr == 9d)
			{
                objCenterGravity.Ianal1 = Ianal1.ToString();
                objCenterGravity.IANAL = IANAL.ToString();
			}
			// Routing. On the first design pass, once the cap weight has been added (IANAL 1), the
			// table and geometry are skipped and the shear checks run on the new loads. The
			// heading says cap weight is excluded only while Ianal1 is 0.
			if (Ianal1 == 0D)
			{
				if (IANAL == 1D)
				{
					goto label2366;
				}
                objCenterGravity.WorkLoadHeading = "PILE LOADS EXCLUDING THE CAP WEIGHT";
			}
			else
			{
                objCenterGravity.WorkLoadHeading  = "PILE LOADS INCLUDING THE CAP WEIGHT";
			}

			// Centroid shown in input units, rounded to 2 decimals.
			if (unit == "FPS")
			{
                objCenterGravity.CGX  = System.Math.Round(cgx,2).ToString();
                objCenterGravity.CGY  = System.Math.Round(cgy,2).ToString();
			}
			if (unit == "SI")
			{
				objCenterGravity.CGX = System.Math.Round(cgx * 25.4D,2).ToString();
                objCenterGravity.CGY  = System.Math.Round(cgy * 25.4D,2).ToString();
			}

			// Capacity text for the report: the value is nudged up by 0.0001 and cut to four
			// characters. pcaptemp is raised again on every pass through here.
			pcaptemp = pcaptemp + 0.0001D;

			ReportResult.Piles.WCapacity = Converter.ToDouble( Converter.Left(pcaptemp.ToString(),4));

			// Work-load table. Whole-number loads are raised by 1e-06, SI values become kN
			// (×4.448), and the text is floored to 2 decimals: 25.678 gives 25.67, and −3.456
			// gives −3.46 because Floor moves negatives down.
			for (int ipile = 0; ipile < npiles; ipile++)
			{
				string status = "O.K.";

				if (MES[ipile] == 1D)
				{
					status = "CHECK";
				}

                // Each pile's 0/1 status is also stored as text on PilerersTmp.
                ReportResult.PilerersTmp.PileLoad.Add(MES[ipile].ToString());

				string strMax = pmx[ipile].ToString();
				string strMin = pmn[ipile].ToString();
				double floorMax = Math.Floor(pmx[ipile]);

				if (floorMax == pmx[ipile])
				{
					pmx[ipile] = pmx[ipile] + 1e-06;
				}

				double floorMin = Math.Floor(pmn[ipile]);

				if (floorMin == pmn[ipile])
				{
					pmn[ipile] = pmn[ipile] + 1e-06;
				}

				if (unit == "SI")
				{
					strMax = (pmx[ipile] * 4.448).ToString();
					strMin = (pmn[ipile] * 4.448).ToString();
				}

				strMax = System.Convert.ToString(Math.Floor(Converter.ToDouble( strMax)*Math.Pow(10,2))/Math.Pow(10,2));
				strMin = System.Convert.ToString(Math.Floor(Converter.ToDouble( strMin)*Math.Pow(10,2))/Math.Pow(10,2));

                objCenterGravity.ListWorkLoad.Add(new ArrayTable {Column1 = (ipile+1).ToString(), Column2 = String.Format("{0:N2}", Converter.ToDouble(strMax)), Column3 = String.Format("{0:N2}", Converter.ToDouble(strMin)), Column4 = status });
			}

            if (ipr == 12d)
            {
                objCenterGravity.Ianal1 = Ianal1.ToString();
            }
			// Clear-gap check between pile faces, run once Ianal1 is non-zero and the pile
			// diameter is known. A centre distance minus pdiam under 24 in adds a warning (610 mm
			// in the SI text). Example: centres 30 in apart with pdiam 12 leave an 18 in gap.
			if (Ianal1 != 0 )
			{
				nextPile = 0;
				lastPile = npiles;

				for (int pile1 = 0; pile1 < lastPile; pile1++)
				{
					nextPile = pile1 + 1;
					if (nextPile != lastPile)
					{
						for (int pile2 = nextPile; pile2 < lastPile; pile2++)
						{
							double gapX = Math.Abs(x[pile1] - x[pile2]);
							double gapY = Math.Abs(y[pile1] - y[pile2]);
							double gap = Math.Sqrt(gapX * gapX + gapY * gapY) - pdiam;
						    if (gap < 24D && unit == "FPS")
						    {
						        objCenterGravity.Warnings.Add( "THE OUTSIDE TO OUTSIDE DISTANCE BETWEEN PILES " + (pile1 + 1) +
						                                       " AND " + (pile2 + 1) +
						                                       " IS LESS THAN THE MINIMUM OF 24.0 INCHES. THIS MAY CAUSE REDUCTION OF PILE CAPACITIES .DUE TO THE PROXIMITY OF PILES. REVISE PILE COORDINATES/DIAMETER AND TRY AGAIN.");
						        clsCommon.IsWarning = true;
						    }
						    if (gap < 24D && unit == "SI")
						    {
						        objCenterGravity.Warnings.Add( "THE OUTSIDE TO OUTSIDE DISTANCE BETWEEN PILES " + (pile1 + 1) +
						                                       " AND " + (pile2 + 1) +
						                                       " IS LESS THAN THE MINIMUM OF 610 MM. THIS MAY CAUSE REDUCTION OF PILE CAPACITIES .DUE TO THE PROXIMITY OF PILES. REVISE PILE COORDINATES/DIAMETER AND TRY AGAIN.");
							
						        clsCommon.IsWarning = true;
						    }
						}
					}
				}
			}

			// Uplift warnings. On the final pass the text adds that uplift is left out of the
			// flexural design, so top steel is needed.
			for (int ipile = 0; ipile < npiles; ipile++)
			{
				if (pmn[ipile] < 0D && Ianal1 == 1D)
				{
                    objCenterGravity.Warnings.Add("PILE NUMBER " + (ipile + 1) + " HAS UPLIFT. CHECK THE UPLIFT RESISTANCE. THE UPLIFT IS NOT CONSIDERED IN THE PILE CAP FLEXURAL DESIGN. REBAR WILL BE REQUIRED FOR TOP OF THE PILE CAP.");
				}
				if (pmn[ipile] < 0D && Ianal1 == 0D)
				{
                    objCenterGravity.Warnings.Add("PILE NUMBER " + (ipile + 1) + " HAS UPLIFT. CHECK THE UPLIFT RESISTANCE");
				}
			}
			// ir = 1 ends the run after the load table of the first pass.
			if (ir == 1)
			{
                ReportResult.GPileList.Add(objCenterGravity);
                return ReportResult;
			}


            // Final pass: geometry is skipped and control goes straight to the shear checks, which
            // now print Vu/Vc instead of deepening the cap.
            if (Ianal1 != 0D && Ianal1 == 1D)
            {
                ReportResult.GPileList.Add(objCenterGravity);
                goto label2366;
            }

			if (ipr == 12d)
            {
                ReportResult.LABLE3699 = "THIS IS AT LABLE 3699";
            }

			// Cap depth in inches; 0 or negative means 12 in.
			if (unit == "FPS")
			{
				depth = serialize.PileCap;

				if (depth <= 0d)
				{
					depth = 12d;
				}
			}
			if (unit == "SI")
			{
				depth = serialize.PileCap / 25.4d;

				if (depth <= 0d)
				{
					depth = 12d;
				}
			}

            ReportResult.Piles.PileCap = depth;

			// Pile diameter in inches; 0 or negative means 8 in.
			pdiamtemp = serialize.PileDiameter;
			if (unit == "FPS")
			{
				pdiam = pdiamtemp;

				if (pdiam <= 0d)
				{
					pdiam = 8D;
				}
			}
			if (unit == "SI")
			{
				pdiam = pdiamtemp / 25.4;
				if (pdiam <= 0D)
				{
					pdiam = 8D;
				}
			}

			// The report echoes the pile diameter in input units; the ipr 12 diagnostic overwrites
			// it with the inch value.
			ReportResult.Piles.PileDiameter = unit == "FPS" ? this.pdiam : this.pdiamtemp;

            if (ipr == 12d)
            {
                this.ReportResult.Piles.PileDiameter = this.pdiam;
            }
			ifLG5 = 0;

            if (ipr == 12d) {
                this.ReportResult.Piles.IsCircular = serialize.IsCircular;
            }
            // Only 'Y' or 'y' marks the column as circular.
            if (serialize.IsCircular == 'Y' || serialize.IsCircular == 'y') {
                ifLG5 = 1;
            }

			ReportResult.CIRC = "NO";

			if (ifLG5 == 1)
			{
				ReportResult.CIRC = "YES";
			}

			// fc in psi (SI MPa divided by 0.006895), 3000 when zero.
			if (unit == "FPS")
			{
				fc  = serialize.ConcreteStrength;

				if (fc == 0D)
				{
					fc = 3000D;
				}
			}

			if (unit == "SI")
			{
				fc = serialize.ConcreteStrength / 0.006895D;

				if (fc == 0D)
				{
					fc = 3000D;
				}
			}

			ReportResult.Piles.ConcreteStrength = unit == "FPS" ? fc :  serialize.ConcreteStrength;
            fytemp = serialize.SteelStrength;
			// fy in psi, 60000 when zero. In SI, fytemp gets its default only after fy has been
			// computed, so the default does not change fy.
			if (unit == "FPS")
			{
				fy = fytemp;
				if (fy == 0D)
				{
					fy = 60000D;
				}
			}

			if (unit == "SI")
			{
				fy = fytemp / 0.006895;

				if (fy == 0D)
				{
					fy = 60000D;
				}

				if (fytemp == 0D)
				{
					fytemp = 59898.48;
				}
			}
			ReportResult.Piles.SteelStrength = unit == "FPS" ? fy :  serialize.SteelStrength;

				// Bearing check on the column: the required area is totload·1000 / (0.85 fc) in
				// in². Example: 200 kips with fc 3000 needs 200000 / 2550 ≈ 78.43 in², so an 8 × 8
				// in column (64 in²) stops the design here with an error.
				double areaReq = totload * 1000d / (fc * 0.85);
				double areaReqMM = areaReq * 25.4 * 25.4;

				xdimtemp = serialize.XColDimension;
				ydimtemp = serialize.YColDimension;

				if (unit == "FPS")
				{
					xdim = xdimtemp;
					ydim = ydimtemp;
				}

				if (unit == "SI")
				{
					// Column dimensions in inches; xdim and ydim feed every face distance and
					// every critical section.
					xdim = xdimtemp / 25.4d;
					ydim = ydimtemp / 25.4d;
				}

				// Col Dimension 
				double colArea = xdim * ydim;
				if (colArea < areaReq)
				{
                    // This pass's CenterGravityPile is still added, so its tables reach the caller
                    // along with the error.
                    ReportResult.GPileList.Add(objCenterGravity);
					ReportResult.Error = "GIVEN COL. DIMENSIONS AND LOADS EXCEED ALLOWABLE BEARING\n PRESSURE(ACI SECT. 10-15) - REVISE THE COL. DIMENSIONS.";
					if (unit == "FPS")
					{
						objCenterGravity.Areq = "MIN. REQUIRED COLUMN AREA (IN**2) = " + System.Convert.ToString(Math.Floor(areaReq * Math.Pow(10,2))/Math.Pow(10,2));
					}
					if (unit == "SI")
					{
						objCenterGravity.Areq  = "MIN. REQUIRED COLUMN AREA (MM**2) = " + System.Convert.ToString(Math.Floor(areaReqMM * Math.Pow(10,2))/Math.Pow(10,2));
					}

                    ReportResult.Error += "\n\n" + objCenterGravity.Areq;
                    return ReportResult;
				}

                ReportResult.Piles.XColDimension = unit == "FPS" ? this.xdim:this.xdimtemp;
                ReportResult.Piles.YColDimension = unit == "FPS" ? this.ydim : this.ydimtemp;

            // Cover in inches, 10 when zero. If the cover leaves no effective depth, the cap is
            // deepened once by 12 in.
            if (unit == "FPS")
                cover = serialize.RebarDistance;
			if (unit == "SI")
                cover = serialize.RebarDistance / 25.4;
			if (cover == 0D)
			{
				cover = 10D;
			}

            ReportResult.Piles.RebarDistance = cover;
			double depthCheck = depth - cover;

			if (depthCheck <= 0D)
			{
				depth = depth + 12D;
			}
			
            ReportResult.Piles.EdgeDistance = serialize.EdgeDistance;

			// Minimum edge distance from pile capacity: up to 160 kips gives 15 in, up to 240
			// gives 21 in, above that 27 in. A smaller given edge only adds a warning; the given
			// edge is still used for the plan size.
			if (unit == "FPS")
			{
				edge =  serialize.EdgeDistance;

				if (pcap <= 160D)
				{
					edge1 = 15D;
				}

				if (pcap > 160D && pcap <= 240D)
				{
					edge1 = 21D;
				}

				if (pcap > 240D)
				{
					edge1 = 27D;
				}

				if (ipr == 12d)
                {
                    ReportResult.Piles.EdgeDistance = edge1;
                }

                if (edge1 > serialize.EdgeDistance)
                {
                    objCenterGravity.WarningEdge.Add( String.Format("EDGE DISTANCE IS LESS THAN THE MIN. OF {0} Inches", edge1));
                }
			}

			if (unit == "SI")
			{
                edge = serialize.EdgeDistance / 25.4;

				if (pcap <= 160D)
				{
					edge1 = 15d;
				}

				if (pcap > 160D && pcap <= 240D)
				{
					edge1 = 21d;
				}

				if (pcap > 240D)
				{
					edge1 = 27d;
				}

                if (ipr == 12d)
                {
                    ReportResult.Piles.EdgeDistance = edge;
                }

				// SI compares the converted edge in inches and quotes the minimum in mm.
				if (edge1 > edge)
				{
					edge2 = edge1*25.4;

                    objCenterGravity.WarningEdge.Add(String.Format("EDGE DISTANCE IS LESS THAN THE MIN. OF {0} MM", edge2));
				}
			}
			// d1 starts at depth − cover and only grows from here. D2 is half of it: the distance
			// of the two-way critical section from the column face.
			d1 = depth - cover;
			D2 = d1/2;

			XMAX1 = 0d;
			XMAX2 = 0d;
			YMAX1 = 0d;
			YMAX2 = 0d;
			ifLG7 = 0d;
			ifLG9 = 0d;
			ifLG10 = 0d;
			ifLG18 = 0d;
			ifLG19 = 0d;
			ifLG20 = 0d;
			ifLG21 = 0d;
			ifLG3 = 0d;
			ifLG11 = 0d;

			// 1000 is a start value above any expected clear distance. It stays when no pile
			// centre lies beyond the column face.
			WX = 1000d;
			WY = 1000d;

			if (ipr == 9d)
			{
                objCenterGravity.Sect90 = "WE ARE AT SECT. 90 AGAIN";
			}

			clearDistance = 0D;

            List<ArrayTable> PileCapDimensionxy = new List<ArrayTable>();

			// One scan finds the outermost coordinate on each side and the nearest pile beyond
			// each column face. Piles with a zero coordinate, or inside the column width, are left
			// out of WX and WY.
			for (int ipile = 0; ipile < npiles; ipile++)
			{
				if (x[ipile] < 0D)
				{
					if (Math.Abs(x[ipile]) > Math.Abs(XMAX1))
					{
						XMAX1 = x[ipile];
					}
				}

				if (x[ipile] > 0D)
				{
					if (Math.Abs(x[ipile]) > Math.Abs(XMAX2))
					{
						XMAX2 = x[ipile];
					}
				} 

				if (y[ipile] < 0D)
				{
					if (Math.Abs(y[ipile]) > Math.Abs(YMAX1))
					{
						YMAX1 = y[ipile];
					}
				}

				if (y[ipile] > 0D)
				{   
					if (Math.Abs(y[ipile]) > Math.Abs(YMAX2))
					{   
						YMAX2 = y[ipile];
					}
				}               
                if (x[ipile] != 0D)
				{
					clearDistance = Math.Abs(x[ipile]) - xdim/2d;
					if (!(clearDistance <= 0d))
					{
						if (clearDistance < WX)
						{
							WX = clearDistance;
						}
						WX = Math.Abs(WX);
					}
				}

				if (y[ipile] != 0D)
				{
					clearDistance = Math.Abs(y[ipile]) - ydim/2d;
					if (!(clearDistance <= 0D))
					{
						if (clearDistance < WY)
						{
							WY = clearDistance;
						}
                        WY = Math.Abs(WY);
					}
				}
			}

            objCenterGravity.PileCapDimension.Add(PileCapDimensionxy);

			 // Example: outermost piles at x = −18 and 18 with a 15 in edge give xlen = 18 + 18 +
			 // 30 = 66 in.
			 xlen = System.Math.Abs(XMAX1) + XMAX2 + 2d * edge;
			 ylen = System.Math.Abs(YMAX1) + YMAX2 + 2d * edge;

			 colError = 0;

			// A column larger than the cap only produces a message; the design continues.
			if (xdim > xlen)
			{
				colError = 1;
			}
			if (ydim > ylen)
			{
				colError = 1;
			}
			if (colError == 1)
			{
				objCenterGravity.PileCapError = "COLUMN SIZE IS LARGER THAN PILE CAP DIMENSION.";
			}
			// Cap-weight entry. It is reached after the sizing pass, after any shear check that
			// deepened d1, and after the first flexure pass.
			label40d:;
			capWeight = 0;
			try
			{
				// Convert.ToInt32 throws OverflowException for NaN or a value outside the int
				// range; the catch then leaves capWeight at 0. The weight is 0.15 kips per ft³ of
				// cap: 66 × 66 × 24 / 1728 = 60.5 ft³, about 9.08 kips. Once Ianal1 is 1, the
				// rounded depth dd replaces d1 + cover.
				Convert.ToInt32((0.15d * (xlen * ylen * (d1 + cover) / 1728d)));
				capWeight = 0.15d * (xlen * ylen * (d1 + cover) / 1728d);

				if (Ianal1 == 1d)
				{
					capWeight = 0.15d * (xlen * ylen * dd / 1728d);
				}

			}
			catch
			{
			}

			// The dead load is rebuilt from its base value each time, so a new cap weight replaces
			// the previous one rather than adding to it.
			wdl = Converter.ToDouble( WDL1) + capWeight;

			if (ipr == 9d)
			{
                objCenterGravity.WTEMP = System.Convert.ToString(capWeight);
                objCenterGravity.d1 = System.Convert.ToString( d1);
			}
			// Setting IANAL makes the next load pass route straight to the shear checks.
			IANAL = 1d;
            ReportResult.GPileList.Add(objCenterGravity);
            goto label10d;

			// Shear design. D2 is recomputed because d1 may have grown since the last visit.
			label2366:;


            D2 = d1/2d;
			ifLG3 = 0d;

			// When the nearest pile is within d1 of the face, the CRSI one-way check is selected
			// for that direction.
			if (WX <= d1)
			{
				ifLX1 = 1d;
			}

			if (WY <= d1)
			{
				ifLY1 = 1d;
			}

			if (ipr == 9d)
			{
                ReportResult.ifLX1 = ifLX1;
                ReportResult.ifLX2 = ifLX2;
			}


			// A pile beyond the column face but no more than d1/2 past it sets ifLX2 or ifLY2,
			// selecting the CRSI two-way check. Piles on the column line or inside the column are
			// ignored.
			for (int ipile = 0; ipile < npiles; ipile++)
			{
                axi = System.Math.Abs(x[ipile]);
                AYI = System.Math.Abs(y[ipile]);
                D3X = xdim/2d + D2;
                D3Y = ydim/2d + D2;
                D2X = xdim/2d;
				D2Y = ydim/2d;
				if (ipr == 9d)
				{
                    ReportResult.axiAYI.Add(new ArrayTable { Column1 = ipile.ToString(), Column2 = axi.ToString(), Column3 = AYI.ToString() });
                    ReportResult.AXYD3XD3Y.Add(new ArrayTable { Column1 = axi.ToString(), Column2 = D3X.ToString(), Column3 = D3Y.ToString() });
				}

				if (axi != 0d && !(axi <= D2X))
				{
					if (D3X >= axi)
					{
						ifLX2 = 1d;
					}
					if (ipr == 9d)
					{
                        ReportResult.ifLXY2.Add(new ArrayTable { Column1 = ipile.ToString(), Column2 = ifLX2.ToString(), Column3 = "" });
					}
				}

                if (AYI > D2Y)
                {
                    if (AYI != 0d && !(AYI <= D2Y))
                    {
                        if (D3Y >= AYI)
                        {
                            ifLY2 = 1d;
                        }

                        if (ipr == 9d)
                        {
                            ReportResult.ifLXY2.Add(new ArrayTable { Column1 = ipile.ToString(), Column2 = ifLX2.ToString(), Column3 = "" });
                        }
                        if (ipr == 9d)
                        {
                            ReportResult.ifLX2ifLY2.Add(new ArrayTable { Column1 = ifLX2.ToString(), Column2 = ifLY2.ToString(), Column3 = "" });
                        }
                    }
                }
			}
			if (ipr == 9d)
			{
                ReportResult.xlen = this.xlen;
                ReportResult.ylen = this.ylen;
			}
			// A column-level factored load, the largest of three combinations; funcLast later
			// recomputes pu with its own six combinations.
			pu = 1.6*(Converter.ToDouble(WDL1) + WLL);
            PU1 = 1.4 * Converter.ToDouble(WDL1) + 1.7 * WLL;
            PU2 = 1.05 * Converter.ToDouble(WDL1) + 1.28 * WLL + 1.28 * WWL;

			if (PU1 > pu)
			{
				pu = PU1;
			}

			if (PU2 > pu)
			{
				pu = PU2;
			}

            if (ipr == 9d)
            {
                ReportResult.ifLX2 = ifLX2;
            }
            // A pile inside the two-way critical section sends the X check to the CRSI method;
            // otherwise the ACI method runs.
            if (ifLX2 == 1d)
            {
                goto labelTwoWayCrsiX;
            }
            if (ipr == 9d)
            {
                ReportResult.TWOWAYSHEAR = "CHK. TWO WAY SHEAR - ACI METHOD | TWO WAY - XDIR- ACI";
            }

            // ACI two-way check. Vu sums pult for piles whose centre lies outside the section d1/2
            // from the column faces in x or in y; piles inside add nothing.
            labelTwoWayAciX:
            VUTX = 0d;
            for (int ipile = 0; ipile < npiles; ipile++)
            {
                axi = Math.Abs(x[ipile]) - (xdim / 2d + D2);
                AYI = Math.Abs(y[ipile]) - (ydim / 2d + D2);
                if (axi < 0d)
                {
                    axi = 0d;
                }
                if (AYI < 0d)
                {
                    AYI = 0d;
                }
                AXY = Math.Sqrt(axi * axi + AYI * AYI);
                if (AXY > 0d)
                {
                    VUTX = VUTX + pult[ipile];
                }
            }
            // Critical perimeter and capacity: Vc = 3√fc · b0 · d1 / 1000 in kips. Example: fc
            // 3000, d1 20 and a 16 × 16 column give b0 = 144 and Vc ≈ 3 · 54.77 · 144 · 20 / 1000
            // ≈ 473 kips.
            B0 = 2d * (d1 + ydim) + 2d * (d1 + xdim);
            if (ipr == 9d)
            {
                ReportResult.ydim = ydim;
                ReportResult.xdim = xdim;
                ReportResult.B0 = B0;
            }
            VCA = 3d * Math.Sqrt(fc) * B0 * d1 / 1000d;
            vc = VCA;
            // On the final pass the ratio is printed and the check moves on without deepening.
            if (Ianal1 == 1d)
            {
                vcu = VUTX / vc;
                if (unit == "FPS")
                {
                    vcr = Converter.Left(vc.ToString(), 7);
                    vur = Converter.Left(VUTX.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                if (unit == "SI")
                {
                    VC1 = vc * 4.448;
                    VUTX1 = VUTX * 4.448;
                    vcr = Converter.Left(VC1.ToString(), 7);
                    vur = Converter.Left(VUTX1.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                printshearvalues("TWO WAY SHEAR - ACI (CASE 1)- X-DIR.", vcr, vur, vcur);
                goto labelOneWayX;
            }
            if (ipr == 9d)
            {
                ReportResult.vcACITW = vc;
                ReportResult.VCA = VCA;
                ReportResult.VUTX = VUTX;
            }
            // Too little capacity: d1 grows by 1/16 in and control returns to label40d. That
            // recomputes the cap weight and all pile loads before the shear checks restart from
            // the top.
            if (vc < VUTX)
            {
                d1 = d1 + 0.0625;
            }
            if (vc < VUTX)
            {
                goto label40d;
            }
            // Passing sets ifLG7 and moves on to the one-way check in x.
            ifLG7 = 1d;
            goto labelOneWayX;

            // CRSI two-way check. Vu sums piles outside the column footprint itself, and capacity
            // grows as the nearest pile gets closer (d1 / WX).
            labelTwoWayCrsiX:
            pi = 3.141593;
            VUTX = 0d;
            for (int ipile = 0; ipile < npiles; ipile++)
            {
                axi = Math.Abs(x[ipile]) - xdim / 2d;
                AYI = Math.Abs(y[ipile]) - ydim / 2d;
                if (axi < 0d)
                {
                    axi = 0d;
                }
                if (AYI < 0d)
                {
                    AYI = 0d;
                }
                AXY = Math.Sqrt(axi * axi + AYI * AYI);
                D3X = xdim / 2d;
                if (AXY > 0d)
                {
                    VUTX = VUTX + pult[ipile];
                }
                if (ipr == 9d)
                {
                    ReportResult.VUTXD3X.Add(new ArrayTable { Column1 = VUTX.ToString(), Column2 = D3X.ToString() });
                }
            }
            // BS is the column perimeter, or π·xdim when circular; C is the column size in x.
            C = xdim;
            BS = 2d * (xdim + ydim);
            if (ifLG5 == 1)
            {
                BS = pi * xdim;
            }
            C1 = 2d * Math.Sqrt(fc) * BS * d1;
            C2 = 1d + d1 / C;
            if (ipr == 9d)
            {
                ReportResult.C = C;
                ReportResult.BS = BS;
                ReportResult.C1 = C1;
                ReportResult.C2 = C2;
            }
            // Vc = 0.75 (d1/WX)(1 + d1/C) C1 / 1000, held between 1.5 C1/1000 and 12 C1/1000.
            // Example: fc 3000, BS 64 and d1 20 give C1 ≈ 140222; with WX 10 and C 16, Vc ≈ 0.75 ·
            // 2 · 2.25 · 140.2 ≈ 473 kips, inside the 210 to 1683 range.
            vcc = 0.75 * (d1 / WX) * C2 * C1 / 1000d;
            VCC1 = 1.5 * C1 / 1000d;
            VCC2 = 12d * C1 / 1000d;
            if (ipr == 9d)
            {
                ReportResult.vcc = vcc;
                ReportResult.VCC1 = VCC1;
                ReportResult.VCC2 = VCC2;
            }
            if (VCC1 > vcc)
            {
                vcc = VCC1;
            }
            if (VCC2 < vcc)
            {
                vcc = VCC2;
            }
            vc = vcc;
            if (Ianal1 == 1d)
            {
                vcu = VUTX / vc;
                if (unit == "FPS")
                {
                    vcr = Converter.Left(vc.ToString(), 7);
                    vur = Converter.Left(VUTX.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                if (unit == "SI")
                {
                    VC1 = vc * 4.448;
                    VUTX1 = VUTX * 4.448;
                    vcr = Converter.Left(VC1.ToString(), 7);
                    vur = Converter.Left(VUTX1.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                printshearvalues("TWO WAY SHEAR - SELROZA (CASE 4) - X-DIR.", vcr, vur, vcur);
            }
            else
            {
                if (ipr == 9d)
                {
                    ReportResult.vcCRSI = vc;
                    ReportResult.WX = WX;
                }
                // As with ACI, a shortfall deepens d1 by 1/16 in and restarts from label40d;
                // passing sets ifLG11.
                if (vc < VUTX)
                {
                    d1 = d1 + 0.0625;
                }
                if (vc < VUTX)
                {
                    goto label40d;
                }
                ifLG11 = 1d;
            }

            // One-way shear in x. The ACI form runs unless the nearest pile lies within d1 of the
            // face.
            labelOneWayX:
            if (ifLX1 != 1d)
            {
                MUXN = 0d;
                MUXP = 0d;
                VUONX = 0d;
                VUOPX = 0d;
                if (ipr == 9d)
                {
                    ReportResult.CRSIMETHODOW = " aci -one way shear- x dir";
                }
                // When ifLX2 is set, control jumps to the ACI two-way X check instead of the
                // one-way sums.
                if (ifLX2 == 1d)
                {
                    goto labelTwoWayAciX;
                }
                // Piles more than d1 beyond the column face are summed per side: shear as pult,
                // moment as pult times the distance from the face. The larger side governs each.
                for (int ipile = 0; ipile < npiles; ipile++)
                {
                    axi = Math.Abs(x[ipile]);
                    D3X = d1 + xdim / 2d;
                    double arm = Math.Abs(x[ipile]) - xdim / 2d;
                    if (x[ipile] < 0d && axi > D3X)
                    {
                        MUXN = arm * pult[ipile] + MUXN;
                    }
                    if (x[ipile] > 0d && axi > D3X)
                    {
                        MUXP = arm * pult[ipile] + MUXP;
                    }
                    if (x[ipile] < 0d && axi > D3X)
                    {
                        VUONX = VUONX + pult[ipile];
                    }
                    if (x[ipile] > 0d && axi > D3X)
                    {
                        VUOPX = VUOPX + pult[ipile];
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.axiD3Xd1.Add(new ArrayTable { Column1 = axi.ToString(), Column2 = D3X.ToString(), Column3 = d1.ToString() });
                        ReportResult.MUXNXPVUONXPX.Add(new ArrayTable { Column1 = MUXN.ToString(), Column2 = MUXP.ToString(), Column3 = VUONX.ToString(), Column4 = VUOPX.ToString() });
                    }
                }
                VUOX = VUONX;
                if (VUOPX > VUOX)
                {
                    VUOX = VUOPX;
                }
                mux = MUXN;
                if (mux < MUXP)
                {
                    mux = MUXP;
                }
                // RATIO = Vu·d1/Mu, floored at 1. With mux 0 the division gives infinity or NaN,
                // which the next test replaces with 1.
                RATIO = VUOX * d1 / mux;
                if (mux == 0d)
                {
                    RATIO = 1d;
                }
                if (RATIO < 1d)
                {
                    RATIO = 1d;
                }
                // Stress in psi: 0.75 (1.9 + 0.1·RATIO)√fc, not below 1.5√fc. It is then
                // multiplied by d1 and the section width ylen, and divided by 1000 for kips.
                // Example: RATIO 1, fc 3000, d1 20 and ylen 66 give 82.2 psi and about 108 kips.
                VCA = 0.75 * (1.9 * Math.Sqrt(fc) + 0.1 * Math.Sqrt(fc) * RATIO);
                VCA1 = 1.5 * Math.Sqrt(fc);
                if (VCA < VCA1)
                {
                    VCA = VCA1;
                }
                VCA = VCA * d1 * ylen / 1000d;
                vc = VCA;
                // Sizing passes deepen and restart; the final pass prints.
                if (Ianal1 != 1d)
                {
                    if (vc < VUOX)
                    {
                        d1 = d1 + 0.0625;
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.vcACIOW = vc;
                        ReportResult.VUOX = VUOX;
                        ReportResult.mux = mux;
                        ReportResult.RATIO = RATIO;
                    }
                    if (vc < VUOX)
                    {
                        goto label40d;
                    }
                    ifLG9 = 1d;
                }
                else
                {
                    vcu = VUOX / vc;
                    if (unit == "FPS")
                    {
                        vcr = Converter.Left(vc.ToString(), 7);
                        vur = Converter.Left(VUOX.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    if (unit == "SI")
                    {
                        VC1 = vc * 4.448;
                        vuSI = VUOX * 4.448;
                        vcr = Converter.Left(VC1.ToString(), 7);
                        vur = Converter.Left(vuSI.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    printshearvalues("ONE WAY SHEAR - ACI (CASE 2) - X-DIR. ", vcr, vur, vcur);
                }
            }
            else
            {
                // CRSI one-way in x: the same side sums, but every pile beyond the column face
                // counts.
                MUXN = 0d;
                MUXP = 0d;
                VUONX = 0d;
                VUOPX = 0d;
                if (ipr == 12d)
                {
                    ReportResult.CRSIMETHODOW = "ONE WAY - XDIR - CRSI";
                }
                for (int ipile = 0; ipile < npiles; ipile++)
                {
                    double absX = Math.Abs(x[ipile]);
                    D3X = xdim / 2d;
                    double armX = Math.Abs(x[ipile]) - D3X;
                    if (x[ipile] < 0d && absX > D3X)
                    {
                        MUXN = armX * pult[ipile] + MUXN;
                    }
                    if (x[ipile] > 0d && absX > D3X)
                    {
                        MUXP = armX * pult[ipile] + MUXP;
                    }
                    if (x[ipile] < 0d && absX > D3X)
                    {
                        VUONX = VUONX + pult[ipile];
                    }
                    if (x[ipile] > 0d && absX > D3X)
                    {
                        VUOPX = VUOPX + pult[ipile];
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.axiD3Xd1.Add(new ArrayTable { Column1 = absX.ToString(), Column2 = D3X.ToString(), Column3 = d1.ToString() });
                        ReportResult.MUXNXPVUONXPX.Add(new ArrayTable { Column1 = MUXN.ToString(), Column2 = MUXP.ToString(), Column3 = VUONX.ToString(), Column4 = VUOPX.ToString() });
                    }
                }
                VUOX = VUONX;
                if (VUOPX > VUOX)
                {
                    VUOX = VUOPX;
                }
                mux = MUXN;
                if (mux < MUXP)
                {
                    mux = MUXP;
                }
                RATIO = VUOX * d1 / mux;
                if (ipr == 9d)
                {
                    ReportResult.RATIO = RATIO;
                }
                if (mux == 0d)
                {
                    RATIO = 1d;
                }
                if (RATIO < 1d)
                {
                    RATIO = 1d;
                }
                if (ipr == 9d)
                {
                    ReportResult.RATIO = RATIO;
                }
                // TEMP1 is the base stress; TEMP2 = (d1/WX)(3.5 − 2.5/RATIO) raises it for close
                // piles. The product is held between 2√fc and 10√fc. Example: RATIO 1 and d1/WX 2
                // give 2 · 2√fc = 4√fc ≈ 219 psi for fc 3000.
                TEMP1 = 1.9 * Math.Sqrt(fc) + 0.1 * Math.Sqrt(fc) * RATIO;
                TEMP2 = d1 / WX * (3.5 - 2.5 / RATIO);
                vcc = TEMP1 * TEMP2;
                if (ipr == 9d)
                {
                    ReportResult.TEMP1 = TEMP1;
                    ReportResult.TEMP2 = TEMP2;
                }
                VCC1 = 10d * Math.Sqrt(fc);
                VCC2 = 2d * Math.Sqrt(fc);
                if (vcc > VCC1)
                {
                    vcc = VCC1;
                }
                if (vcc < VCC2)
                {
                    vcc = VCC2;
                }
                // This capacity uses the full depth d1 + cover as the section depth, with width
                // ylen.
                vcc = 0.75 * vcc * (d1 + cover) * ylen / 1000d;
                vc = vcc;
                if (Ianal1 != 1d)
                {
                    if (ipr == 9d)
                    {
                        ReportResult.SECT140 = "SHEAR AT FACE OF COL. - SECT 140";
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.vcSECT140 = vc;
                        ReportResult.VUOXSECT140 = VUOX;
                    }
                    if (vc < VUOX)
                    {
                        d1 = d1 + 0.0625;
                    }
                    if (vc < VUOX)
                    {
                        goto label40d;
                    }
                    ifLG10 = 1d;
                }
                else
                {
                    vcu = VUOX / vc;
                    if (unit == "FPS")
                    {
                        vcr = Converter.Left(vc.ToString(), 7);
                        vur = Converter.Left(VUOX.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    if (unit == "SI")
                    {
                        VC1 = vc * 4.448;
                        vuSI = VUOX * 4.448;
                        vcr = Converter.Left(VC1.ToString(), 7);
                        vur = Converter.Left(vuSI.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    printshearvalues("ONE WAY SHEAR - SELROZA (CASE 5)- X-DIR. ", vcr, vur, vcur);
                }
            }

            // The Y-direction checks mirror the X ones, using VUTY, ifLY2, ifLY1 and WY.
            VUTY = 0d;
            if (ifLY2 != 1d)
            {
                if (ipr == 9d)
                {
                    ReportResult.YDIRACI = "TWO WAY - YDIR - ACI";
                }
                for (int ipile = 0; ipile < npiles; ipile++)
                {
                    axi = Math.Abs(x[ipile]) - (xdim / 2d + D2);
                    AYI = Math.Abs(y[ipile]) - (ydim / 2d + D2);
                    if (axi < 0d)
                    {
                        axi = 0d;
                    }
                    if (AYI < 0d)
                    {
                        AYI = 0d;
                    }
                    AXY = Math.Sqrt(axi * axi + AYI * AYI);
                    if (AXY > 0d)
                    {
                        VUTY = VUTY + pult[ipile];
                    }
                }
                if (ipr == 9d)
                {
                    ReportResult.VUTY = VUTY;
                    ReportResult.D3Y = D3Y;
                }
                // Vu and Vc are built from the same section and formula as the ACI X check.
                B0 = 2d * (d1 + ydim) + 2d * (d1 + xdim);
                VCA = 3d * Math.Sqrt(fc) * B0 * d1 / 1000d;
                vc = VCA;
                if (Ianal1 != 1d)
                {
                    if (ipr == 9d)
                    {
                        ReportResult.SECT150 = "SECTION 150 CHECK";
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.vcSECT150 = vc;
                        ReportResult.VUTY = VUTY;
                    }
                    if (vc < VUTY)
                    {
                        d1 = d1 + 0.0625;
                    }
                    if (vc < VUTY)
                    {
                        goto label40d;
                    }
                    ifLG18 = 1d;
                }
                else
                {
                    vcu = VUTY / vc;
                    if (unit == "FPS")
                    {
                        vcr = Converter.Left(vc.ToString(), 7);
                        vur = Converter.Left(VUTY.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    if (unit == "SI")
                    {
                        VC1 = vc * 4.448;
                        vuSI = VUTY * 4.448;
                        vcr = Converter.Left(VC1.ToString(), 7);
                        vur = Converter.Left(vuSI.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    printshearvalues("TWO WAY SHEAR - ACI(CASE 1) - Y-DIR.", vcr, vur, vcur);
                }
            }
            else
            {
                // CRSI two-way in y: the column's y size sets C and the circular perimeter, and WY
                // scales the capacity.
                VUTY = 0d;
                if (ipr == 9d)
                {
                    ReportResult.CRSICASE4 = "CRSI - CASE 4 - TWO WAY - Y-DIR.";
                }
                for (int ipile = 0; ipile < npiles; ipile++)
                {
                    double axiY = Math.Abs(x[ipile]) - xdim / 2d;
                    double ayiY = Math.Abs(y[ipile]) - ydim / 2d;
                    if (axiY < 0d)
                    {
                        axiY = 0d;
                    }
                    if (ayiY < 0d)
                    {
                        ayiY = 0d;
                    }
                    double axyY = Math.Sqrt(axiY * axiY + ayiY * ayiY);
                    D3Y = ydim / 2d;
                    if (axyY > 0d)
                    {
                        VUTY = VUTY + pult[ipile];
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.VUTYD3YCASE4.Add(new ArrayTable { Column1 = VUTY.ToString(), Column2 = D3Y.ToString() });
                    }
                }
                pi = 3.141593;
                C = ydim;
                BS = 2d * (xdim + ydim);
                if (ifLG5 == 1)
                {
                    BS = pi * ydim;
                }
                C1 = 2d * Math.Sqrt(fc) * BS * d1;
                C2 = 1d + d1 / C;
                if (ipr == 9d)
                {
                    ReportResult.BSCASE4 = BS;
                    ReportResult.C1CASE4 = C1;
                    ReportResult.C2CASE4 = C2;
                    ReportResult.PICASE4 = pi;
                }
                // Same clamping as in x: between 1.5 and 12 times C1 / 1000.
                vcc = 0.75 * (d1 / WY) * C2 * C1 / 1000d;
                VCC1 = 1.5 * C1 / 1000d;
                VCC2 = 12d * C1 / 1000d;
                if (VCC1 > vcc)
                {
                    vcc = VCC1;
                }
                if (VCC2 < vcc)
                {
                    vcc = VCC2;
                }
                vc = vcc;
                if (Ianal1 != 1d)
                {
                    if (ipr == 9d)
                    {
                        ReportResult.SECT525 = "TWO WAY - Y-DIR.- CRSI - SECT 525";
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.VUTYSECT525 = VUTY;
                        ReportResult.vcSECT525 = vc;
                    }
                    if (vc < VUTY)
                    {
                        d1 = d1 + 0.0625;
                    }
                    if (vc < VUTY)
                    {
                        goto label40d;
                    }
                    ifLG19 = 1d;
                }
                else
                {
                    vcu = VUTY / vc;
                    if (unit == "FPS")
                    {
                        vcr = Converter.Left(vc.ToString(), 7);
                        vur = Converter.Left(VUTY.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    if (unit == "SI")
                    {
                        VC1 = vc * 4.448;
                        vuSI = VUTY * 4.448;
                        vcr = Converter.Left(VC1.ToString(), 7);
                        vur = Converter.Left(vuSI.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    printshearvalues("TWO WAY SHEAR - SELROZA (CASE 4) - Y-DIR.", vcr, vur, vcur);
                }
            }

            // One-way shear in y. The side sums use y offsets, and the section width is xlen.
            MUYN = 0d;
            MUYP = 0d;
            VUONY = 0d;
            VUOPY = 0d;
            VUOY = 0d;
            if (ifLY1 != 1d)
            {
                if (ipr == 9d)
                {
                    ReportResult.CALCVUHead = "ONE WAY - YDIR - ACI";
                }
                for (int ipile = 0; ipile < npiles; ipile++)
                {
                    double absY = Math.Abs(y[ipile]);
                    // D3X is reused here as the y threshold d1 + ydim/2.
                    D3X = d1 + ydim / 2d;
                    double armY = Math.Abs(y[ipile]) - ydim / 2d;
                    if (y[ipile] < 0d && absY > D3X)
                    {
                        MUYN = armY * pult[ipile] + MUYN;
                    }
                    if (y[ipile] > 0d && absY > D3X)
                    {
                        MUYP = armY * pult[ipile] + MUYP;
                    }
                    if (y[ipile] < 0d && absY > D3X)
                    {
                        VUONY = VUONY + pult[ipile];
                    }
                    if (y[ipile] > 0d && absY > D3X)
                    {
                        VUOPY = VUOPY + pult[ipile];
                    }
                }
                VUOY = VUONY;
                if (VUOPY > VUOY)
                {
                    VUOY = VUOPY;
                }
                MUY = MUYN;
                if (MUY < MUYP)
                {
                    MUY = MUYP;
                }
                RATIO = VUOY * d1 / MUY;
                if (MUY == 0d)
                {
                    RATIO = 1d;
                }
                if (ipr == 12d)
                {
                    ReportResult.MUY_CALCVU = MUY;
                }
                if (ipr == 12d)
                {
                    ReportResult.RATIO_CALCVU = RATIO;
                }
                if (RATIO < 1d)
                {
                    RATIO = 1d;
                }
                if (ipr == 12d)
                {
                    ReportResult.RATIO_CALCVU = RATIO;
                }
                // Unlike the X check, the floor here is 2√fc and the 0.75 factor is applied after
                // it.
                VCA = 1.9 * Math.Sqrt(fc) + 0.1 * Math.Sqrt(fc) * RATIO;
                VCA1 = 2d * Math.Sqrt(fc);
                if (VCA < VCA1)
                {
                    VCA = VCA1;
                }
                VCA = 0.75 * VCA * d1 * xlen / 1000d;
                vc = VCA;
                if (Ianal1 != 1d)
                {
                    if (ipr == 9d)
                    {
                        ReportResult.SECT530 = "SHEAR AT D1 OF COL. - SECT 530";
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.vcSECT530 = vc;
                        ReportResult.VUOYSECT530 = VUOY;
                    }
                    if (vc < VUOY)
                    {
                        d1 = d1 + 0.0625;
                    }
                    if (vc < VUOY)
                    {
                        goto label40d;
                    }
                    ifLG20 = 1d;
                }
                else
                {
                    vcu = VUOY / vc;
                    if (unit == "FPS")
                    {
                        vcr = Converter.Left(vc.ToString(), 7);
                        vur = Converter.Left(VUOY.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    if (unit == "SI")
                    {
                        VC1 = vc * 4.448;
                        vuSI = VUOY * 4.448;
                        vcr = Converter.Left(VC1.ToString(), 7);
                        vur = Converter.Left(vuSI.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    printshearvalues("ONE WAY SHEAR - ACI(CASE 3) - Y-DIR.", vcr, vur, vcur);
                }
            }
            else
            {
                // CRSI one-way in y: every pile beyond the column face in y counts, and capacity
                // uses WY with the full depth d1 + cover over width xlen.
                if (ipr == 9d)
                {
                    ReportResult.CASE6Head = "ONE WAY SHEAR - CRSI (CASE 6) - Y-DIR.";
                }
                MUYN = 0d;
                MUYP = 0d;
                VUONY = 0d;
                VUOPY = 0d;
                for (int ipile = 0; ipile < npiles; ipile++)
                {
                    double absY = Math.Abs(y[ipile]);
                    D3X = ydim / 2d;
                    double armY = Math.Abs(y[ipile]) - ydim / 2d;
                    if (y[ipile] < 0d && absY > D3X)
                    {
                        MUYN = armY * pult[ipile] + MUYN;
                    }
                    if (y[ipile] > 0d && absY > D3X)
                    {
                        MUYP = armY * pult[ipile] + MUYP;
                    }
                    if (y[ipile] < 0d && absY > D3X)
                    {
                        VUONY = VUONY + pult[ipile];
                    }
                    if (y[ipile] > 0d && absY > D3X)
                    {
                        VUOPY = VUOPY + pult[ipile];
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.AYID3Y_CASE6.Add(new ArrayTable { Column1 = absY.ToString(), Column2 = D3Y.ToString() });
                        ReportResult.AYID3Y_CASE6.Add(new ArrayTable { Column1 = MUYN.ToString(), Column2 = MUYP.ToString(), Column3 = VUONY.ToString(), Column4 = VUOPY.ToString() });
                    }
                }
                VUOY = VUONY;
                if (VUOPY > VUOY)
                {
                    VUOY = VUOPY;
                }
                MUY = MUYN;
                if (MUY < MUYP)
                {
                    MUY = MUYP;
                }
                RATIO = VUOY * d1 / MUY;
                if (MUY == 0d)
                {
                    RATIO = 1d;
                }
                if (ipr == 9d)
                {
                    ReportResult.VUOYCASE6 = VUOY;
                    ReportResult.MUYCASE6 = MUY;
                    ReportResult.RATIOCASE6 = RATIO;
                }
                if (RATIO < 1d)
                {
                    RATIO = 1d;
                }
                TEMP1 = 1.9 * Math.Sqrt(fc) + 0.1 * Math.Sqrt(fc) * RATIO;
                TEMP2 = d1 / WY * (3.5 - 2.5 / RATIO);
                if (ipr == 9d)
                {
                    ReportResult.TEMP1CASE6 = TEMP1;
                    ReportResult.TEMP2CASE6 = TEMP2;
                }
                vcc = TEMP1 * TEMP2;
                VCC1 = 10d * Math.Sqrt(fc);
                VCC2 = 2d * Math.Sqrt(fc);
                if (vcc > VCC1)
                {
                    vcc = VCC1;
                }
                if (vcc < VCC2)
                {
                    vcc = VCC2;
                }
                vcc = 0.75 * vcc * (d1 + cover) * xlen / 1000d;
                vc = vcc;
                if (Ianal1 != 1d)
                {
                    if (ipr == 9d)
                    {
                        ReportResult.SECT540 = "SHEAR AT FACE OF COL. - SECT 540";
                    }
                    if (ipr == 9d)
                    {
                        ReportResult.vcSECT540 = vc;
                        ReportResult.VUOYSECT540 = VUOY;
                    }
                    if (vc < VUOY)
                    {
                        d1 = d1 + 0.0625;
                    }
                    if (vc < VUOY)
                    {
                        goto label40d;
                    }
                    ifLG21 = 1d;
                }
                else
                {
                    vcu = VUOY / vc;
                    if (unit == "FPS")
                    {
                        vcr = Converter.Left(vc.ToString(), 7);
                        vur = Converter.Left(VUOY.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    if (unit == "SI")
                    {
                        VC1 = vc * 4.448;
                        vuSI = VUOY * 4.448;
                        vcr = Converter.Left(VC1.ToString(), 7);
                        vur = Converter.Left(vuSI.ToString(), 7);
                        vcur = Converter.Left(vcu.ToString(), 4);
                    }
                    printshearvalues("ONE WAY SHEAR - SELROZA (CASE 6) - Y-DIR.", vcr, vur, vcur);
                }
            }

            // single pile punching shear
            do
            {
                // Single-pile punching: the perimeter 3.14 (pdiam + d1) lies d1/2 around one pile,
                // Vc = 3√fc · perimeter · d1 / 1000, and Vu is the largest pile load. d1 grows 1
                // in per try, without recomputing cap weight or loads. Example: pdiam 12, d1 20
                // and fc 3000 give 100.48 in and Vc ≈ 330 kips.
                double perimeter = 3.14 * (pdiam + d1);
                vc = 3d * Math.Sqrt(fc) * perimeter * d1 / 1000d;
                if (ipr == 25d)
                {
                    ReportResult.pmaxx = pmaxx;
                }
                vu = pmaxx;
                vcu = vu / vc;
                if (ipr == 25d)
                {
                    ReportResult.vcPCIRC = vc;
                    ReportResult.vuPCIRC = vu;
                    ReportResult.vcuPCIRC = vcu;
                }
                if (vc >= vu)
                {
                    break;
                }
                d1 = d1 + 1;
            } while (vc < vu);
            // Only the final pass prints the punching results.
            if (Ianal1 == 1d)
            {
                if (unit == "FPS")
                {
                    vcr = Converter.Left(vc.ToString(), 7);
                    vur = Converter.Left(vu.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                if (unit == "SI")
                {
                    VC1 = vc * 4.448;
                    vuSI = vu * 4.448;
                    vcr = Converter.Left(VC1.ToString(), 7);
                    vur = Converter.Left(vuSI.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                printshearvalues("SINGLE PILE SHEAR CHECK ", vcr, vur, vcur);
            }

            // corner pile punching shear
            do
            {
                // Corner pile punching: perimeter (edge + pdiam + d1/2)·4 with the same stress as
                // above, and d1 grows 1 in per try.
                double perimeter = (edge + pdiam + d1 / 2d) * 4d;
                vc = 3d * Math.Sqrt(fc) * perimeter * d1 / 1000d;
                vu = pmaxx;
                vcu = vu / vc;
                if (ipr == 9d)
                {
                    ReportResult.vc_CORNERTW = vc;
                    ReportResult.vu_CORNERTW = vu;
                }
                if (vc >= vu)
                {
                    break;
                }
                d1 = d1 + 1;
            } while (vc < vu);
            if (Ianal1 == 1d)
            {
                if (unit == "FPS")
                {
                    vcr = Converter.Left(vc.ToString(), 7);
                    vur = Converter.Left(vu.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                if (unit == "SI")
                {
                    VC1 = vc * 4.448;
                    vuSI = vu * 4.448;
                    vcr = Converter.Left(VC1.ToString(), 7);
                    vur = Converter.Left(vuSI.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                printshearvalues("CORNER PILE PUNCHING SHEAR CHECK ", vcr, vur, vcur);
            }

            // corner pile one way shear
            do
            {
                // Corner pile one-way: section width pdiam + (2·edge + pdiam)√2, stress 1.5√fc,
                // and d1 grows 0.5 in per try. Example: pdiam 12, edge 15, d1 20 and fc 3000 give
                // a width of about 71.4 in and Vc ≈ 117 kips.
                double width = pdiam + (2d * edge + pdiam) * Math.Sqrt(2d);
                vc = 1.5 * Math.Sqrt(fc) * width * d1 / 1000d;
                vu = pmaxx;
                vcu = vu / vc;
                if (ipr == 9d)
                {
                    ReportResult.vc_CORNEROW = vc;
                    ReportResult.vu_CORNEROW = vu;
                }
                if (vc >= vu)
                {
                    break;
                }
                d1 = d1 + 0.5;
            } while (vc < vu);
            if (Ianal1 == 1d)
            {
                if (unit == "FPS")
                {
                    vcr = Converter.Left(vc.ToString(), 7);
                    vur = Converter.Left(vu.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                if (unit == "SI")
                {
                    VC1 = vc * 4.448;
                    vuSI = vu * 4.448;
                    vcr = Converter.Left(VC1.ToString(), 7);
                    vur = Converter.Left(vuSI.ToString(), 7);
                    vcur = Converter.Left(vcu.ToString(), 4);
                }
                printshearvalues("CORNER PILE ONE WAY SHEAR CHECK", vcr, vur, vcur);
            }

            // The pass counter moves on: 0 to 1 after the sizing pass, 1 to 2 after the final
            // pass. The test at the end of flexure reads it.
            Ianal1 = Ianal1 + 1;
            // Ratio used by the steel formula. Example: fy 60000 and fc 3000 give XM ≈ 23.53.
            XM = fy / (0.85 * fc);
            if (ipr == 4d)
            {
                ReportResult.XM = XM;
            }
            MX = 0d;
            WMX1 = 0d;
            WMX2 = 0d;
            area1 = 0d;
            area2 = 0d;
            // Row counts restart at one bar row for each flexure pass.
            IROWX = 1d;
            IROWY = 1d;
            if (ipr == 4d)
            {
                ReportResult.STEELHeadX = "CALC. MOM. ABOUT X AXIS";
            }
            for (int ipile = 0; ipile < npiles; ipile++)
            {
                if (y[ipile] < 0d)
                {
                    // The moment about X at the column face is the sum of factored pile loads
                    // times their distance beyond the face. Each side is added up on its own and
                    // the larger governs. Piles at y = 0 count on the positive side; a pile inside
                    // the column footprint adds nothing.
                    WMX2 = WMX2 + Math.Max(Math.Abs(y[ipile]) - ydim / 2d, 0d) * pult[ipile];
                    if (ipr == 4d)
                    {
                        ReportResult.Table2_STEELX.Add(new ArrayTable { Column1 = ipile.ToString(), Column2 = y[ipile].ToString(), Column3 = P[ipile].ToString(), Column4 = WMX2.ToString() });
                    }
                }
                else
                {
                    WMX1 = WMX1 + Math.Max(y[ipile] - ydim / 2d, 0d) * pult[ipile];
                    // pFactored is only shown in the diagnostics; the moment uses pult.
                    double pFactored = P[ipile] * 1.6;
                    if (ipr == 4d)
                    {
                        ReportResult.Table1_STEELX.Add(new ArrayTable { Column1 = pFactored.ToString(), Column2 = pult[ipile].ToString(), Column3 = ipile.ToString() });
                    }
                    if (ipr == 4d)
                    {
                        ReportResult.Table2_STEELX.Add(new ArrayTable { Column1 = ipile.ToString(), Column2 = y[ipile].ToString(), Column3 = P[ipile].ToString(), Column4 = WMX1.ToString() });
                    }
                }
            }
            // MX takes the larger side. It is resisted by the Y bars, designed over the width
            // xlen.
            MX = WMX1;
            if (WMX2 > WMX1)
            {
                MX = WMX2;
            }
            if (ipr == 4d)
            {
                ReportResult.MX_STEEL = MX;
            }
            MY = 0d;
            MYP = 0d;
            MYN = 0d;
            if (ipr == 4d)
            {
                ReportResult.STEELHeadY = "CALC. MOM. ABOUT Y AXIS";
            }
            // The moment about Y comes from x offsets beyond the face, with the sides kept apart
            // and the larger governing as MY; piles at x = 0 count on the positive side.
            for (int ipile = 0; ipile < npiles; ipile++)
            {
                if (x[ipile] < 0d)
                {
                    MYN = MYN + Math.Max(Math.Abs(x[ipile]) - xdim / 2d, 0d) * pult[ipile];
                    if (ipr == 4d)
                    {
                        ReportResult.Table1_STEELY.Add(new ArrayTable { Column1 = ipile.ToString(), Column2 = x[ipile].ToString(), Column3 = P[ipile].ToString(), Column4 = MYN.ToString() });
                    }
                }
                else
                {
                    MYP = MYP + Math.Max(x[ipile] - xdim / 2d, 0d) * pult[ipile];
                    if (ipr == 4d)
                    {
                        ReportResult.Table1_STEELY.Add(new ArrayTable { Column1 = ipile.ToString(), Column2 = x[ipile].ToString(), Column3 = P[ipile].ToString(), Column4 = MYP.ToString() });
                    }
                }
            }
            MY = MYP;
            if (MYN > MYP)
            {
                MY = MYN;
            }
            if (ipr == 4d)
            {
                ReportResult.MY_STEEL = MY;
            }
            // When d1 + cover differs from the given depth, and rounding d1 down then adding cover
            // and 1 in does not exceed the given depth, d1 is reset to depth − cover, so flexure
            // uses the given depth.
            D9 = d1 + cover;
            if (D9 != depth)
            {
                ID1 = Math.Floor(d1);
                double depthTemp = ID1 + cover + 1d;
                if (depthTemp < depth)
                {
                    depthTemp = depth;
                }
                if (depthTemp == depth)
                {
                    d1 = depth - cover;
                }
            }

            // Steel for moment MX over width xlen. Each extra row takes 2 in per row count off the
            // depth: IROWY 2 gives DY = d1 − 4.
            labelFlexY:
            DY = d1;
            if (IROWY > 1d)
            {
                DY = d1 - IROWY * 2d;
            }
            // RU = MX·1000 / (0.9·b·DY²) in psi and C1 = 2·XM·RU/fy. Example: MX 1500 kip-in, xlen
            // 66 and DY 20 give RU ≈ 63.1 psi and C1 ≈ 0.0495 with XM 23.53, so rho = (1 − √(1 −
            // C1))/XM ≈ 0.00107.
            RU = MX * 1000d / (0.9 * xlen * DY * DY);
            C1 = 2d * XM * RU / fy;
            // C1 above 1 would take the square root of a negative number, so d1 grows 0.25 in and
            // the step repeats.
            if (C1 > 1d)
            {
                d1 = d1 + 0.25;
            }
            if (C1 > 1d)
            {
                goto labelFlexY;
            }
            rho = 1d / XM * (1d - Math.Sqrt(1d - C1));
            // Balanced ratio and its 75 % limit. Example: fc 3000 and fy 60000 give T1 ≈ 0.0361,
            // T2 ≈ 0.592, RHOB ≈ 0.0214 and RHOMX ≈ 0.0160.
            T1 = 0.85 * 0.85 * fc / fy;
            T2 = 87000d / (87000d + fy);
            RHOB = T1 * T2;
            RHOMX = 0.75 * RHOB;
            // Above the limit the design stops with an error; funcLast still writes the summary
            // before the return.
            if (rho > RHOMX)
            {
                ReportResult.Error = "GIVEN DIMENSION ALONG Y AXIS NOT ADEQUATE FOR FLEXURE. INCREASE THIS DIMENSION BY ADDING PILES AND TRY AGAIN";
                funcLast();
                return ReportResult;
            }
            // Candidate areas in in²: strength steel rho·b·d, the minimum 200/fy·b·d, shrinkage
            // steel 0.0018·b·(d + cover), and 4/3 of strength steel.
            ASY1 = rho * xlen * DY;
            ASY2 = 200d / fy * xlen * DY;
            ASY3 = 0.0018 * xlen * (DY + cover);
            ASY4 = 4d / 3d * ASY1;
            if (ipr == 4d)
            {
                ReportResult.RU_RHOY = RU;
                ReportResult.C1_RHOY = C1;
                ReportResult.rho_RHOY = rho;
                ReportResult.xlen_RHOY = xlen;
                ReportResult.DY_RHOY = DY;
                ReportResult.ASY1_RHOY = ASY1;
                ReportResult.ASY2_RHOY = ASY2;
                ReportResult.ASY3_RHOY = ASY3;
                ReportResult.ASY4_RHOY = ASY4;
            }
            // The largest of the first three wins. When the 200/fy minimum wins, the larger of 4/3
            // strength steel and shrinkage steel replaces it. Example: 2.0, 3.0 and 2.5 give 3.0
            // first; then 4/3 · 2.0 ≈ 2.67 ≥ 2.5, so asy ≈ 2.67.
            asy = ASY1;
            if (ASY2 > ASY1)
            {
                asy = ASY2;
            }
            if (ASY3 > asy)
            {
                asy = ASY3;
            }
            if (asy == ASY2 && ASY4 >= ASY3)
            {
                asy = ASY4;
            }
            if (asy == ASY2 && ASY4 < ASY3)
            {
                asy = ASY3;
            }
            // When only Y rows were added, the X steel from before stands and the bar search runs
            // at once.
            if (IROWY > 1d && IROWX == 1d)
            {
                goto labelBars;
            }

            // Steel for moment MY over width ylen, with the same depth loop, limit and selection
            // rules as the Y steel.
            labelFlexX:
            DX = 0d;
            do
            {
                DX = d1;
                if (IROWX > 1d)
                {
                    DX = d1 - IROWX * 2d;
                }
                RU = MY * 1000d / (0.9 * ylen * DX * DX);
                C1 = 2d * XM * RU / fy;
                if (C1 > 1d)
                {
                    d1 = d1 + 0.25;
                }
            } while (C1 > 1d);
            rho = 1d / XM * (1d - Math.Sqrt(1d - C1));
            if (rho > RHOMX)
            {
                ReportResult.Error = "GIVEN DIMENSION ALONG X AXIS NOT ADEQUATE FOR FLEXURE. INCREASE THIS DIMENSION BY ADDING PILES AND TRY AGAIN";
                funcLast();
                return ReportResult;
            }
            ASX1 = rho * ylen * DX;
            ASX2 = 200d / fy * ylen * DX;
            ASX3 = 0.0018 * ylen * (DX + cover);
            ASX4 = 4d / 3d * ASX1;
            if (ipr == 4d)
            {
                ReportResult.RU_RHOX = RU;
                ReportResult.C1_RHOX = C1;
                ReportResult.rho_RHOX = rho;
                ReportResult.xlen_RHOX = xlen;
                ReportResult.DY_RHOX = DY;
                ReportResult.ASY1_RHOX = ASX1;
                ReportResult.ASY2_RHOX = ASX2;
                ReportResult.ASY3_RHOX = ASX3;
                ReportResult.ASY4_RHOX = ASX4;
            }
            asx = ASX1;
            if (ASX2 > ASX1)
            {
                asx = ASX2;
            }
            if (ASX3 > asx)
            {
                asx = ASX3;
            }
            if (asx == ASX2 && ASX4 >= ASX3)
            {
                asx = ASX4;
            }
            if (asx == ASX2 && ASX4 < ASX3)
            {
                asx = ASX3;
            }
            if (ipr == 4d)
            {
                ReportResult.asx = asx;
            }
            // Total depth in whole inches: floor(d1) + cover + 1, so d1 20.3 with cover 4 gives dd
            // 25. The next cap-weight pass uses it.
            ID1 = Math.Floor(d1);
            dd = ID1 + cover + 1d;
            // The bar search starts over with 500 in² as the best area, so the first accepted size
            // replaces it.
            areay = 500d;
            areax = 500d;

            // Bar choice. Steel is split per row, and each bar size from istart to iend is tried:
            // #6 to #11 for FPS, the entries named 20 to 35 for SI.
            labelBars:
            if (IROWY > 1d)
            {
                asy = asy / IROWY;
            }
            if (IROWX > 1d)
            {
                asx = asx / IROWX;
            }
            if (unit == "FPS")
            {
                istart = 4;
                iend = 9;
            }
            if (unit == "SI")
            {
                istart = 3;
                iend = 6;
            }
            lowX = 0;
            lowY = 0;
            for (int ibar = istart; ibar <= iend; ibar++)
            {
                if (unit == "FPS")
                {
                    BAREAX = NBARN[ibar - 1];
                    BAREAY = NBARN[ibar - 1];
                    BDIAMX = NDIAM[ibar - 1];
                    BDIAMY = NDIAM[ibar - 1];
                }
                if (unit == "SI")
                {
                    // SI table values become in² (÷645.9) and inches (÷25.4), so the checks stay
                    // in inch units.
                    BAREAX = NBARN[ibar - 1] / 645.9;
                    BAREAY = NBARN[ibar - 1] / 645.9;
                    BDIAMX = NDIAM[ibar - 1] / 25.4;
                    BDIAMY = NDIAM[ibar - 1] / 25.4;
                }
                if (ipr == 4d)
                {
                    ReportResult.BARX_LIGHTEST.Add(new ArrayTable { Column1 = BAREAX.ToString(), Column2 = BDIAMX.ToString() });
                }
                if (ipr == 4d)
                {
                    ReportResult.BARY_LIGHTEST.Add(new ArrayTable { Column1 = BAREAY.ToString(), Column2 = BDIAMY.ToString() });
                }
                // The bar count rounds the required area up by one bar: 3.5 in² of #6 bars (0.44
                // in²) gives floor(7.95) + 1 = 8.
                NBARXX = Math.Floor(asx / BAREAX) + 1d;
                NBARYY = Math.Floor(asy / BAREAY) + 1d;
                if (ipr == 4d)
                {
                    ReportResult.BARXX_LIGHTEST.Add(new ArrayTable { Column1 = NBARXX.ToString(), Column2 = NBARYY.ToString(), Column3 = BAREAX.ToString(), Column4 = BAREAY.ToString() });
                }
                ITGX = 0d;
                ITGY = 0d;
                // Clear spacing: 3 in off each end, then the centre gap minus one bar diameter. X
                // bars spread across ylen, so (66 − 6)/7 − 0.75 ≈ 7.82 in. A count of 1 divides by
                // zero and gives infinity.
                double spacingX = (ylen - 6d) / (NBARXX - 1d);
                if (ipr == 4d)
                {
                    ReportResult.SPACING_BAR.Add(new ArrayTable { Column1 = spacingX.ToString(), Column2 = ylen.ToString(), Column3 = NBARXX.ToString() });
                }
                spacingX = spacingX - BDIAMX;
                if (ipr == 4d)
                {
                    ReportResult.SPACING_BAR.Add(new ArrayTable { Column1 = spacingX.ToString(), Column2 = BDIAMX.ToString(), Column3 = string.Empty });
                }
                double spacingY = (xlen - 6d) / (NBARYY - 1d);
                if (ipr == 4d)
                {
                    ReportResult.SPACING_BAR.Add(new ArrayTable { Column1 = spacingY.ToString(), Column2 = xlen.ToString(), Column3 = NBARYY.ToString() });
                }
                spacingY = spacingY - BDIAMY;
                if (ipr == 4d)
                {
                    ReportResult.SPACING_BAR.Add(new ArrayTable { Column1 = spacingY.ToString(), Column2 = BDIAMY.ToString(), Column3 = string.Empty });
                }
                double factorX = 1d;
                double factorY = 1d;
                // A clear spacing of 6 in or more lets the development length take a 0.8 factor.
                if (spacingX >= 6d)
                {
                    factorX = 0.8;
                }
                if (spacingY >= 6d)
                {
                    factorY = 0.8;
                }
                // Development length is the larger of 0.04·Ab·fy/√fc and 0.0004·db·fy. Example: #6
                // with fy 60000 and fc 3000 gives 19.28 against 18, times 0.8 is 15.42 in. That is
                // under the (66 − 16)/2 − 3 = 22 in available, so the bar fits.
                double ldArea = 0.04 * BAREAX * fy / Math.Sqrt(fc);
                double ldDiam = 0.0004 * BDIAMX * fy;
                double ldX = ldArea;
                if (ldX < ldDiam)
                {
                    ldX = ldDiam;
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = ldArea.ToString(), Column2 = ldDiam.ToString(), Column3 = ldX.ToString() });
                }
                double availX = (xlen - xdim) / 2d - 3d;
                double reqX = ldX * factorX;
                if (availX < reqX)
                {
                    ITGX = 1d;
                }
                // The size with ibar 4 is never rejected for development length; for FPS that is
                // the smallest size tried.
                if (ibar == 4 && ITGX == 1d)
                {
                    ITGX = 0d;
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = availX.ToString(), Column2 = reqX.ToString(), Column3 = ldX.ToString() });
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = reqX.ToString(), Column2 = ITGX.ToString(), Column3 = string.Empty });
                }
                ldArea = 0.04 * BAREAY * fy / Math.Sqrt(fc);
                ldDiam = 0.0004 * BDIAMY * fy;
                double ldY = ldArea;
                if (ldY < ldDiam)
                {
                    ldY = ldDiam;
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = ldArea.ToString(), Column2 = ldDiam.ToString(), Column3 = ldY.ToString() });
                }
                double reqY = ldY * factorY;
                // Y bars run along y, so their available length comes from ylen and ydim.
                double availY = (ylen - ydim) / 2d - 3d;
                if (availY < reqY)
                {
                    ITGY = 1d;
                }
                if (ibar == 4 && ITGY == 1d)
                {
                    ITGY = 0d;
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = reqX.ToString(), Column2 = string.Empty, Column3 = string.Empty });
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = reqY.ToString(), Column2 = string.Empty, Column3 = string.Empty });
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = availX.ToString(), Column2 = string.Empty, Column3 = string.Empty });
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = availY.ToString(), Column2 = string.Empty, Column3 = string.Empty });
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = ITGX.ToString(), Column2 = spacingX.ToString(), Column3 = string.Empty });
                }
                if (ipr == 4d)
                {
                    ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = ITGY.ToString(), Column2 = spacingY.ToString(), Column3 = string.Empty });
                }
                // A size is accepted in x when it develops and leaves at least 1.5 in clear. It
                // becomes the choice only if its total area is below the best so far, so the
                // lightest arrangement wins.
                if (ITGX != 1d && !(spacingX < 1.5))
                {
                    area1 = NBARXX * BAREAX;
                    if (area1 < areax)
                    {
                        NBARX1 = NBARXX;
                    }
                    if (area1 < areax)
                    {
                        nbarx = ibar + 2;
                    }
                    // SI names the bar from NDESG; FPS uses ibar + 2 as the bar number.
                    if (unit == "SI" && area1 < areax)
                    {
                        nbarx = NDESG[ibar - 1];
                    }
                    if (area1 < areax)
                    {
                        areax = area1;
                    }
                    if (ipr == 4d)
                    {
                        ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = area1.ToString(), Column2 = areax.ToString(), Column3 = nbarx.ToString() });
                    }
                    if (ipr == 4d)
                    {
                        ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = NBARXX.ToString(), Column2 = NBARX1.ToString(), Column3 = string.Empty });
                    }
                }
                // A rejected Y size clears both development flags.
                if (ITGY == 1d || spacingY < 1.5)
                {
                    ITGX = 0d;
                    ITGY = 0d;
                }
                else
                {
                    area2 = NBARYY * BAREAY;
                    if (area2 < areay)
                    {
                        NBARY1 = NBARYY;
                    }
                    if (area2 < areay)
                    {
                        nbary = ibar + 2;
                    }
                    if (unit == "SI" && area2 < areay)
                    {
                        nbary = NDESG[ibar - 1];
                    }
                    if (area2 < areay)
                    {
                        areay = area2;
                    }
                    if (ipr == 4d)
                    {
                        ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = area2.ToString(), Column2 = areay.ToString(), Column3 = nbary.ToString() });
                    }
                    if (ipr == 4d)
                    {
                        ReportResult.LENGTH_BAR.Add(new ArrayTable { Column1 = NBARYY.ToString(), Column2 = NBARY1.ToString(), Column3 = string.Empty });
                    }
                }
            }
            // If no size was accepted in a direction since this flexure pass began (area still 0),
            // a row is added there and flexure is redone with the shallower row depth; Y is
            // retried first.
            if (area1 == 0d)
            {
                IROWX = Math.Floor(IROWX + 1d);
            }
            if (area2 == 0d)
            {
                IROWY = Math.Floor(IROWY + 1d);
            }
            if (area2 == 0d)
            {
                goto labelFlexY;
            }
            if (area1 == 0d)
            {
                goto labelFlexX;
            }
            // After the first flexure pass, control returns to label40d for the final pass with
            // the rounded depth. After the final pass the report is finished.
            if (Ianal1 == 1d)
            {
                goto label40d;
            }
            funcLast();
            return ReportResult;
		}
        #endregion

        #region funcLast
        /// <summary>
        /// Finishes the report: it fixes the chosen bar counts, works out the governing factored
        /// column load pu and calls OutputResults. It reads WDL1, so the dead load here excludes
        /// the cap weight. It is also called before the flexure-error returns, so it then runs with
        /// whatever bar choice exists at that point.
        /// </summary>
        public void funcLast()
        {
            ipage++;
            NBARXX = Math.Floor(NBARX1);
            NBARYY = Math.Floor(NBARY1);
            // Six combinations, and pu is the largest. Example: dead 80 and live 40 with no roof
            // live or wind give PU1 112, PU2 160, PU3 136, PU4 96, PU5 136, PU6 136, so pu is 160
            // kips.
            PU1 = 1.4 * Converter.ToDouble(WDL1);
            PU2 = 1.2 * Converter.ToDouble(WDL1) + 1.6 * WLL + 0.5 * wllr;
            PU3 = 1.2 * Converter.ToDouble(WDL1) + 1.6 * wllr + WLL;
            PU4 = 1.2 * Converter.ToDouble(WDL1) + 1.6 * wllr + 0.8 * WWL;
            PU5 = 1.2 * Converter.ToDouble(WDL1) + 1.6 * WWL + WLL + 0.5 * wllr;
            PU6 = 0.9 * Converter.ToDouble(WDL1) + 1.6 * WLL;
            pu = PU1;
            if (PU2 > pu)
            {
                pu = PU2;
            }
            if (PU3 > pu)
            {
                pu = PU3;
            }
            if (PU4 > pu)
            {
                pu = PU4;
            }
            if (PU5 > pu)
            {
                pu = PU5;
            }
            if (PU6 > pu)
            {
                pu = PU6;
            }
            // Shown in kN for SI (×4.448).
            this.ReportResult.PU = unit == "FPS" ? pu.ToString() : System.Convert.ToString(pu * 4.448);
            OutputResults();
        }
        #endregion

        #region OutputResults Method
        /// <summary>
        /// Writes the final cap size, depth, reinforcement, steel ratios, concrete volume and steel
        /// weight into ReportResult from the design fields. MX, MY, asx and asy are changed in
        /// place: the moments become kip-ft and the areas become totals over all rows.
        /// </summary>
        private void OutputResults()
        {
            double ar1 = 0.0D;
            double ar = 0.0D;
            double lenX = 0d;
            double lenY = 0d;
            int lenFtX = 0;
            int lenInX = 0;
            int lenFtY = 0;
            int lenInY = 0;
            double depthMM = 0d;
            string volume = string.Empty;
            string weight = string.Empty;

			if (this.unit == "FPS")
			{
				// Reported total depth is at least the given depth and at least twice the cover.
				if (this.depth > dd)
				{
					dd = depth;
				}
				C2 = 2 * cover;
				if (dd < C2)
				{
					dd = C2;
				}

                // Plan sizes in feet and inches, with the inches rounded up when a fraction
                // remains. Example: xlen 66 gives 5 ft 6 in; 66.3 gives 5 ft 7 in.
                TEMP1 = this.xlen / 12.0d;
                TEMP2 = this.ylen / 12.0d;

                // Steel ratios use the total depth dd: X bars over ylen·dd, Y bars over xlen·dd.
                ar1 = areax / (ylen * dd);
                ar = areay / (xlen * dd);

                lenFtX = Converter.ToInt(Math.Floor(TEMP1));
                lenInX = Converter.ToInt(Math.Floor((TEMP1 - lenFtX) * 12.0d));
                lenX = lenFtX * 12.0d + lenInX;
				if (lenX < this.xlen)
				{
					lenInX = lenInX + 1;
				}
                lenFtY = Converter.ToInt(Math.Floor(TEMP2));
				lenInY = Converter.ToInt(Math.Floor((TEMP2 - lenFtY) * 12.0d));
                lenY = lenFtY * 12.0d + lenInY;
				if (lenY < this.ylen)
				{
					lenInY = lenInY + 1;
				}
				// kip-in to kip-ft.
				MX = MX/12.0d;
				MY = MY/12.0d;

                this.ReportResult.PilerersTmp.ITEMP1 = lenFtX.ToString();
                this.ReportResult.PilerersTmp.INCHX = lenInX.ToString();
                this.ReportResult.PilerersTmp.ITEMP2 = lenFtY.ToString();
                this.ReportResult.PilerersTmp.INCHY = lenInY.ToString();
                this.ReportResult.PilerersTmp.Cover = cover.ToString();
                this.ReportResult.PilerersTmp.DD = dd.ToString();

			}
			if (this.unit == "SI")
			{
				if (this.depth > dd)
				{
					dd = depth;
				}
				C2 = 2 * cover;

				if (dd < C2)
				{
					dd = C2;
				}

				// SI uses metres and centimetres, with centimetres rounded up. Example: xlen 66 in
				// = 1.6764 m gives 1 m 68 cm. Depth is reported in whole millimetres.
				depthMM = dd*25.4d;
				TEMP1 = this.xlen * 0.0254d;
				TEMP2 = this.ylen * 0.0254d;

                ar1 = areax / (ylen * dd);
                ar = areay / (xlen * dd);

				lenFtX = Converter.ToInt(Math.Floor(TEMP1));
				lenInX = Converter.ToInt(Math.Floor((TEMP1 - lenFtX) * 100.0d));
                lenX = (lenFtX * 100.0d) + lenInX;
				if (lenX < TEMP1 * 100.0d)
				{
					lenInX = lenInX + 1;
				}

				lenFtY = Converter.ToInt(Math.Floor(TEMP2));
				lenInY = Converter.ToInt(Math.Floor((TEMP2 - lenFtY) * 100.0d));
                lenY = (lenFtY * 100.0d) + lenInY;

				if (lenY < TEMP2 * 100.0d)
				{
					lenInY = lenInY + 1;
				}

				MX = MX/12.0d;
				MY = MY/12.0d;

                ID1 = Math.Floor(depthMM);

                this.ReportResult.PilerersTmp.ITEMP1 = lenFtX.ToString();
                this.ReportResult.PilerersTmp.INCHX = lenInX.ToString();
                this.ReportResult.PilerersTmp.ITEMP2 = lenFtY.ToString();
                this.ReportResult.PilerersTmp.INCHY = lenInY.ToString();
                this.ReportResult.PilerersTmp.Cover = (cover * 25.4d).ToString();
                this.ReportResult.PilerersTmp.DD = ID1.ToString();
			}

			if (this.unit == "FPS")
			{
                ReportResult.FinalPileCap.Add(String.Format("TOTAL LENGTH ALONG X AXIS = {0} ft.- {1} in.", lenFtX, lenInX));
                ReportResult.FinalPileCap.Add(String.Format("TOTAL LENGTH ALONG Y AXIS = {0} ft.- {1} in.", lenFtY, lenInY));
                ReportResult.FinalPileCap.Add(String.Format("TOTAL REQUIRED DEPTH INCLUDING {0} INCHES COVER = {1} in.", cover, dd));
			}

			if (this.unit == "SI")
			{
                ReportResult.FinalPileCap.Add(String.Format("TOTAL LENGTH ALONG X AXIS = {0} Meters- {1} Cm.", lenFtX, lenInX));
                ReportResult.FinalPileCap.Add(String.Format("TOTAL LENGTH ALONG Y AXIS = {0} Meters- {1} Cm.", lenFtY, lenInY));
                ReportResult.FinalPileCap.Add(String.Format("TOTAL REQUIRED DEPTH INCLUDING {0} Mm. COVER = {1} Mm.", cover * 25.4, depthMM));
			}

			// Per-row areas become totals over all rows.
			asx = asx * this.IROWX;
			asy = asy * this.IROWY;
            ReportResult.PilerersTmp.IROWX = this.IROWX.ToString();
            ReportResult.PilerersTmp.NBARXX = this.NBARXX.ToString();
            ReportResult.PilerersTmp.Nbarx = this.nbarx.ToString();
            ReportResult.PilerersTmp.IROWY = this.IROWY.ToString();
            ReportResult.PilerersTmp.NBARYY = this.NBARYY.ToString();
            ReportResult.PilerersTmp.Nbary = this.nbary.ToString();

            string strMy = string.Empty;
            string strMx = string.Empty;
            string strAsy = string.Empty;
            string strAsx = string.Empty;
            string ratioX = string.Empty;
            string cr = string.Empty;
            string ratioY = string.Empty;

			if (this.unit == "SI")
			{
                // SI output: in² to mm², and kip-ft to kN-m (×1.356).
                asx = asx * 25.4d * 25.4d;
                asy = asy * 25.4d * 25.4d;
                MY = MY* 1.356d;
                MX =  MX * 1.356d;
			}

			strAsx = Converter.Left(asx.ToString(),6);
			strAsy = Converter.Left(asy.ToString(), 6);
			strMx = Converter.Left(MX.ToString(), 6);
			strMy = Converter.Left(MY.ToString(), 6);

			// Ratio text: the leading three characters of the ratio ×1e8 are placed after '.0',
			// '.00' or '.000', chosen by decade. Example: ar1 0.0123 gives 1230000, then "123",
			// then .0123. A ratio exactly on a band edge, or outside 0.00009 to 0.09, leaves the
			// text empty.
			if (ar1 < 0.09d && ar1 > 0.009d)
			{
				rho = ar1 * 1e+08;
				cr = Converter.Left(rho.ToString(), 3);
				ratioX = ".0" + cr;
			}

			if (ar1 < 0.009d && ar1 > 0.0009d)
			{
				rho = ar1 * 1e+08;
				cr = Converter.Left(rho.ToString(), 3);
				ratioX = ".00" + cr;
			}

			if (ar1 < 0.0009d && ar1 > 0.00009d)
			{
				rho = ar1 * 1e+08;
				cr = Converter.Left(rho.ToString(), 3);
				ratioX = ".000" + cr;
			}

			if (ar < 0.09d && ar > 0.009d)
			{
				rho = ar * 1e+08;
                cr = Converter.Left(rho.ToString(), 3);
                ratioY = ".0" + cr;
			}

			if (ar < 0.009d && ar > 0.0009d)
			{
				rho = ar * 1e+08;
                cr = Converter.Left(rho.ToString(), 3);
                ratioY = ".00" + cr;
			}

			if (ar < 0.0009d && ar > 0.00009d)
			{
				rho = ar * 1e+08;
                cr = Converter.Left(rho.ToString(), 3);
                ratioY = ".000" + cr;
			}

			// X bars are paired with MY and Y bars with MX, matching the moments each set was
			// designed for.
			if (this.unit == "FPS")
			{
                ReportResult.Flexural = String.Format("USE {0} ROW(S) OF {1} # {2} BARS ALONG X AXIS |steel area req.= {3} sq. in., steel ratio = {4}, Mu={5} kip-ft. ||USE {6} ROW(S) OF {7} # {8} BARS ALONG Y AXIS |steel area req.= {9} sq. in., steel ratio = {10}, Mu={11} kip-ft.", new object[] { IROWX, NBARXX, nbarx, strAsx, ratioX, strMy, IROWY, NBARYY, nbary, strAsy, ratioY, strMx });
			}

			if (this.unit == "SI")
			{
                ReportResult.Flexural = String.Format("USE {0} ROW(S) OF {1} # {2} BARS ALONG X AXIS |steel area req.= {3} sq. mm., steel ratio = {4}, Mu={5} KN-M ||USE {6} ROW(S) OF {7} # {8} BARS ALONG Y AXIS |steel area req.= {9} sq. mm., steel ratio = {10}, Mu={11} KN-M", new object[] { IROWX, NBARXX, nbarx, strAsx, ratioX, strMy, IROWY, NBARYY, nbary, strAsy, ratioY, strMx });
			}

			// A Y development warning replaces an X one when both are set.
			if (ITGX == 1d)
			{
                ReportResult.OutputWarning = "PILE CAP DIMENSION ALONG X AXIS NOT SUFFICIENT FOR DEVELOPMENT LENGTH OF BAR. TRY SMALLER BAR SIZE OR PROVIDE HOOKED ENDS";
			}

			if (ITGY == 1d)
			{
                ReportResult.OutputWarning = "PILE CAP DIMENSION ALONG Y AXIS NOT SUFFICIENT FOR DEVELOPMENT LENGTH OF BAR. TRY SMALLER BAR SIZE OR PROVIDE HOOKED ENDS";
			}
            // Concrete volume is cubic inches divided by 1728 to give cubic feet. FPS then
            // divides by 27 for cubic yards, and SI multiplies by 0.02832 for cubic metres.
            double volr1 = (xlen * ylen * dd) / 1728d;

            if (this.unit == "FPS")
            {
                volr1 = volr1 / 27d;
            }

            if (this.unit == "SI")
            {
                volr1 = volr1 * 0.02832d;
            }
            // Steel weight: each direction's bar area times the cap length it runs along, in³ to
            // ft³, then to lb at 490 lb/ft³, and to kg for SI (×0.4536). Example: areax 3.52 in²
            // over 66 in is 232.3 in³, about 65.9 lb.
            double nbarxx2 = this.xlen * areax;
            double nbaryy2 = this.ylen * this.areay;
            nbarxx2 = (nbarxx2 / 1728.0d) * 490.0d;
            nbaryy2 = (nbaryy2 / 1728.0d) * 490.0d;
            double pcb = nbarxx2 + nbaryy2;

            if (unit == "SI")
            {
                pcb = pcb * 0.4536d;
            }
            // Both values go out as text with two decimals from Converter.TwoDecimal.
            weight = Converter.TwoDecimal(pcb).ToString();
            volume = Converter.TwoDecimal(volr1).ToString();
            ReportResult.Totbr = weight;
            ReportResult.Volr = volume;
		}
        #endregion

        #region PrintShearValues
        /// <summary>
        /// Appends one shear line with the heading, Vc, Vu and Vu/Vc, labelled in kips or kN by the
        /// unit; any other unit adds nothing. The caller formats the three value texts.
        /// </summary>
        public void printshearvalues(string head, string vcr, string vur, string vcur)
        {
            if (unit == "FPS")
            {
                this.ReportResult.ShearValues.Add("****  " + String.Format("{3}|Vc = {0}(kips)    Vu = {1} (Kips)    Vu/Vc = {2}", vcr, vur, vcur,head));
            }
            if (unit == "SI")
            {
                this.ReportResult.ShearValues.Add("****  " + String.Format("{3}|Vc = {0}(KN)    Vu = {1} (KN)    Vu/Vc = {2}", vcr, vur, vcur,head));
            }
        }
        #endregion
#endregion
    }
}

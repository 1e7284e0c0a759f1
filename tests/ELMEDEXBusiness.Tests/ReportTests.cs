/*
 * Runs clsReport.OLDReport on small pile groups and checks the exact report strings: load tables,
 * shear lines, cap size, bar choice, warnings and stop points. Input builds the clsSerialize the
 * way the program would, Square places four piles, and Rows and Tables flatten the report for
 * comparison. The expected text holds '.' decimals and clsCommon is shared state. So the
 * constructor sets the invariant culture, and the assembly attribute runs the tests one at a time.
 */
using System.Globalization;
using System.Linq;
using ELMEDEX_Business;
using Xunit;

// clsCommon is shared state that OLDReport and GetTitle use, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ELMEDEXBusiness.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test runs with the '.' decimal point
        /// that the expected strings hold.
        /// </summary>
        public ReportTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Square pile groups as the program hands them to OLDReport: IsCircular 'y' and every
        /// other design input at 0, so depth, pile size, steel and cover take their defaults.
        /// </summary>
        internal static clsSerialize Input(string unit, double[][] piles, double column, double edge, double dead, double live, double capacity, short ir = 2)
        {
            // NoPiles is set from the array length so that it agrees with ListPiles; roof live and
            // wind loads and all moments stay 0 unless a test sets them afterwards.
            var input = new clsSerialize
            {
                SystemOfUnit = unit, IR = ir, Title = "Cap", NoPiles = (short)piles.Length, IsCircular = 'y',
                XColDimension = column, YColDimension = column, EdgeDistance = edge,
                WDeadLoad = dead, WLiveLoad = live, WCapacity = capacity
            };
            foreach (var pile in piles)
                input.ListPiles.Add(new clsSerialize.Piles { XCordinate = pile[0], YCordinate = pile[1] });
            return input;
        }

        /// <summary>
        /// Four piles at the corners of a 2a by 2a square centred on the origin; Square(18) puts
        /// them 36 in apart along each axis.
        /// </summary>
        internal static double[][] Square(double a)
        {
            return new[] { new[] { a, a }, new[] { -a, a }, new[] { a, -a }, new[] { -a, -a } };
        }

        /// <summary>
        /// Joins a row's four columns with spaces, e.g. "1 75.00 50.00 O.K.".
        /// </summary>
        static string[] Rows(CenterGravityPile table)
        {
            return table.ListWorkLoad.Select(r => string.Join(" ", r.Column1, r.Column2, r.Column3, r.Column4)).ToArray();
        }

        /// <summary>
        /// Only passes with load rows count as tables, as in the printed report.
        /// </summary>
        static CenterGravityPile[] Tables(ReportText report)
        {
            return report.GPileList.Where(g => g.ListWorkLoad.Count > 0).ToArray();
        }

        [Fact]
        public void FpsDesign_GivesLoadTablesShearsCapAndLightestBars()
        {
            var report = new clsReport().OLDReport(Input("FPS", Square(18), 18, 18, 200, 100, 100));

            var tables = Tables(report);
            Assert.Equal(2, tables.Length);
            Assert.Equal("PILE LOADS EXCLUDING THE CAP WEIGHT", tables[0].WorkLoadHeading);
            // 300 kips over 4 piles gives the max of 75.00 with live load, and dead load alone
            // gives the min of 50.00 = 200 / 4.
            Assert.All(Rows(tables[0]), r => Assert.Matches(@"^\d 75\.00 50\.00 O\.K\.$", r));
            Assert.Equal("PILE LOADS INCLUDING THE CAP WEIGHT", tables[1].WorkLoadHeading);
            // Adding the cap weight raises every pile by the same 3.26 kips, since the group is
            // symmetric.
            Assert.Equal(new[] { "1 78.26 53.26 O.K.", "2 78.26 53.26 O.K.", "3 78.26 53.26 O.K.", "4 78.26 53.26 O.K." }, Rows(tables[1]));
            Assert.Equal("0", tables[1].CGX);

            Assert.Equal(7, report.ShearValues.Count);
            Assert.Equal("****  SINGLE PILE SHEAR CHECK |Vc = 247.174(kips)    Vu = 103.914 (Kips)    Vu/Vc = 0.42", report.ShearValues[4]);
            Assert.StartsWith("****  CORNER PILE ONE WAY SHEAR CHECK|", report.ShearValues[6]);

            // The length along each axis is 2 x 18 + 2 x 18 = 72 in, printed as 6 ft.- 0 in.
            Assert.Equal(new[] { "TOTAL LENGTH ALONG X AXIS = 6 ft.- 0 in.", "TOTAL LENGTH ALONG Y AXIS = 6 ft.- 0 in.", "TOTAL REQUIRED DEPTH INCLUDING 10 INCHES COVER = 29 in." }, report.FinalPileCap);
            // 9 # 6 bars are the lightest size that fits: 3.96 in² over 72 x 29 in is .00189.
            Assert.Equal("USE 1 ROW(S) OF 9 # 6 BARS ALONG X AXIS |steel area req.= 3.6612 sq. in., steel ratio = .00189, Mu=155.87 kip-ft. ||USE 1 ROW(S) OF 9 # 6 BARS ALONG Y AXIS |steel area req.= 3.6612 sq. in., steel ratio = .00189, Mu=155.87 kip-ft.", report.Flexural);
            Assert.Equal("400", report.PU);
            // 72 x 72 x 29 in is 3.22 cubic yards.
            Assert.Equal("3.22", report.Volr);
            Assert.Equal("161.7", report.Totbr);
            // Eight flags, one for each pile in each of the two tables, and none is overstressed.
            Assert.Equal(Enumerable.Repeat("0", 8), report.PilerersTmp.PileLoad);
            Assert.Null(report.Error);
        }

        [Fact]
        public void SiDesign_ReportsInMetricUnits()
        {
            var report = new clsReport().OLDReport(Input("SI", Square(900), 500, 450, 900, 450, 450));

            var tables = Tables(report);
            Assert.Equal(2, tables.Length);
            // 337.50 = (900 + 450) / 4 and 225.00 = 900 / 4 kN.
            Assert.Equal("1 337.50 225.00 O.K.", Rows(tables[0])[0]);
            Assert.Equal("1 376.76 264.26 O.K.", Rows(tables[1])[0]);
            Assert.Equal(7, report.ShearValues.Count);
            Assert.All(report.ShearValues, s => Assert.Contains("(KN)", s));
            Assert.Equal("****  TWO WAY SHEAR - ACI (CASE 1)- X-DIR.|Vc = 3394.41(KN)    Vu = 1988.47 (KN)    Vu/Vc = 0.58", report.ShearValues[0]);
            // 2 x 900 + 2 x 450 = 2700 mm, printed as 2 Meters- 70 Cm.; the depth and the cover
            // are given in mm.
            Assert.Equal(new[] { "TOTAL LENGTH ALONG X AXIS = 2 Meters- 70 Cm.", "TOTAL LENGTH ALONG Y AXIS = 2 Meters- 70 Cm.", "TOTAL REQUIRED DEPTH INCLUDING 254 Mm. COVER = 914.4 Mm." }, report.FinalPileCap);
            Assert.StartsWith("USE 1 ROW(S) OF 9 # 25 BARS ALONG X AXIS |steel area req.= 4397.6 sq. mm., steel ratio = .00182, Mu=646.37 KN-M", report.Flexural);
            Assert.Equal("1800", report.PU);
            Assert.Equal("6.67", report.Volr);
        }

        [Fact]
        public void CapLength_RoundsAFractionUpToTheNextInchOrCentimetre()
        {
            // 2 x 18.25 + 2 x 18 = 72.5 in; 2 x 902.5 + 2 x 450 = 2705 mm.
            var fps = new clsReport().OLDReport(Input("FPS", Square(18.25), 18, 18, 200, 100, 100));
            // 72.5 in rounds up to 73 in, which is 6 ft 1 in.
            Assert.Equal("TOTAL LENGTH ALONG X AXIS = 6 ft.- 1 in.", fps.FinalPileCap[0]);
            var si = new clsReport().OLDReport(Input("SI", Square(902.5), 500, 450, 900, 450, 450));
            // 2705 mm rounds up to 271 cm.
            Assert.Equal("TOTAL LENGTH ALONG Y AXIS = 2 Meters- 71 Cm.", si.FinalPileCap[1]);
        }

        [Fact]
        public void Flexure_PileInsideTheColumnAddsNoMoment()
        {
            // The centre pile lies under the column, so it adds nothing to the moment at the face.
            var input = Input("FPS", Square(36).Append(new[] { 0d, 0d }).ToArray(), 18, 18, 500, 200, 200);
            // This test checks only the Y-axis bar text, which ends the Flexural string.
            input.BXDeadLoad = 300;
            var report = new clsReport().OLDReport(input);

            Assert.EndsWith("BARS ALONG Y AXIS |steel area req.= 9.6592 sq. in., steel ratio = .00179, Mu=1017.6 kip-ft.", report.Flexural);
        }

        [Fact]
        public void WindMoment_TakesTheLargestOfTheFourCases()
        {
            // Off-centre group: on pile 4 the first wind case (-35.8 kips) is the largest and the
            // third (-22.5) is larger than the second (-10.8).
            var input = Input("FPS", new[] { new[] { -24d, -24d }, new[] { 48d, -24d }, new[] { -24d, 48d }, new[] { 48d, 48d } }, 18, 18, 300, 100, 250);
            // The wind load and both wind moments are set after Input, which leaves them at 0.
            input.WWindLoad = 100;
            input.BXWindLoad = -150;
            input.BYWindLoad = -80;
            var report = new clsReport().OLDReport(input);

            Assert.Equal("****  SINGLE PILE SHEAR CHECK |Vc = 1693.91(kips)    Vu = 321.400 (Kips)    Vu/Vc = 0.18", report.ShearValues[4]);
            Assert.Equal("TOTAL REQUIRED DEPTH INCLUDING 10 INCHES COVER = 66 in.", report.FinalPileCap[2]);
        }

        [Fact]
        public void TwoWayShear_SquareGroupUsesTheSameMethodAlongBothAxes()
        {
            // Piles 6 in beyond the column faces, within d/2 of them from the first pass.
            var input = Input("FPS", Square(15), 18, 18, 100, 50, 100);
            // A 24 in PileCap replaces the default depth for the first pass.
            input.PileCap = 24;
            var report = new clsReport().OLDReport(input);

            // The X and Y lines are equal because the square group and the square column are
            // symmetric about both axes.
            Assert.Equal("****  TWO WAY SHEAR - SELROZA (CASE 4) - X-DIR.|Vc = 269.809(kips)    Vu = 211.343 (Kips)    Vu/Vc = 0.78", report.ShearValues[0]);
            Assert.Equal("****  TWO WAY SHEAR - SELROZA (CASE 4) - Y-DIR.|Vc = 269.809(kips)    Vu = 211.343 (Kips)    Vu/Vc = 0.78", report.ShearValues[2]);
        }

        [Fact]
        public void IrOne_StopsAfterThePileLoadTable()
        {
            // ir: 1 asks for pile loads only; 225.00 = (700 + 200) / 4 and 175.00 = 700 / 4.
            var report = new clsReport().OLDReport(Input("FPS", Square(30), 20, 6, 700, 200, 250, ir: 1));

            var table = Assert.Single(report.GPileList);
            Assert.Equal("PILE LOADS EXCLUDING THE CAP WEIGHT", table.WorkLoadHeading);
            Assert.Equal("1 225.00 175.00 O.K.", Rows(table)[0]);
            // Four flags: one table of four piles.
            Assert.Equal(4, report.PilerersTmp.PileLoad.Count);
            Assert.Empty(report.ShearValues);
            Assert.Empty(report.FinalPileCap);
            Assert.Null(report.Flexural);
        }

        [Fact]
        public void SmallColumn_StopsWithTheBearingError()
        {
            // 500 kips at 3000 psi need 500000 / 2550 = 196.07 in²; a 10 in column gives 100.
            var report = new clsReport().OLDReport(Input("FPS", Square(30), 10, 18, 400, 100, 150));

            Assert.StartsWith("GIVEN COL. DIMENSIONS AND LOADS EXCEED ALLOWABLE BEARING", report.Error);
            Assert.EndsWith("MIN. REQUIRED COLUMN AREA (IN**2) = 196.07", report.Error);
            // The bearing error stops the run before the shear and flexure checks.
            Assert.Empty(report.ShearValues);
            Assert.Null(report.Flexural);
        }

        [Fact]
        public void Warnings_ForZeroLoadClosePilesAndUplift()
        {
            // Zero dead load, live load and capacity give the two zero warnings, in this order.
            var zero = new clsReport().OLDReport(Input("FPS", Square(30), 20, 18, 0, 0, 0, ir: 1));
            Assert.Equal(new[] { "TOTAL AXIAL LOAD CAN NOT BE ZERO", "THIS VALUE CAN NOT BE ZERO" }, zero.WarnWorkingLoad);

            // Two piles 30 in apart; a 100 kip-ft dead moment about Y lifts the pile at x = -15.
            var input = Input("FPS", new[] { new[] { -15d, 0d }, new[] { 15d, 0d } }, 12, 18, 10, 0, 100, ir: 1);
            input.BYDeadLoad = 100;
            // IsWarning is shared state, so it is cleared first to show that this run is what sets
            // it.
            clsCommon.IsWarning = false;
            var report = new clsReport().OLDReport(input);

            var table = Assert.Single(report.GPileList);
            Assert.StartsWith("THE CENTER TO CENTER DISTANCE BETWEEN PILES 1 AND 2 IS LESS THAN THE MINIMUM OF 36.0 INCHES", Assert.Single(table.WarningPileCenter));
            Assert.Equal("PILE NUMBER 1 HAS UPLIFT. CHECK THE UPLIFT RESISTANCE", Assert.Single(table.Warnings));
            // 10 / 2 = 5 kips axial, less 1200 kip-in x 15 in / (15² + 15²) = 40 kips from the
            // moment, gives -35.00; with no live load the max equals the min.
            Assert.Equal("1 -35.00 -35.00 CHECK", Rows(table)[0]);
            // Pile 1, marked CHECK, is flagged "1"; pile 2 is flagged "0".
            Assert.Equal(new[] { "1", "0" }, report.PilerersTmp.PileLoad);
            Assert.True(clsCommon.IsWarning);
        }

        [Fact]
        public void BarSize_NumberEightIsRejectedWhenItsDevelopmentLengthDoesNotFit()
        {
            // A #8 bar is 1.0 in across; its development length does not fit this 72 in cap.
            var input = Input("FPS", Square(30), 20, 6, 700, 200, 250);
            // Same group and loads as the IR 1 test, but run through the design with 8000 psi
            // concrete.
            input.ConcreteStrength = 8000;
            var report = new clsReport().OLDReport(input);

            Assert.StartsWith("USE 1 ROW(S) OF 16 # 7 BARS ALONG X AXIS", report.Flexural);
            Assert.Contains("||USE 1 ROW(S) OF 16 # 7 BARS ALONG Y AXIS", report.Flexural);
        }
    }
}

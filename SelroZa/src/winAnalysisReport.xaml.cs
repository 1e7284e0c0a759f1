/*
 * Runs the pile analysis on the shared input when the window is built and fills its text box with
 * a fixed-width report. The constructor sets clsCommon.Pile.IR from AnalType and calls OLDReport.
 * It then stores the report's PilerersTmp in clsCommon for winGeometry and formats the result.
 * Window_Loaded later warns if the run flagged warnings. The menu handlers move on through
 * ShowNext, which clears isClosed so that OnClosing skips the exit prompt for those moves.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using ELMEDEX_Business;

namespace SelroZa
{
    /// <summary>
    /// Runs the analysis of clsCommon.Pile (AnalType 1: pile loads only; 2: with the cap design)
    /// and shows the report as text.
    /// </summary>
    public partial class winAnalysisReport : Window
    {
        /// <summary>
        /// True means a close came from the user and asks for exit confirmation.
        /// </summary>
        private bool isClosed = true;

        public winAnalysisReport()
        {
            InitializeComponent();
            Title = clsSerialize.GetTitle(clsCommon.File);
            try
            {
                // IR has to be set before OLDReport reads it; it stays on the shared input after
                // this window closes, so the next run starts from it too.
                clsCommon.Pile.IR = (short)clsCommon.AnalType;
                ReportText report = new clsReport().OLDReport(clsCommon.Pile);
                // winGeometry draws the piles flagged here in red.
                clsCommon.PilerersTmp = report.PilerersTmp;
                // Reached only when the run succeeds; after an exception clsCommon.PilerersTmp
                // keeps the earlier report's flags and the text box is not filled.
                txtReport.Text = ReportToText(report);
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so building the window still succeeds after this
                // message.
                MessageBox.Show("The analysis could not be done: " + ex.Message, "SELROZA Error");
            }
        }

        private static string ReportToText(ReportText report)
        {
            clsSerialize input = report.Piles;
            // Any unit text other than "FPS", in any letter case, takes the metric labels, "SI"
            // included.
            bool isFps = input.SystemOfUnit.ToUpper().Equals("FPS");
            string length = isFps ? "in." : "mm";
            string load = isFps ? "Kips" : "KN";
            string moment = isFps ? "Kip-ft" : "KN-m";
            StringBuilder text = new StringBuilder();
            // Set by UserInformation when the user information is entered; a null value gives an
            // empty line.
            text.AppendLine(clsCommon.CompanyName);
            text.AppendLine(input.Title);
            text.AppendLine("DATE: " + input.FileDate.ToShortDateString() + "    SYSTEM OF UNITS: " + input.SystemOfUnit);
            text.AppendLine();
            text.AppendLine("NUMBER OF PILES = " + input.ListPiles.Count);
            text.AppendLine(String.Format("{0,6}{1,14}{2,14}", "PILE", "X (" + length + ")", "Y (" + length + ")"));
            // Piles are numbered from 1, the same as the row headers of winPileGeneration.
            for (int i = 0; i < input.ListPiles.Count; i++)
                text.AppendLine(String.Format("{0,6}{1,14}{2,14}", i + 1, input.ListPiles[i].XCordinate, input.ListPiles[i].YCordinate));
            text.AppendLine();
            // The label column is left-aligned in 26 characters and the four load cases
            // right-aligned in 12 each, so this header lines up with the value rows below it.
            text.AppendLine(String.Format("{0,-26}{1,12}{2,12}{3,12}{4,12}", "", "DEAD", "LIVE", "ROOF LIVE", "WIND"));
            text.AppendLine(String.Format("{0,-26}{1,12}{2,12}{3,12}{4,12}", "AXIAL LOAD (" + load + ")", input.WDeadLoad, input.WLiveLoad, input.WRoofLiveLoad, input.WWindLoad));
            text.AppendLine(String.Format("{0,-26}{1,12}{2,12}{3,12}{4,12}", "MOMENT ABOUT X (" + moment + ")", input.BXDeadLoad, input.BXLiveLoad, input.BXRoofLiveLoad, input.BXWindLoad));
            text.AppendLine(String.Format("{0,-26}{1,12}{2,12}{3,12}{4,12}", "MOMENT ABOUT Y (" + moment + ")", input.BYDeadLoad, input.BYLiveLoad, input.BYRoofLiveLoad, input.BYWindLoad));
            text.AppendLine("ALLOWABLE PILE CAPACITY = " + input.WCapacity + " " + load);
            // The design inputs are filled once the design has run through to the cap size. The
            // report keeps the cap depth and the cover in inches in both systems.
            if (report.FinalPileCap.Count > 0)
            {
                text.AppendLine("MINIMUM PILE CAP DEPTH = " + input.PileCap + " in.");
                text.AppendLine("PILE DIAMETER = " + input.PileDiameter + " " + length + "    CIRCULAR PILE: " + report.CIRC);
                text.AppendLine("CONCRETE STRENGTH = " + input.ConcreteStrength + (isFps ? " PSI" : " MPa") + "    STEEL YIELD STRENGTH = " + input.SteelStrength + (isFps ? " PSI" : " MPa"));
                text.AppendLine("COLUMN DIMENSIONS = " + input.XColDimension + " x " + input.YColDimension + " " + length);
                text.AppendLine("REBAR COVER = " + input.RebarDistance + " in.    EDGE DISTANCE = " + input.EdgeDistance + " " + length);
            }
            text.AppendLine();
            foreach (string warning in report.WarnWorkingLoad)
                text.AppendLine(warning);
            // Passes without load rows are skipped, the same filter the tests use to count tables.
            foreach (CenterGravityPile table in report.GPileList.Where(g => g.ListWorkLoad.Count > 0))
            {
                text.AppendLine();
                text.AppendLine(table.WorkLoadHeading);
                text.AppendLine("C.G. OF PILE GROUP: X = " + table.CGX + " " + length + ", Y = " + table.CGY + " " + length);
                text.AppendLine(String.Format("{0,6}{1,18}{2,18}{3,10}", "PILE", "MAX LOAD (" + load + ")", "MIN LOAD (" + load + ")", "STATUS"));
                foreach (ArrayTable row in table.ListWorkLoad)
                    text.AppendLine(String.Format("{0,6}{1,18}{2,18}{3,10}", row.Column1, row.Column2, row.Column3, row.Column4));
                // Warnings follow in a fixed order: pile spacing, then uplift and the other pile
                // warnings, then edge warnings.
                foreach (string warning in table.WarningPileCenter.Concat(table.Warnings).Concat(table.WarningEdge))
                    text.AppendLine(warning);
                if (!String.IsNullOrEmpty(table.PileCapError))
                    text.AppendLine(table.PileCapError);
            }
            text.AppendLine();
            if (!String.IsNullOrEmpty(report.Error))
                text.AppendLine(report.Error.Replace("\n", Environment.NewLine));
            // Each shear entry marks its own line breaks with "|".
            foreach (string shear in report.ShearValues)
                text.AppendLine(shear.Replace("|", Environment.NewLine));
            // The blank line sets the flexural text apart from the shear checks; its "||" between
            // X and Y becomes a blank line as well.
            if (!String.IsNullOrEmpty(report.Flexural))
                text.AppendLine(Environment.NewLine + report.Flexural.Replace("|", Environment.NewLine));
            foreach (string line in report.FinalPileCap)
                text.AppendLine(line);
            if (!String.IsNullOrEmpty(report.OutputWarning))
                text.AppendLine(report.OutputWarning);
            // Each closing value is printed only if the run set it, so a run that stopped early
            // leaves these lines out.
            if (!String.IsNullOrEmpty(report.PU))
                text.AppendLine("FACTORED COLUMN LOAD PU = " + report.PU + " " + load);
            if (!String.IsNullOrEmpty(report.Volr))
                text.AppendLine("CONCRETE VOLUME = " + report.Volr + (isFps ? " cubic yards" : " cubic meters"));
            if (!String.IsNullOrEmpty(report.Totbr))
                text.AppendLine("REINFORCING STEEL WEIGHT = " + report.Totbr + (isFps ? " lbs" : " kg"));
            return text.ToString();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // IsWarning is shared state: the uplift test shows OLDReport sets it true when it adds
            // a warning, and nothing here resets it.
            if (clsCommon.IsWarning)
                MessageBox.Show("The report holds warnings. Please read them before using the results.", "SELROZA Message");
        }

        /// <summary>
        /// Shows the next screen, then closes this one without the exit prompt.
        /// </summary>
        private void ShowNext(Window next)
        {
            next.Show();
            isClosed = false;
            Close();
        }

        /// <summary>
        /// AnalType 1 (pile loads only) goes back to MainWindow; any other value goes to
        /// winDesignInput.
        /// </summary>
        private void mnuReturn_Click(object sender, RoutedEventArgs e)
        {
            if (clsCommon.AnalType == 1)
                ShowNext(new MainWindow());
            else
                ShowNext(new winDesignInput());
        }

        private void mnuView_Click(object sender, RoutedEventArgs e)
        {
            // GeometryFor may give null, and then this window stays open.
            winGeometry winPileGeo = MainWindow.GeometryFor("winanalysisreport");
            if (winPileGeo != null)
                ShowNext(winPileGeo);
        }

        /// <summary>
        /// AskExit gets the same CancelEventArgs only for closes the user starts; closes made
        /// through ShowNext skip it.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (isClosed)
                MainWindow.AskExit(e);
        }
    }
}

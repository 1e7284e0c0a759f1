/*
 * Collects the design inputs and stores them in the shared clsCommon.Pile: column sizes, concrete
 * and steel strengths, edge distance, minimum depth, pile diameter, rebar cover and the circular
 * choice. Building the window runs LoadDefault, which labels the units, loads saved values and,
 * for new unfinished data, fills in defaults; the completion flag is cleared only after that. Each
 * mouse move rechecks that all eight fields have text and records the result in
 * clsCommon.IsFormComplete. The menus copy the form back with FillSaveData and open the analysis
 * report, the analysis input screen or the pile plan, while a plain close asks to exit the
 * application.
 */
using System;
using System.Linq;
using System.Windows;
using ELMEDEX_Business;
using System.Windows.Controls;
namespace SelroZa
{
    /// <summary>
    /// Interaction logic for winDesignInput.xaml
    /// </summary>
    public partial class winDesignInput : Window
    {
        #region DLL Imports
        private const int GWL_STYLE = -16;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        private const int WS_SYSMENU = 0x00080000;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        #endregion DLL Imports
        /// <summary>
        /// True for a close the user started, which asks to exit; each navigation path clears it
        /// before calling Close.
        /// </summary>
        private bool isClosed = true;
        /// <summary>
        /// Replaced by clsCommon.Pile in LoadDefault, so edits are written into the shared object.
        /// </summary>
        clsSerialize serialize = new clsSerialize();
        public winDesignInput()
        {
            InitializeComponent();
            // LoadDefault runs before the flag is cleared below, so it still sees the value
            // recorded on the previous visit.
            LoadDefault();
            Title = clsSerialize.GetTitle(clsCommon.File);
            // Starts the flag at false for this visit; the first mouse move over the window sets
            // it again from the fields.
            SetMenu(false, System.Windows.Media.Brushes.White);
        }
        private void SetMenu(bool value, System.Windows.Media.SolidColorBrush brush)
        {
            // The flag is shared through clsCommon; LoadDefault reads it to decide whether
            // defaults may overwrite the fields.
            clsCommon.IsFormComplete = value;
        }
        private void CheckForCompletion()
        {
            // Text is enough here, since ValidateText clears any value that is not a positive
            // number. For example, an empty edge distance leaves the flag false.
            if (!String.IsNullOrEmpty(txtColumnX.Text) &&
                !String.IsNullOrEmpty(txtColumnY.Text) &&
                !String.IsNullOrEmpty(txtConcrete.Text) &&
                !String.IsNullOrEmpty(txtEdgeDistance.Text) &&
                !String.IsNullOrEmpty(txtMinDepth.Text) &&
                !String.IsNullOrEmpty(txtPileDiameter.Text) &&
                !String.IsNullOrEmpty(txtRebarCover.Text) &&
                !String.IsNullOrEmpty(txtSteelYield.Text))
                SetMenu(true, System.Windows.Media.Brushes.Black);
            else
                SetMenu(false, System.Windows.Media.Brushes.White);
        }
        private void LoadDefault()
        {
            try
            {
                serialize = clsCommon.Pile;
                // Any unit text other than FPS, in any case, counts as metric. A null unit system
                // throws, and the catch below skips the rest of the loading.
                bool isFps = serialize.SystemOfUnit.ToUpper().Equals("FPS");
                if (lblMinDepthUnit != null)
                    lblMinDepthUnit.Content = isFps ? "Inches" : "MM";
                if (lblPileDiameterUnit != null)
                    lblPileDiameterUnit.Content = isFps ? "Inches" : "MM";
                if (lblConcreteUnit != null)
                    lblConcreteUnit.Content = isFps ? "PSI" : "MPa";
                if (lblSteelYieldUnit != null)
                    lblSteelYieldUnit.Content = isFps ? "PSI" : "MPa";
                if (lblColumnXUnit != null)
                    lblColumnXUnit.Content = isFps ? "Inches" : "MM";
                if (lblColumnYUnit != null)
                    lblColumnYUnit.Content = isFps ? "Inches" : "MM";
                if (lblRebarCoverUnit != null)
                    lblRebarCoverUnit.Content = isFps ? "Inches" : "MM";
                if (lblEdgeDistanceUnit != null)
                    lblEdgeDistanceUnit.Content = isFps ? "Inches" : "MM";
                // Circular is the starting choice; LoadData switches it to No when the stored flag
                // is not y.
                optIsCircularYes.IsChecked = true;
                LoadData();
                // Defaults are written only for data that was neither opened from a file nor
                // marked complete on an earlier visit, and they overwrite what LoadData just
                // loaded into these five fields. Column sizes and edge distance get no default,
                // which is why the analysis menu checks them.
                if (!clsCommon.IsFormComplete && !clsCommon.IsOpen)
                {
                    if (isFps)
                    {
                        txtMinDepth.Text = "12";
                        txtPileDiameter.Text = "8";
                        txtConcrete.Text = "3000";
                        txtSteelYield.Text = "60000";
                        txtRebarCover.Text = "10";
                    }
                    else
                    {
                        // The same five fields get metric values, matching the MM and MPa labels
                        // set above.
                        txtMinDepth.Text = "305";
                        txtPileDiameter.Text = "204";
                        txtConcrete.Text = "21";
                        txtSteelYield.Text = "413";
                        txtRebarCover.Text = "250";
                    }
                }
            }
            catch { }
        }
        private void ValidateText(TextBox txt)
        {
            // Empty text passes, so a field can be cleared, and clearing it below does not raise a
            // second message when TextChanged fires again.
            if (String.IsNullOrEmpty(txt.Text))
                return;
            double result;
            if (!double.TryParse(txt.Text, out result))
            {
                txt.Text = "";
                MessageBox.Show("The required input must be a number", "SELROZA Error");
                txt.Focus();
                return;
            }
            else if (result <= 0)
            {
                // No field here accepts zero or a negative value; a lone minus sign already fails
                // the parse above and is cleared.
                txt.Text = "";
                MessageBox.Show("Invalid Value", "SELROZA Error");
                txt.Focus();
                return;
            }
        }
        private void FillSaveData()
        {
            try
            {
                // Any exception stops the copy at that field and is swallowed, leaving the earlier
                // fields updated.
                serialize.XColDimension = Converter.ToDouble(txtColumnX.Text);
                serialize.YColDimension = Converter.ToDouble(txtColumnY.Text);
                serialize.ConcreteStrength = Converter.ToDouble(txtConcrete.Text);
                serialize.EdgeDistance = Converter.ToDouble(txtEdgeDistance.Text);
                // The minimum depth field is stored as PileCap and the rebar cover as
                // RebarDistance.
                serialize.PileCap = Converter.ToDouble(txtMinDepth.Text);
                serialize.PileDiameter = Converter.ToDouble(txtPileDiameter.Text);
                serialize.RebarDistance = Converter.ToDouble(txtRebarCover.Text);
                serialize.SteelStrength = Converter.ToDouble(txtSteelYield.Text);
                // The choice is stored as a lower-case char, which LoadData reads back in either
                // case.
                if (optIsCircularYes.IsChecked.Value)
                    serialize.IsCircular = 'y';
                else
                    serialize.IsCircular = 'n';
                clsCommon.Pile = serialize;
            }
            catch { }
        }
        private void LoadData()
        {
            try
            {
                // A positive PileCap is taken as the sign that design data was saved before;
                // otherwise the fields are left for LoadDefault to fill. Each zero value is shown
                // as empty so that ValidateText does not reject it.
                if (serialize != null && serialize.PileCap > 0)
                {
                    txtColumnX.Text = serialize.XColDimension > 0 ? serialize.XColDimension.ToString() : "";
                    txtColumnY.Text = serialize.YColDimension > 0 ? serialize.YColDimension.ToString() : "";
                    txtConcrete.Text = serialize.ConcreteStrength > 0 ? serialize.ConcreteStrength.ToString() : "";
                    txtEdgeDistance.Text = serialize.EdgeDistance > 0 ? serialize.EdgeDistance.ToString() : "";
                    txtMinDepth.Text = serialize.PileCap > 0 ? serialize.PileCap.ToString() : "";
                    txtPileDiameter.Text = serialize.PileDiameter > 0 ? serialize.PileDiameter.ToString() : "";
                    txtRebarCover.Text = serialize.RebarDistance > 0 ? serialize.RebarDistance.ToString() : "";
                    txtSteelYield.Text = serialize.SteelStrength > 0 ? serialize.SteelStrength.ToString() : "";
                    if (serialize.IsCircular.ToString().ToLower().Equals("y"))
                        optIsCircularYes.IsChecked = true;
                    else
                        optIsCircularNo.IsChecked = true;
                }
            }
            catch { }
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            try
            { 
            // No cancels the close; Yes ends the application, which uses explicit shutdown.
            if (isClosed)
            {
                MessageBoxResult result = MessageBox.Show("Do you want to exit the SELROZA Application?", "SELROZA Message", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.No)
                    e.Cancel = true;
                else                    
                    Application.Current.Shutdown();     
            }
            }
            catch { }
        }
        private void txtValidate_TextChanged(object sender, TextChangedEventArgs e)
        {
           try{ 
            TextBox txt = (TextBox)sender;
            ValidateText(txt);
            }
            catch { }
        }
        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            CheckForCompletion();
        }
        private void mnuAnalysis_Click(object sender, RoutedEventArgs e)
        {
            // Only the three fields without defaults are checked here.
            if (String.IsNullOrEmpty(txtColumnX.Text) ||
                String.IsNullOrEmpty(txtColumnY.Text) ||
                String.IsNullOrEmpty(txtEdgeDistance.Text))
            {
                MessageBox.Show("Required Inputs are not entered to show Analysis screen", "SELROZA Error");
                return;
            }
            // Cleared once the inputs pass, so that this.Close() below skips the exit prompt.
            isClosed = false;
            // Set before the report window is built; MainWindow sets 1 for the same window.
            clsCommon.AnalType = 2;
            winAnalysisReport winAD = null;
            try
            {
                FillSaveData();
                winAD = new winAnalysisReport();
                winAD.Show();
                this.Close();
                return;
            }
            catch { }
            finally
            {
                winAD = null;
            }
        }
        private void mnuAnalysisInput_Click(object sender, RoutedEventArgs e)
        {
            // No fields are checked before going back, and MainWindow keeps the shared data
            // because clsCommon.Pile is not null.
            isClosed = false;
            MainWindow winAnalysisInput = null;
            try
            {
                FillSaveData();
                winAnalysisInput = new MainWindow();
                winAnalysisInput.Show();
                this.Close();
            }
            catch { }
            finally { winAnalysisInput = null; }
        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // LoadData checks serialize for null before using it.
            serialize = null;
        }
        private void mnuView_Click(object sender, RoutedEventArgs e)
        {
            // Built before the check, so it is created even when there are no coordinates to show.
            winGeometry winPileGeo = new winGeometry();
            try
            {
                // Same test as MainWindow.GeometryFor: a missing list, or one whose piles all sit
                // at (0,0), shows the message instead.
                if (clsCommon.Pile.ListPiles != null)
                    if (clsCommon.Pile.ListPiles.Where(p => p.XCordinate != 0 || p.YCordinate != 0).Any())
                    {
                        // isClosed is cleared only on this path, so a failed check leaves the exit
                        // prompt in place.
                        isClosed = false;
                        FillSaveData();
                        winPileGeo.Show();
                        // MyCaller is set after Show, to the lower-case name of this screen.
                        winPileGeo.MyCaller = "windesigninput";
                        this.Close();
                        return;
                    }
                MessageBox.Show("No coordinates are provided", "SELROZA Error");
            }
            catch { }
            finally
            {
                winPileGeo = null;
            }
        }
        private void mnuHelp_Click(object sender, RoutedEventArgs e)
        {
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void txtMinDepth_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = false;
        }
        private void TextBox_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            TextBox txtSender = (TextBox)sender;
            txtSender.SelectAll();
        }
        private void TextBox_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TextBox txtSender = (TextBox)sender;
            txtSender.SelectAll();
        }
        private void opt_Checked(object sender, RoutedEventArgs e)
        {

        }
        private void txt_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Any key marks the data as changed, which the analysis input screen uses to offer a
            // save before opening a file.
            clsCommon.IsValueChanged = true;
        }
        private void optIsCircular_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A mouse press marks the data as changed before any choice is made.
            clsCommon.IsValueChanged = true;
        }
    }
}

/*
 * Holds the analysis input form and moves its values to and from the shared clsCommon.Pile object
 * that the other screens also use. LoadData copies that object into the controls when the window
 * is built or a file is opened. FillSaveData copies the controls back before any save, open or
 * move to another screen. TextChanged handlers check each field as it is typed, while key and
 * mouse handlers raise clsCommon.IsValueChanged, which decides whether opening a file first offers
 * to save. Moves to other screens go through ShowNext, so that only a close the user starts asks
 * to exit the application.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ELMEDEX_Business;
using Microsoft.Win32;

namespace SelroZa
{
    /// <summary>
    /// The Analysis Input screen: title, units, pile count, loads, moments and pile capacity, and
    /// the menus that open, save and move on to the other screens.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// True for a close the user started, which asks to exit; ShowNext clears it before closing
        /// for navigation.
        /// </summary>
        private bool isClosed = true;
        /// <summary>
        /// Set by LoadData to the same object as clsCommon.Pile, so FillSaveData writes into the
        /// shared data.
        /// </summary>
        clsSerialize serialize;

        public MainWindow()
        {
            InitializeComponent();
            // The shared data outlives moves between screens, so a new object with FPS units and
            // today's date is made only when none exists yet.
            if (clsCommon.Pile == null)
                clsCommon.Pile = new clsSerialize { SystemOfUnit = "FPS", FileDate = DateTime.Today };
            LoadData();
        }

        /// <summary>
        /// The plan of the piles, returning to caller, or null after saying that there is nothing
        /// to draw: a list whose piles all sit at (0,0) counts as having no coordinates.
        /// </summary>
        internal static winGeometry GeometryFor(string caller)
        {
            if (clsCommon.Pile.ListPiles == null || !clsCommon.Pile.ListPiles.Any(p => p.XCordinate != 0 || p.YCordinate != 0))
            {
                MessageBox.Show("No coordinates are provided", "SELROZA Error");
                return null;
            }
            winGeometry winPileGeo = new winGeometry();
            winPileGeo.MyCaller = caller;
            return winPileGeo;
        }

        /// <summary>
        /// Asks whether to quit: No cancels the close, Yes shuts down the whole application, since
        /// App uses explicit shutdown.
        /// </summary>
        internal static void AskExit(System.ComponentModel.CancelEventArgs e)
        {
            if (MessageBox.Show("Do you want to exit the SELROZA Application?", "SELROZA Message", MessageBoxButton.YesNo) == MessageBoxResult.No)
                e.Cancel = true;
            else
                Application.Current.Shutdown();
        }

        private void LoadData()
        {
            serialize = clsCommon.Pile;
            Title = clsSerialize.GetTitle(clsCommon.File);
            txtTitle.Text = serialize.Title;
            // Any unit system other than "FPS" (any case) is metric, as in winDesignInput.
            if ("FPS".Equals(serialize.SystemOfUnit, StringComparison.OrdinalIgnoreCase))
                optFPS.IsChecked = true;
            else
                optSI.IsChecked = true;
            // Zero count and capacity load as empty text so that ValidateText does not reject them.
            txtNoPiles.Text = serialize.NoPiles > 0 ? serialize.NoPiles.ToString() : "";
            txtWCapacity.Text = serialize.WCapacity > 0 ? serialize.WCapacity.ToString() : "";
            // Loads and moments are written even when zero, since their fields accept zero and
            // negative values.
            txtWDeadLoad.Text = serialize.WDeadLoad.ToString();
            txtWLiveLoad.Text = serialize.WLiveLoad.ToString();
            txtWRoofLiveLoad.Text = serialize.WRoofLiveLoad.ToString();
            txtWWindLoad.Text = serialize.WWindLoad.ToString();
            txtBXDeadLoad.Text = serialize.BXDeadLoad.ToString();
            txtBXLiveLoad.Text = serialize.BXLiveLoad.ToString();
            txtBXRoofLiveLoad.Text = serialize.BXRoofLiveLoad.ToString();
            txtBXWindLoad.Text = serialize.BXWindLoad.ToString();
            txtBYDeadLoad.Text = serialize.BYDeadLoad.ToString();
            txtBYLiveLoad.Text = serialize.BYLiveLoad.ToString();
            txtBYRoofLiveLoad.Text = serialize.BYRoofLiveLoad.ToString();
            txtBYWindLoad.Text = serialize.BYWindLoad.ToString();
        }

        private void FillSaveData()
        {
            try
            {
                // Any exception stops the copy at that field and is swallowed, so earlier fields
                // are updated while later ones keep their old values.
                serialize.Title = txtTitle.Text;
                // Any unit system loaded as other than FPS is saved back as "SI"; for example, a
                // stored "metric" shows the SI option and is written as "SI".
                serialize.SystemOfUnit = optFPS.IsChecked.Value ? "FPS" : "SI";
                // The cast truncates toward zero; the pile count field only keeps whole numbers
                // within short range, so a count of 12 stays 12.
                serialize.NoPiles = (short)Converter.ToDouble(txtNoPiles.Text);
                serialize.WCapacity = Converter.ToDouble(txtWCapacity.Text);
                serialize.WDeadLoad = Converter.ToDouble(txtWDeadLoad.Text);
                serialize.WLiveLoad = Converter.ToDouble(txtWLiveLoad.Text);
                serialize.WRoofLiveLoad = Converter.ToDouble(txtWRoofLiveLoad.Text);
                serialize.WWindLoad = Converter.ToDouble(txtWWindLoad.Text);
                serialize.BXDeadLoad = Converter.ToDouble(txtBXDeadLoad.Text);
                serialize.BXLiveLoad = Converter.ToDouble(txtBXLiveLoad.Text);
                serialize.BXRoofLiveLoad = Converter.ToDouble(txtBXRoofLiveLoad.Text);
                serialize.BXWindLoad = Converter.ToDouble(txtBXWindLoad.Text);
                serialize.BYDeadLoad = Converter.ToDouble(txtBYDeadLoad.Text);
                serialize.BYLiveLoad = Converter.ToDouble(txtBYLiveLoad.Text);
                serialize.BYRoofLiveLoad = Converter.ToDouble(txtBYRoofLiveLoad.Text);
                serialize.BYWindLoad = Converter.ToDouble(txtBYWindLoad.Text);
                // Keeps clsCommon.Pile on this object for the screen that opens next.
                clsCommon.Pile = serialize;
            }
            catch { }
        }

        /// <summary>
        /// Empty text passes so a field can be cleared. The pile count must be a whole number;
        /// count and capacity must be above zero, while loads and moments (allowZero) may be zero or
        /// negative, so a lone minus sign passes while one is typed.
        /// </summary>
        private void ValidateText(TextBox txt, bool allowZero)
        {
            // Returning on empty text also ends the second TextChanged call that clearing the box
            // below causes.
            if (String.IsNullOrEmpty(txt.Text) || (allowZero && txt.Text == "-"))
                return;
            double result;
            bool isNumber = double.TryParse(txt.Text, out result);
            short count;
            // For the pile count, the short parse replaces the double check. "2.5" and "40000"
            // fail and are cleared, while "0" parses and is then rejected below, because result
            // still holds the double value.
            if (txt == txtNoPiles)
                isNumber = short.TryParse(txt.Text, out count);
            if (!isNumber)
            {
                txt.Text = "";
                MessageBox.Show("The required input must be a number", "SELROZA Error");
                txt.Focus();
            }
            else if (!allowZero && result <= 0)
            {
                // Reached only for count and capacity; for example, a capacity of -3 is cleared,
                // while a load of -3 is kept.
                txt.Text = "";
                MessageBox.Show("Invalid Value", "SELROZA Error");
                txt.Focus();
            }
        }

        private void txtValidate_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateText((TextBox)sender, false);
        }

        private void txtLoad_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateText((TextBox)sender, true);
        }

        private void optUnit_Checked(object sender, RoutedEventArgs e)
        {
            // Runs for either option; IsChecked is nullable, so only true counts as FPS.
            bool isFps = optFPS.IsChecked == true;
            lblAxialUnit.Content = isFps ? "Axial (Kips)" : "Axial (KN)";
            lblMomentXUnit.Content = isFps ? "About X (Kip-ft)" : "About X (KN-m)";
            lblMomentYUnit.Content = isFps ? "About Y (Kip-ft)" : "About Y (KN-m)";
            lblCapacityUnit.Content = isFps ? "Kips" : "KN";
        }

        private void optUnit_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            clsCommon.IsValueChanged = true;
        }

        /// <summary>
        /// Any key, including navigation keys, marks the input as changed.
        /// </summary>
        private void txt_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            clsCommon.IsValueChanged = true;
        }

        private void TextBox_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void TextBox_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void SaveFile()
        {
            // With no current file name the user picks one; a cancel returns without saving and
            // leaves IsValueChanged set.
            if (String.IsNullOrEmpty(clsCommon.File))
            {
                SaveFileDialog dialog = new SaveFileDialog();
                if (dialog.ShowDialog(this) != true)
                    return;
                // The name is kept even if the save below fails, so the next save writes to it
                // without asking.
                clsCommon.File = dialog.FileName;
            }
            try
            {
                clsCommon.Pile.Serialize(clsCommon.File);
                // Cleared only after Serialize returns, so a failed save still counts as unsaved.
                clsCommon.IsValueChanged = false;
                Title = clsSerialize.GetTitle(clsCommon.File);
            }
            catch (Exception ex)
            {
                MessageBox.Show("The file could not be saved: " + ex.Message, "SELROZA Error");
            }
        }

        private void mnuOpen_Click(object sender, RoutedEventArgs e)
        {
            // Copying the form first puts pending edits into clsCommon.Pile, so the save offered
            // next writes what is on screen.
            FillSaveData();
            if (clsCommon.IsValueChanged &&
                MessageBox.Show("Do you want to save the changes?", "SELROZA Message", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                SaveFile();
            OpenFileDialog dialog = new OpenFileDialog();
            // Cancelling here keeps the current data, including the edits copied in above.
            if (dialog.ShowDialog(this) != true)
                return;
            try
            {
                // A failed read leaves clsCommon.Pile and clsCommon.File as they were, since both
                // are set only after DeSerialize returns.
                clsCommon.Pile = new clsSerialize().DeSerialize(dialog.FileName);
            }
            catch
            {
                MessageBox.Show("The file could not be opened", "SELROZA Error");
                return;
            }
            clsCommon.File = dialog.FileName;
            // IsOpen tells winDesignInput that the data came from a file, so it does not write its
            // default values.
            clsCommon.IsOpen = true;
            clsCommon.IsValueChanged = false;
            // Reloads the controls from the new object and points serialize at it.
            LoadData();
        }

        private void mnuSave_Click(object sender, RoutedEventArgs e)
        {
            FillSaveData();
            SaveFile();
        }

        private void mnuExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the next screen, then closes this one without the exit prompt.
        /// </summary>
        private void ShowNext(Window next)
        {
            // The next window is shown before this one closes, so a window stays on screen
            // throughout.
            next.Show();
            isClosed = false;
            Close();
        }

        private void mnuPileCoordinates_Click(object sender, RoutedEventArgs e)
        {
            FillSaveData();
            ShowNext(new winPileGeneration());
        }

        private void mnuDesignInput_Click(object sender, RoutedEventArgs e)
        {
            FillSaveData();
            ShowNext(new winDesignInput());
        }

        private void mnuAnalysis_Click(object sender, RoutedEventArgs e)
        {
            FillSaveData();
            // AnalType is set before the report window is built; winDesignInput sets 2 for the
            // same window.
            clsCommon.AnalType = 1;
            ShowNext(new winAnalysisReport());
        }

        private void mnuView_Click(object sender, RoutedEventArgs e)
        {
            FillSaveData();
            // A null result means the message has already been shown, so this window stays open.
            winGeometry winPileGeo = GeometryFor("MainWindow");
            if (winPileGeo != null)
                ShowNext(winPileGeo);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Base handlers run first; the exit prompt is then skipped when ShowNext is closing
            // the window for navigation.
            base.OnClosing(e);
            if (isClosed)
                AskExit(e);
        }
    }
}

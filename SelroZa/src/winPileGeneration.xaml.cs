using System.Windows;
using System.Windows.Controls;
using ELMEDEX_Business;

namespace SelroZa
{
    /// <summary>
    /// The pile coordinates: one grid row a pile of clsCommon.Pile.ListPiles, numbered from 1.
    /// </summary>
    public partial class winPileGeneration : Window
    {
        /// <summary>
        /// True means a close came from the user and asks for exit confirmation.
        /// </summary>
        private bool isClosed = true;

        public winPileGeneration()
        {
            InitializeComponent();
            Title = clsSerialize.GetTitle(clsCommon.File);
            // The list is made NoPiles rows long, new piles at the origin, so that NoPiles and
            // ListPiles agree as winGeometry and the report expect.
            var piles = clsCommon.Pile.ListPiles;
            while (piles.Count > clsCommon.Pile.NoPiles)
                piles.RemoveAt(piles.Count - 1);
            while (piles.Count < clsCommon.Pile.NoPiles)
                piles.Add(new clsSerialize.Piles { editColumn = true });
            string unit = clsCommon.Pile.SystemOfUnit.ToUpper().Equals("FPS") ? "Inches" : "MM";
            colX.Header = "X Coordinate (" + unit + ")";
            colY.Header = "Y Coordinate (" + unit + ")";
            dgPiles.ItemsSource = piles;
        }

        private void dgPiles_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void dgPiles_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            clsCommon.IsValueChanged = true;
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

        private void mnuReturn_Click(object sender, RoutedEventArgs e)
        {
            dgPiles.CommitEdit(DataGridEditingUnit.Row, true);
            ShowNext(new MainWindow());
        }

        private void mnuView_Click(object sender, RoutedEventArgs e)
        {
            dgPiles.CommitEdit(DataGridEditingUnit.Row, true);
            winGeometry winPileGeo = MainWindow.GeometryFor("winpilegeneration");
            if (winPileGeo != null)
                ShowNext(winPileGeo);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (isClosed)
                MainWindow.AskExit(e);
        }
    }
}

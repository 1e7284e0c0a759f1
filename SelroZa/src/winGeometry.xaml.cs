using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;
using ELMEDEX_Business;

using System.ComponentModel;

namespace SelroZa
{
    public partial class winGeometry : Window
    {
        #region Declaration and instantiation
        enum ShowPile
        {
            Value,
            Coord,
            Both
        }
        ShowPile _showPile;
        SolidColorBrush _forecolor;
        bool isClosed = true;
        int _overstressMessageShown;
        #endregion

        #region Constructor
        public winGeometry()
        {
            InitializeComponent();
            // The plan is drawn in the constructor, before any caller has set MyCaller, and the
            // first pass uses the default ShowPile.Value.
            DrawGeometry();
            this.Title = clsSerialize.GetTitle(clsCommon.File);
        }
        #endregion

        #region Properties
        public string MyCaller { get; set; }
        #endregion

        #region Draw
        private void DrawLine(Point start, Point end, SolidColorBrush brush)
        {
            Line line = new Line
            {
                X1 = start.X,
                Y1 = start.Y,
                X2 = end.X,
                Y2 = end.Y,
                Stroke = brush,
                StrokeThickness = 1
            };

            // The axes go into the canvas, so each redraw clears them with the piles.
            cvGeometry.Children.Add(line);
            return;
        }
        
        #region DrawEllipse
        
        
        private void DrawEllipse(double top, double left, string label, string suffix = "")  //draw pile number
        {
            Ellipse ellipse = new Ellipse();
            ellipse.Height = 4 * 3;
            ellipse.Width = 4 * 3;
            ellipse.StrokeThickness = 5;
            ellipse.Stroke = _forecolor;
            ellipse.Fill = _forecolor;
            // The dot is offset by half its 12 px size, so it is centred on the pile point.
            Canvas.SetTop(ellipse, top - ellipse.Height / 2);
            Canvas.SetLeft(ellipse, left - ellipse.Width / 2);
            cvGeometry.Children.Add(ellipse);
            // suffix is appended with no separator, so a "Both" label reads "(n)(x,y)".
            string pileNumber = string.Format("{0}{1}", label, suffix); //show pile number, if radio button is checked 
            TextBlock txt = new TextBlock
            {
                Text = pileNumber,
                Foreground = Brushes.Black,
            };
            Canvas.SetTop(txt, top + 2);
            Canvas.SetLeft(txt, left + 8);
            cvGeometry.Children.Add(txt);
        }
        #endregion
        
        private void DrawGeometry()             // draw pile plan geometry
        {
            double screenWidth = 0;
            double screenHeight = 0;
            double centerY = 0;
            double centerX = 0;
            double scaledScreenWidth = 0;
            double pileX = 0;
            double pileY = 0;
            int analType = clsCommon.AnalType;
            double absMax = 0;

            int pilecount = clsCommon.Pile.ListPiles.Count;
            double[] piletmpx = new double[pilecount];
            double[] piletmpy = new double[pilecount];
            for (int st = 0; st < pilecount; st++)
            {
                piletmpx[st] = clsCommon.Pile.ListPiles.ElementAt(st).XCordinate;
                if (Math.Abs(piletmpx[st]) > absMax)
                {
                    absMax = Math.Abs(piletmpx[st]);
                }
                piletmpy[st] = clsCommon.Pile.ListPiles.ElementAt(st).YCordinate;
                if (Math.Abs(piletmpy[st]) > absMax)
                {
                    absMax = Math.Abs(piletmpy[st]);
                }

            }

            // Doubling turns the largest distance from the origin into a full span, because the
            // plot is centred on the axes.
            absMax *= 2;
            screenWidth = 575;
            screenHeight = 522;
            // centerX is the horizontal centre (287.5) and centerY the vertical centre (261). Both
            // are fixed, so the plan does not rescale when the window is resized.
            centerX = screenWidth / 2;
            centerY = screenHeight / 2;

            scaledScreenWidth = screenWidth - 100;
            // Half the plot width (475 px) spans twice the largest absolute coordinate, so the
            // farthest pile lands 237.5 px from the axis. Example: a largest coordinate of 3 gives
            // absMax 6 and a ratio of about 79.2 px per unit. If every pile sits at the origin,
            // absMax stays 0 and the ratio is 0, so the piles are drawn at the centre.
            double pileScaleRatio = absMax > 0 ? scaledScreenWidth / absMax : 0; // piles x scale

            _forecolor = Brushes.Black;
            DrawLine(new Point(0, centerY), new Point(screenWidth, centerY), _forecolor); // draw x axis
            DrawLine(new Point(centerX, 0), new Point(centerX, screenHeight), _forecolor);
            int tmppos = 0;
            for (int i = 0; i < pilecount; i++)                //use pile coordinate
            {
                _forecolor = Brushes.Blue;
                if (analType > 0)
                {
                    // With both load tables (without, then with the cap weight), the flags of the
                    // second are used.
                    if (clsCommon.Pile.NoPiles * 2 == clsCommon.PilerersTmp.PileLoad.Count)
                        tmppos = pilecount + i;
                    else
                        tmppos = i;

                    string tmpLoad = "0";
                    // A missing entry leaves tmpLoad at "0", so the pile is drawn as not
                    // overstressed rather than stopping the drawing.
                    try
                    {
                        tmpLoad = clsCommon.PilerersTmp.PileLoad.ElementAt(tmppos);
                    }
                    catch
                    {
                    }
                    // Only a flag of exactly 1 marks a pile red. A value that is not an integer
                    // string makes Convert throw here, outside the try block.
                    if (Convert.ToInt32(tmpLoad) == 1)
                    {
                        _forecolor = Brushes.Red;
                        if (analType > 0)
                        {
                            // _overstressMessageShown is never reset, so the warning shows at most
                            // once per window, even though each label option redraws the plan.
                            if (_overstressMessageShown == 0)
                            {
                                MessageBox.Show("Any Piles indicated in Red are overstressed.", "SELROZA Message");
                                _overstressMessageShown = 1;
                            }
                        }
                    }
                }


                double tmpX = Math.Abs(piletmpx[i]) * pileScaleRatio;
                double tmpY = Math.Abs(piletmpy[i]) * pileScaleRatio;
                if (piletmpx[i] >= 0)
                    pileX = centerX + tmpX;
                if (piletmpx[i] < 0)
                    pileX = centerX - tmpX;
                // Screen Y grows downward, so positive plan Y is drawn above the horizontal axis
                // and negative Y below it.
                if (piletmpy[i] > 0)
                    pileY = centerY - tmpY;
                if (piletmpy[i] == 0)
                    pileY = centerY - tmpY;
                if (piletmpy[i] < 0)
                    pileY = centerY + tmpY;

                if (_showPile == ShowPile.Value) //Show pile value
                    DrawEllipse(pileY, pileX, (i + 1).ToString());
                else if (_showPile == ShowPile.Coord) // Show pile coordinate
                    DrawEllipse(pileY, pileX, piletmpx[i] + "," + piletmpy[i]);
                else if (_showPile == ShowPile.Both) //Show pile value and coordinate
                    DrawEllipse(pileY, pileX, string.Format("({0})", (i + 1)), string.Format("({0})", (piletmpx[i] + "," + piletmpy[i])));
                // The next pile starts from blue again, so this colour is always overwritten
                // before it is used.
                _forecolor = Brushes.Cyan;
            }
            
        }
        #endregion
        
        #region Event
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            try
            {
                // isClosed is cleared by Return so that leaving through the menu closes only this
                // window without asking to quit the application.
                if (isClosed == true)
                {
                    MessageBoxResult mbr = MessageBox.Show("Do you want to exit the SELROZA Application?", "SELROZA Message", MessageBoxButton.YesNo);
                    if (mbr == MessageBoxResult.No)
                        e.Cancel = true;
                    else
                    {
                        Application.Current.Shutdown();
                    }
                }
            }
            catch
            {
            }
        }
        
        private void mnuReturn_Click(object sender, RoutedEventArgs e)  // return to main menu
        {
            isClosed = false;
            Window aWindow = null;
            try
            {
                if (!string.IsNullOrEmpty(MyCaller))
                {
                    if (MyCaller.Equals("windesigninput"))
                    {
                        aWindow = new winDesignInput();
                    }
                    else if (MyCaller.Equals("winpilegeneration"))
                    {
                        aWindow = new winPileGeneration();
                    }

                    else if (MyCaller == "winanalysisreport")
                    {
                        aWindow = new winAnalysisReport();
                    } 
                    else if (MyCaller == "MainWindow")
                    {
                        aWindow = new MainWindow();
                    }

                }
                // If MyCaller is empty or not one of the known names, aWindow stays null. The call
                // then throws into the empty catch, and this window stays open.
                aWindow.Show();
                Close();
            }
            catch
            {
            }
            finally
            { MyCaller = "";
            aWindow = null;
            }
        }

        private void mnuValue_Click(object sender, RoutedEventArgs e)
        {
            mnuValue.IsChecked = true;
            mnuCoordinates.IsChecked = false;
            mnuShowBoth.IsChecked = false;
            _showPile = ShowPile.Value;
            // Clearing the canvas removes the axes, dots and labels; DrawGeometry draws them again.
            cvGeometry.Children.Clear();
            DrawGeometry();
        }

        private void mnuCoordinates_Click(object sender, RoutedEventArgs e)
        {
            mnuCoordinates.IsChecked = true;
            mnuValue.IsChecked = false;
            mnuShowBoth.IsChecked = false;
            _showPile = ShowPile.Coord;
            cvGeometry.Children.Clear();
            DrawGeometry();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void mnuShowBoth_Click(object sender, RoutedEventArgs e)
        {
            mnuShowBoth.IsChecked = true;
            mnuValue.IsChecked = false;
            mnuCoordinates.IsChecked = false;
            _showPile = ShowPile.Both;
            cvGeometry.Children.Clear();
            DrawGeometry();
        }
        #endregion
    }
}

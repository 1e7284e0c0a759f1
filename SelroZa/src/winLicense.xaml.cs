using System.Windows;

namespace SelroZa
{
    /// <summary>
    /// Shown while lic.txt says that registration is pending. It takes no key: closing it leaves
    /// DialogResult false, so start-up ends.
    /// </summary>
    public partial class winLicense : Window
    {
        public winLicense()
        {
            InitializeComponent();
        }
    }
}

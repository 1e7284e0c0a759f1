using System;
using System.IO;
using System.Windows;
using ELMEDEX_Business;

namespace SelroZa
{
    /// <summary>
    /// Asks a new install for its user name and organisation and keeps them, encrypted, in
    /// info.txt beside the program. Cancel (or closing) leaves DialogResult false.
    /// </summary>
    public partial class UserInformation : Window
    {
        public UserInformation()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "info.txt"),
                new[] { RijndaelSimple.Encrypt(txtUserName.Text), RijndaelSimple.Encrypt(txtOrganization.Text) });
            clsCommon.CompanyName = txtOrganization.Text;
            DialogResult = true;
        }
    }
}

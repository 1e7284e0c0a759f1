/*
 * Decides at start-up whether the application opens its main window or exits. OnStartup sets the
 * release and demo flags in clsCommon and switches to explicit shutdown. When the release flag is
 * set, it runs the native licence check and exits with code 1 if the check returns 1. It then runs
 * GetuserInfoForFirstTime: in demo mode this goes straight to SetUserInfo, and otherwise it reads
 * lic.txt first. Both methods read decrypted first lines from files in the base directory and may
 * show a dialog. They report through the shared toclose field, which OnStartup turns into either
 * MainWindow or Shutdown(1).
 */
using System;
using System.Windows;
using ELMEDEX_Business;
using System.Runtime.InteropServices;
using System.IO;
namespace SelroZa
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Outcome of the start-up checks: 0 when nothing set it, 1 after the user-information
        /// dialog is accepted, and 2 after any error or a cancelled dialog. OnStartup opens
        /// MainWindow for 0 and 1 and exits for 2.
        /// </summary>
        private int toclose;
        /// <summary>
        /// Set by CheckAppLicensing when the licence result is 1; OnStartup then exits before
        /// reading any files.
        /// </summary>
        private bool doShutDown = false;
        public class SoftwareLocking
        {
            #region Dll Imports
            /// <summary>
            /// Native entry point taking an int code and returning an int, which CheckAppLicensing
            /// stores in clsCommon and compares with 1.
            /// </summary>
            [DllImport("TELVINIALock.dll", EntryPoint = "?CheckAppLicense@@YAHH@Z")]
            public static extern int CheckAppLicense(int code);
            #endregion Dll Imports
        }
        private void GetuserInfoForFirstTime()
        {
            try
            {
                bool? result = false;
                // Demo mode skips the licence file and its dialog and goes straight to the user
                // details.
                if (clsCommon.IsDemo)
                {
                    SetUserInfo();
                    return;
                }
                else
                {
                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\lic.txt"))
                    {

                        using (System.IO.StreamReader mSr = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory + "\\lic.txt"))
                        {
                            string strUserName = RijndaelSimple.Decrypt(mSr.ReadLine());
                            mSr.Close();
                            // A decrypted first line of "undefined" asks for the licence through
                            // winLicense; any other value goes straight on to SetUserInfo.
                            if (strUserName == "undefined")
                            {
                                winLicense winVendorInfo = new winLicense();
                                result = winVendorInfo.ShowDialog();
                                // ShowDialog returns a nullable bool, so a false or null result
                                // both end start-up with toclose 2.
                                if (result == true)
                                    SetUserInfo();
                                else
                                    toclose = 2;
                            }
                            else
                                SetUserInfo();
                        }
                    }
                    else
                    {
                        MessageBox.Show("There is an error while reading company details, please try re-installing SELROZA");
                        toclose = 2;
                    }
                }
            }
            catch (Exception ex)
            {
                // Both branches set toclose to 2; only an exception with an empty message is
                // rethrown to OnStartup instead of being shown.
                if (ex.Message != "")
                {
                    MessageBox.Show("There is an error while reading company details,  please try re-installing SELROZA or please contact SELROZA Support");
                    toclose = 2;
                }
                else
                {
                    toclose = 2;
                    throw;
                }
            }
        }
        private void SetUserInfo()
        {
            try
            {
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\info.txt"))
                {

                    using (System.IO.StreamReader mSr = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory + "\\info.txt"))
                    {
                        string strUserName = RijndaelSimple.Decrypt(mSr.ReadLine());

                        string strOrganization = RijndaelSimple.Decrypt(mSr.ReadLine());
                        mSr.Close();
                        // The organization is stored as the company name before the check below,
                        // so "undefined" is stored too when the dialog is shown.
                        clsCommon.CompanyName = strOrganization;
                        // The dialog is shown only when both lines read "undefined". For example,
                        // "undefined" with any named organization leaves toclose at 0, which
                        // OnStartup still treats as going ahead.
                        if (strUserName == "undefined" && strOrganization == "undefined")
                        {
                            UserInformation winVendorInfo = new UserInformation();

                            bool? result = winVendorInfo.ShowDialog();
                            if (result == true)
                                toclose = 1;
                            else
                                toclose = 2;
                        }
                    }

                }
                else
                {
                    MessageBox.Show("There is an error while reading company details, please try re-installing SELROZA");
                    toclose = 2;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message != "")
                {
                    MessageBox.Show("There is an error while reading company details,  please try re-installing SELROZA or please contact SELROZA Support");
                    toclose = 2;
                }
                else
                {
                    toclose = 2;
                    throw;
                }
            }
        }
        private void CheckAppLicensing()
        {
            try
            {
                // The result is kept in clsCommon; any exception from the native call is shown and
                // the application is shut down.
                clsCommon.CysaRioLicenceResult = SoftwareLocking.CheckAppLicense(71);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Application.Current.Shutdown();
                return;
            }
            if (clsCommon.CysaRioLicenceResult == 1) { doShutDown = true; return; }
        }
        private void Application_Startup(object sender, StartupEventArgs e)
        {
        }
        protected override void OnStartup(StartupEventArgs e)
        {
            clsCommon.IsReleaseForCysaRio = true;
            clsCommon.IsDemo = true;
            // With explicit shutdown, closing windows (the dialogs here or a screen handing over
            // to the next) does not end the application; only a Shutdown call does.
            Application.Current.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
            if (clsCommon.IsReleaseForCysaRio)
                CheckAppLicensing();
            if (doShutDown)
            {
                Shutdown(1);
                return;
            }
            // Runs only after the licence result has not forced an exit, because it may read files
            // and show dialogs.
            GetuserInfoForFirstTime();
            if (toclose == 1)
            {
                StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
                return;
            }
            else if (toclose == 2)
            {
                Shutdown(1);
                return;
            }
            else
            {
                StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
                return;
            }
        }
    }
}

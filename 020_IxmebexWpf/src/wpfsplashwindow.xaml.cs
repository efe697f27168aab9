using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Ixmebex.Wpf
{
    public partial class WpfSplashWindow : Window
    {
        private String m_productName = "";
        private String m_year = "";

        public String PatchesFilePath 
        { 
            get;
            set; 
        }

        public String MajoritySoftwareVersion
        {
            get;
            set;
        }

        public WpfSplashWindow(String productType, String sYear = "")
        {
            m_productName = productType;
            m_year = sYear;

            this.InitializeComponent();
            this.StartSplashScreenMode();
            this.m_ProductNameLabel.Text = productType;
            // This runs before MajoritySoftwareVersion can be assigned, so AssemblyVersion falls
            // back to the entry assembly's version here. Assigning MajoritySoftwareVersion later
            // does not change this label unless GetDisplayedVersion is called again.
            this.m_VersionLabel.Text = this.GetDisplayedVersion();
            this.m_StatusLabel.Text = "";

            // Retrieve year of copyright from the creation date of the executable.
            string executablePath = Assembly.GetEntryAssembly().Location;
            if (executablePath != null)
            {
                // A year passed by the caller wins. Otherwise the executable file's creation year
                // is used, formatted as its plain number. m_year still keeps the caller's value,
                // which may be empty.
                if (String.IsNullOrEmpty(sYear))
                {
                    sYear = File.GetCreationTime(executablePath).Year.ToString();
                }
                this.m_IxmebexCopyrightLabel.Text = "Copyright © " + sYear + "\r\nExample Instruments Co.\r\nwww.instruments.example";
            }
            else
            {
                this.m_IxmebexCopyrightLabel.Text = "Copyright © \r\nExample Instruments Co.\r\nwww.instruments.example";
            }

            // These are reset only after the version label is filled. Window_Loaded reads
            // PatchesFilePath to show or hide the link, so callers must set it before the window
            // loads.
            PatchesFilePath = string.Empty;
            MajoritySoftwareVersion = string.Empty;

            // When the designer hosts the window the panel is left as is; at run time it always
            // starts empty.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                ClearOptions();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(PatchesFilePath))
            {
                // Hidden rather than collapsed, so the link keeps its layout space and the rest of
                // the window does not shift.
                m_LinkLabel.Visibility = Visibility.Hidden;
            }
            else
            {
                m_LinkLabel.Visibility = Visibility.Visible;
            }
        }

        public void ClearOptions()
        {
            this.m_FlowLayoutPanel.Children.Clear();
        }

        public void ShowOptions()
        {
            this.m_OptionsLabel.Visibility = System.Windows.Visibility.Visible;
            this.m_FlowLayoutPanel.Visibility = System.Windows.Visibility.Visible;
        }

        public void HideOptions()
        {
            // Hidden keeps the space of the label and panel, so the layout stays the same whether
            // or not options are shown.
            this.m_OptionsLabel.Visibility = System.Windows.Visibility.Hidden;
            this.m_FlowLayoutPanel.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Each call appends one Option, so the order of calls is the order shown. ClearOptions
        /// removes them all.
        /// </summary>
        public void AddOption(bool bChecked, string label)
        {
            var _option = new Wpf.Option();
            _option.Text = label;
            _option.Checked = bChecked;
            this.m_FlowLayoutPanel.Children.Add(_option);
        }

        public void SetExpiresInfo(string Expires, bool bExpired = false)
        {
            this.m_ExpiryLabel.Text = Expires;
            // The red brush is only ever set here, never reset. After one call with bExpired true,
            // the label stays red even when later calls pass false.
            if (bExpired)
            {
                m_ExpiryLabel.Foreground = System.Windows.Media.Brushes.Red;
            }
        }

        public BitmapImage BackgroundImage 
        {
            set { this.BackgroundBrush.ImageSource = value; }
        }

        public string StatusText
        {
            get { return this.m_StatusLabel.Text; }
            set { this.m_StatusLabel.Text = value; }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyVersion
        {
            get
            {
                string _Version = string.Empty;
                if (string.IsNullOrEmpty(MajoritySoftwareVersion))
                {
                    System.Version _Vers = Assembly.GetEntryAssembly().GetName().Version;
                    string _Major = _Vers.Major.ToString();
                    string _Minor = _Vers.Minor.ToString("00");
                    string _Build = _Vers.Build.ToString("00");
                    string _Rev = _Vers.Revision.ToString();

                    _Version = _Major + "." + _Minor + "." + _Build + "." + _Rev;
                }
                else
                {
                    _Version = MajoritySoftwareVersion;
                }

                return _Version;
            }
        }

        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// This is the same as StartSplashScreenMode except that the animated image is hidden and
        /// never started.
        /// </summary>
        public void StartSplashScreenModeWithNoAnimation()
        {
            this.m_bSplashScreenMode = true;
            this.m_StatusLabel.Visibility = System.Windows.Visibility.Visible;
            this.m_AnimatedImage.Visibility = System.Windows.Visibility.Hidden;
            this.m_LinkLabelCopyright.Visibility = Visibility.Hidden;
        }

        public void StartSplashScreenMode()
        {
            this.m_bSplashScreenMode = true;
            this.m_StatusLabel.Visibility = System.Windows.Visibility.Visible;
            this.m_AnimatedImage.Visibility = System.Windows.Visibility.Visible;
            this.m_LinkLabelCopyright.Visibility = Visibility.Hidden;
            // The animation is stopped again in Window_Closing.
            this.m_AnimatedImage.Start();
        }

        public void StartAboutBoxMode()
        {
            this.m_bSplashScreenMode = false;
            this.m_StatusLabel.Visibility = System.Windows.Visibility.Hidden;
            this.m_AnimatedImage.Visibility = System.Windows.Visibility.Hidden;
            this.m_LinkLabelCopyright.Visibility = Visibility.Visible;
        }

        public string GetDisplayedVersion()
        {
            var sVersionString = "";

            var suffix = WpfSplashWindow.AssemblyVersionSuffix;
            if (!String.IsNullOrEmpty(suffix))
                suffix += " ";

            var product = this.AssemblyDescription;
            if (String.IsNullOrEmpty(product))
                sVersionString = suffix + "Version " + this.AssemblyVersion;
            else
            {
                var rev = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.Revision.ToString();
                sVersionString = suffix + product + "." + rev;
            }

            return sVersionString;
        }

        /// <summary>
        /// Null means the suffix has not been looked up yet, and an empty string means it was
        /// looked up and none exists.
        /// </summary>
        private static string assemblyVersionSuffix = null;

        public static string AssemblyVersionSuffix
        {
            get
            {
                // Attempt to load the version suffix from the assembly. If it's available then
                // concatenate it with the standard version string.
                if (WpfSplashWindow.assemblyVersionSuffix == null)
                {
                    Assembly assembly = Assembly.GetEntryAssembly();
                    // If there is no entry assembly, the cache stays null and the getter returns
                    // null, so the lookup is retried on the next call. GetDisplayedVersion handles
                    // that null through IsNullOrEmpty.
                    if (assembly != null)
                    {
                        Ixmebex.Helpers.AssemblyVersionSuffixAttribute suffixAttribute =
                            Ixmebex.Helpers.AssemblyCustomAttributes.GetAssemblyAttribute<Ixmebex.Helpers.AssemblyVersionSuffixAttribute>(assembly);
                        if (suffixAttribute != null)
                        {
                            WpfSplashWindow.assemblyVersionSuffix = suffixAttribute.VersionSuffix;
                        }
                        if (WpfSplashWindow.assemblyVersionSuffix == null)
                        {
                            WpfSplashWindow.assemblyVersionSuffix = "";
                        }
                    }
                }

                return WpfSplashWindow.assemblyVersionSuffix;
            }
        }

        private bool m_bSplashScreenMode;

        private void Window_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // In splash mode clicks are ignored, so the window closes only when the owner closes
            // it.
            if (!m_bSplashScreenMode)
            {
                this.Close();
            }
        }

        private void m_LinkLabelCopyright_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The dialog gets the year passed to the constructor, not the creation year computed
            // there, so it may receive an empty string.
            var copyright = new CopyrightWindow(m_productName, m_year);
            copyright.ShowDialog();

            // Marking the event handled keeps the window's own MouseUp handler from also running
            // and closing the about box.
            e.Handled = true;
        }

        private void m_LinkLabel_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(PatchesFilePath))
            {
                var myProcess = new Process();
                myProcess.StartInfo.FileName = "Notepad";
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                // Embedded quotes are stripped and the whole path is wrapped in quotes, so a path
                // containing spaces reaches the program as a single argument.
                myProcess.StartInfo.Arguments = "\"" + PatchesFilePath.Replace("\"", "") + "\"";
                myProcess.Start();
                e.Handled = true;
            }
            else
            {
                // Leaving the event unhandled lets the click reach Window_MouseUp, which closes
                // the window in about-box mode.
                e.Handled = false;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // This stops the animation started by StartSplashScreenMode; the call runs even when
            // the no-animation mode was used.
            this.m_AnimatedImage.Stop();
        }
    }
}

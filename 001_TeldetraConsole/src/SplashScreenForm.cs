using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace TeldetraConsole
{
    public partial class SplashScreenForm : BaseForm
    {
        Color TextThemeColour = Color.FromArgb(255, 55, 160, 150)  ;

        /// <summary>
        /// True if in splash mode, false if in about box mode
        /// </summary>
        private bool SplashScreenMode;

        /// <summary>
        /// Constructor
        /// </summary>
        public SplashScreenForm()
        {
            InitializeComponent();
            // Starts in about mode, so clicks close the form. Callers that want splash behaviour
            // call StartSplashScreenMode after construction.
            StartAboutBoxMode();
            m_ProductNameLabel.Text = "Lodestar";
            m_VersionLabel.Text = String.Format("Version {0}", AssemblyVersion);
            m_CopyrightLabel.Text = AssemblyCopyright;
            // AssemblyCompany below reads this assembly's company attribute; Mono's
            // Control.CompanyName gives Mono's own name instead.
            m_CompanyNameLabel.Text = AssemblyCompany;
            m_CompanyWebAddressLabel.Text = "www.company.example";
            // Left empty in about mode. It is shown only after StartSplashScreenMode makes the
            // label visible.
            m_StatusLabel.Text = "";

            // UI Theme colour changes
            // The labels' colour is opaque: the containing form is transparent, and Mono draws
            // text with a zero alpha as nothing
            m_ProductNameLabel.ForeColor = TextThemeColour;
            m_VersionLabel.ForeColor = TextThemeColour;
            m_CopyrightLabel.ForeColor = TextThemeColour;
            m_CompanyNameLabel.ForeColor = TextThemeColour;
            m_CompanyWebAddressLabel.ForeColor = TextThemeColour;
            m_StatusLabel.ForeColor = TextThemeColour;

        }

        /// <summary>
        /// Make the dialog box transparent to any mouse clicks
        /// if not in ABOUT BOX mode.  Display the progress box (if enabled)
        /// </summary>
        public void StartSplashScreenMode()
        {
            SplashScreenMode = true;
            // Only the status label changes between modes. All other labels stay visible in both
            // modes.
            m_StatusLabel.Visible = true;
        }

        /// <summary>
        /// get the form out of any ignore mouse mode and close the form when clicked
        /// </summary>
        public void StartAboutBoxMode()
        {
            SplashScreenMode = false;
            m_StatusLabel.Visible = false;
        }


        #region Assembly Attribute Accessors

        public string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        /// <summary>
        ///     Handles general form closing
        /// </summary>
        private void CloseFormHandler(Object sender, EventArgs e)
        {
            // Every label, the form itself and the hidden button call this handler. In splash mode
            // the click is ignored, and the form stays up until its owner closes it.
            if (SplashScreenMode == false)
            {
                Close();
            }
        }

        /// <summary>
        /// Force the splash screen to appear exactly in the centre of its parent window.
        /// We do this on the first display only. If it is allowed to move (because we don't
        /// disable the minimize functionality of the form) it stays where it was last left.
        /// </summary>
        private void SplashScreenForm_Load(object sender, EventArgs e)
        {
            // With no owner, the form keeps whatever position it was given, with no centring.
            if (Owner != null)
            {   // If we have not been forced to load the splash screen on a thread independant
                // of our owner

                Rectangle ownerRect = Owner.Bounds;

                // Centres the form on the owner's bounds in screen coordinates. For example, an
                // owner at X=100 and 800 wide with this form 526 wide gives 100 + (800 - 526) / 2
                // = 237. If the form is larger than the owner, the offset is negative and the form
                // extends left of or above the owner.
                Point location = new Point(ownerRect.X + (ownerRect.Width - Size.Width) / 2,
                                           ownerRect.Y + (ownerRect.Height - Size.Height) / 2);
                Rectangle newRect = new Rectangle(location, Size);

                Bounds = newRect;
            }
        }

        private void m_fullCopyrightNotice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SplashCopyrightForm copyrightForm = new SplashCopyrightForm();
            copyrightForm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once the dialog returns.
            copyrightForm.Dispose();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SystemPage
{
    /// <summary>
    /// Lists the commands of a sent configuration file that the Lodestar did not accept.
    /// </summary>
    public partial class fmCommandsList : Form
    {
        public fmCommandsList(List<string> lsCommands)
        {
            InitializeComponent();
            m_lbCommands.Items.AddRange(lsCommands.ToArray());
        }
    }
}

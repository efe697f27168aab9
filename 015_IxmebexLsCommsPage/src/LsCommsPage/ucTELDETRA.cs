using System;
using System.Windows.Forms;
using PageInterfaces;

namespace LsCommsPage
{
    /// <summary>
    /// Teldetra specific options: the "teldetra" settings, plus the DVL mode that aids it
    /// ("dvl list", DVL MODE through DvlParser).
    /// </summary>
    public partial class ucTELDETRA : ucGroupPage
    {
        public ucTELDETRA()
        {
            m_sGroup = "teldetra";
            InitializeComponent();
            cmbDvlMode.Items.AddRange(Enum.GetNames(typeof(DvlMode)));
        }

        private void ucTELDETRA_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                DvlParser.SubscribeToChanged(DvlChanged);
                DvlChanged(DvlParser.GetCfg());
            }
        }

        void DvlChanged(IDvlConfiguration cfg)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<IDvlConfiguration>(DvlChanged), cfg);
                return;
            }
            cmbDvlMode.SelectedIndex = (int)cfg.Mode;
        }

        /// <summary>
        /// Only Body or Beam can be sent; None means the Lodestar has not reported a mode.
        /// </summary>
        bool IsDvlChanged()
        {
            return cmbDvlMode.SelectedIndex > 0 && cmbDvlMode.SelectedIndex != (int)DvlParser.GetCfg().Mode;
        }

        public override void Apply()
        {
            base.Apply();
            if (IsDvlChanged())
            {
                Port.SendCmd("dvl mode " + cmbDvlMode.SelectedItem.ToString().ToLower());
            }
        }

        public override void Reset()
        {
            base.Reset();
            ((GenericCfg)DvlParser.GetCfg()).SendCommands(Port.SendCmd);
        }

        public override void CancelChanges()
        {
            base.CancelChanges();
            DvlChanged(DvlParser.GetCfg());
        }

        public override bool IsApplyValid()
        {
            return base.IsApplyValid() || IsDvlChanged();
        }
    }
}

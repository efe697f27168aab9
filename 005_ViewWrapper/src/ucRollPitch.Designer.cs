namespace ViewWrapper
{
    partial class ucRollPitch
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucRollPitch
            // 
            this.Name = "ucRollPitch";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

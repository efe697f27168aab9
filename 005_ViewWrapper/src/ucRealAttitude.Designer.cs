namespace ViewWrapper
{
    partial class ucRealAttitude
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucRealAttitude
            // 
            this.Name = "ucRealAttitude";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

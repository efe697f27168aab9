namespace ViewWrapper
{
    partial class ucVelocity
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucVelocity
            // 
            this.Name = "ucVelocity";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

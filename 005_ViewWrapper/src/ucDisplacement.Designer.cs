namespace ViewWrapper
{
    partial class ucDisplacement
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucDisplacement
            // 
            this.Name = "ucDisplacement";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

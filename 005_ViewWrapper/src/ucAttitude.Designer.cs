namespace ViewWrapper
{
    partial class ucAttitude
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucAttitude
            // 
            this.Name = "ucAttitude";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

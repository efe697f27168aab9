namespace LsCommsPage
{
    partial class UcTriggerSummary
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvTrig = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chActive = new System.Windows.Forms.ColumnHeader();
            this.chWidth = new System.Windows.Forms.ColumnHeader();
            this.chPeriod = new System.Windows.Forms.ColumnHeader();
            this.chInput = new System.Windows.Forms.ColumnHeader();
            this.chStart = new System.Windows.Forms.ColumnHeader();
            this.chSlave = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvTrig
            // 
            this.lvTrig.CheckBoxes = true;
            this.lvTrig.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chActive,
            this.chWidth,
            this.chPeriod,
            this.chInput,
            this.chStart,
            this.chSlave});
            this.lvTrig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTrig.FullRowSelect = true;
            this.lvTrig.GridLines = true;
            this.lvTrig.Location = new System.Drawing.Point(0, 0);
            this.lvTrig.Name = "lvTrig";
            this.lvTrig.Size = new System.Drawing.Size(450, 309);
            this.lvTrig.TabIndex = 1;
            this.lvTrig.UseCompatibleStateImageBehavior = false;
            this.lvTrig.View = System.Windows.Forms.View.Details;
            this.lvTrig.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvTrig_ItemChecked);
            // 
            // chName
            // 
            this.chName.Text = "Port Name";
            this.chName.Width = 67;
            // 
            // chActive
            // 
            this.chActive.Text = "Active";
            // 
            // chWidth
            // 
            this.chWidth.Text = "Width";
            this.chWidth.Width = 63;
            // 
            // chPeriod
            // 
            this.chPeriod.Text = "Period";
            this.chPeriod.Width = 56;
            // 
            // chInput
            // 
            this.chInput.Text = "Input";
            this.chInput.Width = 42;
            // 
            // chStart
            // 
            this.chStart.Text = "Start";
            this.chStart.Width = 44;
            // 
            // chSlave
            // 
            this.chSlave.Text = "Slave";
            this.chSlave.Width = 71;
            // 
            // UcTriggerSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvTrig);
            this.Name = "UcTriggerSummary";
            this.Size = new System.Drawing.Size(450, 309);
            this.Load += new System.EventHandler(this.ucTriggerSummary_Load);
            this.EnabledChanged += new System.EventHandler(this.ucTriggerSummary_EnabledChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvTrig;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chWidth;
        private System.Windows.Forms.ColumnHeader chPeriod;
        private System.Windows.Forms.ColumnHeader chInput;
        private System.Windows.Forms.ColumnHeader chStart;
        private System.Windows.Forms.ColumnHeader chSlave;
        private System.Windows.Forms.ColumnHeader chActive;
    }
}

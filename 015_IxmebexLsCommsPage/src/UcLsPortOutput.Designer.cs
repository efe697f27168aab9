namespace Ixmebex.LsCommsPage
{
	partial class UcLsPortOutput
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.dgvMsgs = new System.Windows.Forms.DataGridView();
			this.colMsg = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colRate = new NumericUpDownColumn();
			this.colOffset = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colSource = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.btnConfigure = new System.Windows.Forms.Button();
			this.numericUpDownColumn1 = new NumericUpDownColumn();
			this.btnShowComms = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvMsgs)).BeginInit();
			this.SuspendLayout();
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.Location = new System.Drawing.Point(501, 246);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(70, 33);
			this.btnRemove.TabIndex = 11;
			this.btnRemove.Text = "Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.Location = new System.Drawing.Point(425, 246);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(70, 33);
			this.btnAdd.TabIndex = 10;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// dgvMsgs
			// 
			this.dgvMsgs.AllowUserToAddRows = false;
			this.dgvMsgs.AllowUserToDeleteRows = false;
			this.dgvMsgs.AllowUserToResizeRows = false;
			this.dgvMsgs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvMsgs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvMsgs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colMsg,
			this.colRate,
			this.colOffset,
			this.colSource});
			this.dgvMsgs.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dgvMsgs.Location = new System.Drawing.Point(3, 40);
			this.dgvMsgs.MultiSelect = false;
			this.dgvMsgs.Name = "dgvMsgs";
			this.dgvMsgs.RowHeadersVisible = false;
			this.dgvMsgs.Size = new System.Drawing.Size(568, 200);
			this.dgvMsgs.TabIndex = 9;
			this.dgvMsgs.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvMsgs_EditingControlShowing);
			// 
			// colMsg
			// 
			this.colMsg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colMsg.HeaderText = "MSG";
			this.colMsg.Name = "colMsg";
			// 
			// colRate
			// 
			this.colRate.DecimalPlaces = 0;
			dataGridViewCellStyle1.Format = "N0";
			dataGridViewCellStyle1.NullValue = "10.00";
			this.colRate.DefaultCellStyle = dataGridViewCellStyle1;
			this.colRate.FillWeight = 50F;
			this.colRate.HeaderText = "Rate";
			this.colRate.Increment = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.colRate.Maximum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.colRate.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.colRate.Name = "colRate";
			// 
			// colOffset
			// 
			this.colOffset.FillWeight = 80F;
			this.colOffset.HeaderText = "Output Frame";
			this.colOffset.MinimumWidth = 50;
			this.colOffset.Name = "colOffset";
			// 
			// colSource
			// 
			this.colSource.FillWeight = 80F;
			this.colSource.HeaderText = "Source";
			this.colSource.Name = "colSource";
			this.colSource.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// btnConfigure
			// 
			this.btnConfigure.Location = new System.Drawing.Point(3, 3);
			this.btnConfigure.Name = "btnConfigure";
			this.btnConfigure.Size = new System.Drawing.Size(83, 31);
			this.btnConfigure.TabIndex = 22;
			this.btnConfigure.Text = "Configure";
			this.btnConfigure.UseVisualStyleBackColor = true;
			this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
			// 
			// numericUpDownColumn1
			// 
			this.numericUpDownColumn1.DecimalPlaces = 0;
			dataGridViewCellStyle2.Format = "N0";
			dataGridViewCellStyle2.NullValue = "10.00";
			this.numericUpDownColumn1.DefaultCellStyle = dataGridViewCellStyle2;
			this.numericUpDownColumn1.FillWeight = 50F;
			this.numericUpDownColumn1.HeaderText = "Rate";
			this.numericUpDownColumn1.Increment = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.numericUpDownColumn1.Maximum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.numericUpDownColumn1.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.numericUpDownColumn1.Name = "numericUpDownColumn1";
			this.numericUpDownColumn1.Width = 91;
			// 
			// btnShowComms
			// 
			this.btnShowComms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnShowComms.Location = new System.Drawing.Point(3, 246);
			this.btnShowComms.Name = "btnShowComms";
			this.btnShowComms.Size = new System.Drawing.Size(83, 31);
			this.btnShowComms.TabIndex = 23;
			this.btnShowComms.Text = "Comms";
			this.btnShowComms.UseVisualStyleBackColor = true;
			this.btnShowComms.Click += new System.EventHandler(this.btnShowComms_Click);
			// 
			// UcLsPortOutput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnShowComms);
			this.Controls.Add(this.btnConfigure);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.dgvMsgs);
			this.Name = "UcLsPortOutput";
			this.Size = new System.Drawing.Size(574, 282);
			this.Load += new System.EventHandler(this.OnControlLoad);
			((System.ComponentModel.ISupportInitialize)(this.dgvMsgs)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.DataGridView dgvMsgs;
		internal System.Windows.Forms.Button btnConfigure;
		private NumericUpDownColumn numericUpDownColumn1;
		internal System.Windows.Forms.Button btnShowComms;
		private System.Windows.Forms.DataGridViewComboBoxColumn colMsg;
		private NumericUpDownColumn colRate;
		private System.Windows.Forms.DataGridViewComboBoxColumn colOffset;
		private System.Windows.Forms.DataGridViewComboBoxColumn colSource;
	}
}

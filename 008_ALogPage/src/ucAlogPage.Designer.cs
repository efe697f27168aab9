namespace ALogPage
{
    partial class ucAlogPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbRpPin4 = new System.Windows.Forms.ComboBox();
            this.cmbRpPin3 = new System.Windows.Forms.ComboBox();
            this.cmbRpPin2 = new System.Windows.Forms.ComboBox();
            this.cmbRpPin1 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbScale4 = new System.Windows.Forms.TextBox();
            this.cmbPin4 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbScale3 = new System.Windows.Forms.TextBox();
            this.cmbPin3 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbScale2 = new System.Windows.Forms.TextBox();
            this.cmbPin2 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbScale1 = new System.Windows.Forms.TextBox();
            this.cmbPin1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbPower = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbRpPin4);
            this.groupBox1.Controls.Add(this.cmbRpPin3);
            this.groupBox1.Controls.Add(this.cmbRpPin2);
            this.groupBox1.Controls.Add(this.cmbRpPin1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbScale4);
            this.groupBox1.Controls.Add(this.cmbPin4);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbScale3);
            this.groupBox1.Controls.Add(this.cmbPin3);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbScale2);
            this.groupBox1.Controls.Add(this.cmbPin2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbScale1);
            this.groupBox1.Controls.Add(this.cmbPin1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(427, 155);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Outputs";
            // 
            // cmbRpPin4
            // 
            this.cmbRpPin4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRpPin4.FormattingEnabled = true;
            this.cmbRpPin4.Location = new System.Drawing.Point(322, 114);
            this.cmbRpPin4.Name = "cmbRpPin4";
            this.cmbRpPin4.Size = new System.Drawing.Size(80, 21);
            this.cmbRpPin4.TabIndex = 17;
            // 
            // cmbRpPin3
            // 
            this.cmbRpPin3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRpPin3.FormattingEnabled = true;
            this.cmbRpPin3.Location = new System.Drawing.Point(322, 87);
            this.cmbRpPin3.Name = "cmbRpPin3";
            this.cmbRpPin3.Size = new System.Drawing.Size(80, 21);
            this.cmbRpPin3.TabIndex = 16;
            // 
            // cmbRpPin2
            // 
            this.cmbRpPin2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRpPin2.FormattingEnabled = true;
            this.cmbRpPin2.Location = new System.Drawing.Point(322, 60);
            this.cmbRpPin2.Name = "cmbRpPin2";
            this.cmbRpPin2.Size = new System.Drawing.Size(80, 21);
            this.cmbRpPin2.TabIndex = 15;
            // 
            // cmbRpPin1
            // 
            this.cmbRpPin1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRpPin1.FormattingEnabled = true;
            this.cmbRpPin1.Location = new System.Drawing.Point(322, 33);
            this.cmbRpPin1.Name = "cmbRpPin1";
            this.cmbRpPin1.Size = new System.Drawing.Size(80, 21);
            this.cmbRpPin1.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(322, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Remote Point";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Pin 4";
            // 
            // tbScale4
            // 
            this.tbScale4.Location = new System.Drawing.Point(264, 115);
            this.tbScale4.Name = "tbScale4";
            this.tbScale4.Size = new System.Drawing.Size(52, 20);
            this.tbScale4.TabIndex = 11;
            this.tbScale4.Text = "10.0";
            this.tbScale4.Validating += new System.ComponentModel.CancelEventHandler(this.tbScale1_Validating);
            // 
            // cmbPin4
            // 
            this.cmbPin4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPin4.FormattingEnabled = true;
            this.cmbPin4.Items.AddRange(new object[] {
            "None",
            "PITCH degrees, bow up",
            "ROLL degrees, starboard down",
            "YAW degrees [-180...+180]",
            "HEADING SIN Quadrature Phase Signal",
            "HEADING COS Quadrature Phase Signal",
            "HEAVE metres",
            "VZ Velocity in the navigation frame m/s"});
            this.cmbPin4.Location = new System.Drawing.Point(48, 114);
            this.cmbPin4.Name = "cmbPin4";
            this.cmbPin4.Size = new System.Drawing.Size(210, 21);
            this.cmbPin4.TabIndex = 10;
            this.cmbPin4.SelectedIndexChanged += new System.EventHandler(this.cmbPin1_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Pin 3";
            // 
            // tbScale3
            // 
            this.tbScale3.Location = new System.Drawing.Point(264, 88);
            this.tbScale3.Name = "tbScale3";
            this.tbScale3.Size = new System.Drawing.Size(52, 20);
            this.tbScale3.TabIndex = 8;
            this.tbScale3.Text = "10.0";
            this.tbScale3.Validating += new System.ComponentModel.CancelEventHandler(this.tbScale1_Validating);
            // 
            // cmbPin3
            // 
            this.cmbPin3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPin3.FormattingEnabled = true;
            this.cmbPin3.Items.AddRange(new object[] {
            "None",
            "PITCH degrees, bow up",
            "ROLL degrees, starboard down",
            "YAW degrees [-180...+180]",
            "HEADING SIN Quadrature Phase Signal",
            "HEADING COS Quadrature Phase Signal",
            "HEAVE metres",
            "VZ Velocity in the navigation frame m/s"});
            this.cmbPin3.Location = new System.Drawing.Point(48, 87);
            this.cmbPin3.Name = "cmbPin3";
            this.cmbPin3.Size = new System.Drawing.Size(210, 21);
            this.cmbPin3.TabIndex = 7;
            this.cmbPin3.SelectedIndexChanged += new System.EventHandler(this.cmbPin1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Pin 2";
            // 
            // tbScale2
            // 
            this.tbScale2.Location = new System.Drawing.Point(264, 61);
            this.tbScale2.Name = "tbScale2";
            this.tbScale2.Size = new System.Drawing.Size(52, 20);
            this.tbScale2.TabIndex = 5;
            this.tbScale2.Text = "10.0";
            this.tbScale2.Validating += new System.ComponentModel.CancelEventHandler(this.tbScale1_Validating);
            // 
            // cmbPin2
            // 
            this.cmbPin2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPin2.FormattingEnabled = true;
            this.cmbPin2.Items.AddRange(new object[] {
            "None",
            "PITCH degrees, bow up",
            "ROLL degrees, starboard down",
            "YAW degrees [-180...+180]",
            "HEADING SIN Quadrature Phase Signal",
            "HEADING COS Quadrature Phase Signal",
            "HEAVE metres",
            "VZ Velocity in the navigation frame m/s"});
            this.cmbPin2.Location = new System.Drawing.Point(48, 60);
            this.cmbPin2.Name = "cmbPin2";
            this.cmbPin2.Size = new System.Drawing.Size(210, 21);
            this.cmbPin2.TabIndex = 4;
            this.cmbPin2.SelectedIndexChanged += new System.EventHandler(this.cmbPin1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Pin 1";
            // 
            // tbScale1
            // 
            this.tbScale1.Location = new System.Drawing.Point(264, 33);
            this.tbScale1.Name = "tbScale1";
            this.tbScale1.Size = new System.Drawing.Size(52, 20);
            this.tbScale1.TabIndex = 2;
            this.tbScale1.Text = "10.0";
            this.tbScale1.Validating += new System.ComponentModel.CancelEventHandler(this.tbScale1_Validating);
            // 
            // cmbPin1
            // 
            this.cmbPin1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPin1.FormattingEnabled = true;
            this.cmbPin1.Items.AddRange(new object[] {
            "None",
            "PITCH degrees, bow up",
            "ROLL degrees, starboard down",
            "YAW degrees [-180...+180]",
            "HEADING SIN Quadrature Phase Signal",
            "HEADING COS Quadrature Phase Signal",
            "HEAVE metres",
            "VZ Velocity in the navigation frame m/s"});
            this.cmbPin1.Location = new System.Drawing.Point(48, 32);
            this.cmbPin1.Name = "cmbPin1";
            this.cmbPin1.Size = new System.Drawing.Size(210, 21);
            this.cmbPin1.TabIndex = 1;
            this.cmbPin1.SelectedIndexChanged += new System.EventHandler(this.cmbPin1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(261, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Scale (/V)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbPower);
            this.groupBox2.Location = new System.Drawing.Point(436, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(120, 52);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Power On";
            // 
            // cbPower
            // 
            this.cbPower.AutoSize = true;
            this.cbPower.Location = new System.Drawing.Point(6, 19);
            this.cbPower.Name = "cbPower";
            this.cbPower.Size = new System.Drawing.Size(94, 17);
            this.cbPower.TabIndex = 0;
            this.cbPower.Text = "Analog Output";
            this.cbPower.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(9, 170);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(213, 15);
            this.label6.TabIndex = 2;
            this.label6.Text = "Note: Maximum output range is +/- 10 Volts";
            // 
            // ucAlogPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(559, 334);
            this.Name = "ucAlogPage";
            this.Size = new System.Drawing.Size(559, 334);
            this.Load += new System.EventHandler(this.ucAlogPage_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbScale1;
        private System.Windows.Forms.ComboBox cmbPin1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbScale4;
        private System.Windows.Forms.ComboBox cmbPin4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbScale3;
        private System.Windows.Forms.ComboBox cmbPin3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbScale2;
        private System.Windows.Forms.ComboBox cmbPin2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbPower;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbRpPin4;
        private System.Windows.Forms.ComboBox cmbRpPin3;
        private System.Windows.Forms.ComboBox cmbRpPin2;
        private System.Windows.Forms.ComboBox cmbRpPin1;
        private System.Windows.Forms.Label label7;
    }
}

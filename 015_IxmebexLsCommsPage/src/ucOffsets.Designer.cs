using System;
using System.Drawing;
using System.Windows.Forms;

namespace LsCommsPage
{
    partial class ucOffsets
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGuidance = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nudUp = new System.Windows.Forms.NumericUpDown();
            this.nudStarboard = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nudForward = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudC = new System.Windows.Forms.NumericUpDown();
            this.nudB = new System.Windows.Forms.NumericUpDown();
            this.nudA = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.dgvOffsets = new System.Windows.Forms.DataGridView();
            this.btnRemove = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numericUpDownColumn1 = new LsCommsPage.NumericUpDownColumn();
            this.numericUpDownColumn2 = new LsCommsPage.NumericUpDownColumn();
            this.numericUpDownColumn3 = new LsCommsPage.NumericUpDownColumn();
            this.numericUpDownColumn4 = new LsCommsPage.NumericUpDownColumn();
            this.numericUpDownColumn5 = new LsCommsPage.NumericUpDownColumn();
            this.numericUpDownColumn6 = new LsCommsPage.NumericUpDownColumn();
            this.colOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colX = new LsCommsPage.NumericUpDownColumn();
            this.colY = new LsCommsPage.NumericUpDownColumn();
            this.colZ = new LsCommsPage.NumericUpDownColumn();
            this.colA = new LsCommsPage.NumericUpDownColumn();
            this.colB = new LsCommsPage.NumericUpDownColumn();
            this.colC = new LsCommsPage.NumericUpDownColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStarboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudA)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOffsets)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnGuidance);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.btnReset);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.nudUp);
            this.groupBox1.Controls.Add(this.nudStarboard);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.nudForward);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.nudC);
            this.groupBox1.Controls.Add(this.nudB);
            this.groupBox1.Controls.Add(this.nudA);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(542, 145);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SPRINT Mounting Angles and Offsets";
            // 
            // btnGuidance
            // 
            this.btnGuidance.Location = new System.Drawing.Point(343, 86);
            this.btnGuidance.Name = "btnGuidance";
            this.btnGuidance.Size = new System.Drawing.Size(87, 31);
            this.btnGuidance.TabIndex = 17;
            this.btnGuidance.Text = "Guidance";
            this.btnGuidance.UseVisualStyleBackColor = true;
            this.btnGuidance.Click += new System.EventHandler(this.btnGuidance_Click);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(340, 37);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(134, 46);
            this.label10.TabIndex = 16;
            this.label10.Text = "Guidance on Mounting Angles, Offsets and Remote Points:";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(237, 115);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(73, 26);
            this.btnReset.TabIndex = 15;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(145, 122);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Reset All to Zero";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 91);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "C (degrees)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "B (degrees)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(193, 91);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Up (m)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(161, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Starboard (m)";
            // 
            // nudUp
            // 
            this.nudUp.DecimalPlaces = 4;
            this.nudUp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudUp.Location = new System.Drawing.Point(237, 89);
            this.nudUp.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            262144});
            this.nudUp.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147221504});
            this.nudUp.Name = "nudUp";
            this.nudUp.Size = new System.Drawing.Size(74, 20);
            this.nudUp.TabIndex = 9;
            // 
            // nudStarboard
            // 
            this.nudStarboard.DecimalPlaces = 4;
            this.nudStarboard.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudStarboard.Location = new System.Drawing.Point(237, 63);
            this.nudStarboard.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            262144});
            this.nudStarboard.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147221504});
            this.nudStarboard.Name = "nudStarboard";
            this.nudStarboard.Size = new System.Drawing.Size(74, 20);
            this.nudStarboard.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(169, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Forward (m)";
            // 
            // nudForward
            // 
            this.nudForward.DecimalPlaces = 4;
            this.nudForward.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudForward.Location = new System.Drawing.Point(237, 37);
            this.nudForward.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            262144});
            this.nudForward.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147221504});
            this.nudForward.Name = "nudForward";
            this.nudForward.Size = new System.Drawing.Size(74, 20);
            this.nudForward.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(169, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(149, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Offsets from Platform CRP";
            // 
            // nudC
            // 
            this.nudC.DecimalPlaces = 4;
            this.nudC.Location = new System.Drawing.Point(84, 89);
            this.nudC.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudC.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nudC.Name = "nudC";
            this.nudC.Size = new System.Drawing.Size(66, 20);
            this.nudC.TabIndex = 4;
            // 
            // nudB
            // 
            this.nudB.DecimalPlaces = 4;
            this.nudB.Location = new System.Drawing.Point(84, 63);
            this.nudB.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudB.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nudB.Name = "nudB";
            this.nudB.Size = new System.Drawing.Size(66, 20);
            this.nudB.TabIndex = 3;
            this.nudB.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            // 
            // nudA
            // 
            this.nudA.DecimalPlaces = 4;
            this.nudA.Location = new System.Drawing.Point(84, 37);
            this.nudA.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudA.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nudA.Name = "nudA";
            this.nudA.Size = new System.Drawing.Size(66, 20);
            this.nudA.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "A (degrees)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mounting Angles";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.dgvOffsets);
            this.groupBox2.Controls.Add(this.btnRemove);
            this.groupBox2.Location = new System.Drawing.Point(3, 154);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(542, 177);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Remote Points";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 151);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(268, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "NOTE: Remote Points 0 - 2 are reserved for system use";
            // 
            // dgvOffsets
            // 
            this.dgvOffsets.AllowUserToAddRows = false;
            this.dgvOffsets.AllowUserToDeleteRows = false;
            this.dgvOffsets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOffsets.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOffsets.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOffsets.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOffsets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOffsets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOffset,
            this.colX,
            this.colY,
            this.colZ,
            this.colA,
            this.colB,
            this.colC});
            this.dgvOffsets.Location = new System.Drawing.Point(13, 19);
            this.dgvOffsets.MultiSelect = false;
            this.dgvOffsets.Name = "dgvOffsets";
            this.dgvOffsets.RowHeadersVisible = false;
            this.dgvOffsets.Size = new System.Drawing.Size(523, 119);
            this.dgvOffsets.TabIndex = 2;
            this.dgvOffsets.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvOffsets_DataError);
            this.dgvOffsets.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvOffsets_EditingControlShowing);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(462, 144);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(74, 27);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Text = "Clear";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 50F;
            this.dataGridViewTextBoxColumn1.HeaderText = "OFFSET";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 80;
            // 
            // numericUpDownColumn1
            // 
            this.numericUpDownColumn1.DecimalPlaces = 0;
            this.numericUpDownColumn1.HeaderText = "X";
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
            this.numericUpDownColumn1.MinimumWidth = 30;
            this.numericUpDownColumn1.Name = "numericUpDownColumn1";
            this.numericUpDownColumn1.Width = 50;
            // 
            // numericUpDownColumn2
            // 
            this.numericUpDownColumn2.DecimalPlaces = 0;
            this.numericUpDownColumn2.HeaderText = "Y";
            this.numericUpDownColumn2.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn2.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn2.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn2.MinimumWidth = 30;
            this.numericUpDownColumn2.Name = "numericUpDownColumn2";
            this.numericUpDownColumn2.Width = 50;
            // 
            // numericUpDownColumn3
            // 
            this.numericUpDownColumn3.DecimalPlaces = 0;
            this.numericUpDownColumn3.HeaderText = "Z";
            this.numericUpDownColumn3.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn3.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn3.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn3.MinimumWidth = 30;
            this.numericUpDownColumn3.Name = "numericUpDownColumn3";
            this.numericUpDownColumn3.Width = 50;
            // 
            // numericUpDownColumn4
            // 
            this.numericUpDownColumn4.DecimalPlaces = 0;
            this.numericUpDownColumn4.HeaderText = "A";
            this.numericUpDownColumn4.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn4.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn4.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn4.MinimumWidth = 30;
            this.numericUpDownColumn4.Name = "numericUpDownColumn4";
            this.numericUpDownColumn4.Width = 50;
            // 
            // numericUpDownColumn5
            // 
            this.numericUpDownColumn5.DecimalPlaces = 0;
            this.numericUpDownColumn5.HeaderText = "B";
            this.numericUpDownColumn5.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn5.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn5.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn5.MinimumWidth = 30;
            this.numericUpDownColumn5.Name = "numericUpDownColumn5";
            this.numericUpDownColumn5.Width = 50;
            // 
            // numericUpDownColumn6
            // 
            this.numericUpDownColumn6.DecimalPlaces = 0;
            this.numericUpDownColumn6.HeaderText = "C";
            this.numericUpDownColumn6.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn6.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn6.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownColumn6.MinimumWidth = 30;
            this.numericUpDownColumn6.Name = "numericUpDownColumn6";
            this.numericUpDownColumn6.Width = 50;
            // 
            // colOffset
            // 
            this.colOffset.FillWeight = 50F;
            this.colOffset.HeaderText = "Output Frame";
            this.colOffset.MinimumWidth = 50;
            this.colOffset.Name = "colOffset";
            this.colOffset.ReadOnly = true;
            // 
            // colX
            // 
            this.colX.DecimalPlaces = 0;
            this.colX.HeaderText = "FWD";
            this.colX.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colX.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colX.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colX.MinimumWidth = 30;
            this.colX.Name = "colX";
            // 
            // colY
            // 
            this.colY.DecimalPlaces = 0;
            this.colY.HeaderText = "STBD";
            this.colY.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colY.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colY.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colY.MinimumWidth = 30;
            this.colY.Name = "colY";
            // 
            // colZ
            // 
            this.colZ.DecimalPlaces = 0;
            this.colZ.HeaderText = "UP";
            this.colZ.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colZ.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colZ.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colZ.MinimumWidth = 30;
            this.colZ.Name = "colZ";
            // 
            // colA
            // 
            this.colA.DecimalPlaces = 0;
            this.colA.HeaderText = "A";
            this.colA.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colA.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colA.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colA.MinimumWidth = 30;
            this.colA.Name = "colA";
            // 
            // colB
            // 
            this.colB.DecimalPlaces = 0;
            this.colB.HeaderText = "B";
            this.colB.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colB.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colB.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colB.MinimumWidth = 30;
            this.colB.Name = "colB";
            // 
            // colC
            // 
            this.colC.DecimalPlaces = 0;
            this.colC.HeaderText = "C";
            this.colC.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colC.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colC.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.colC.MinimumWidth = 30;
            this.colC.Name = "colC";
            // 
            // ucOffsets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(559, 334);
            this.Name = "ucOffsets";
            this.Size = new System.Drawing.Size(559, 334);
            this.Load += new System.EventHandler(this.ucOffsets_Load);
            this.EnabledChanged += new System.EventHandler(this.ucOffsets_EnabledChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStarboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudA)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOffsets)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupBox1;
        private Label label2;
        private Label label1;
        private Label label3;
        private NumericUpDown nudC;
        private NumericUpDown nudB;
        private NumericUpDown nudA;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private NumericUpDown nudUp;
        private NumericUpDown nudStarboard;
        private Label label4;
        private NumericUpDown nudForward;
        private Button btnReset;
        private Label label9;
        private GroupBox groupBox2;
        private Button btnRemove;
        private DataGridView dgvOffsets;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private NumericUpDownColumn numericUpDownColumn1;
        private NumericUpDownColumn numericUpDownColumn2;
        private NumericUpDownColumn numericUpDownColumn3;
        private NumericUpDownColumn numericUpDownColumn4;
        private NumericUpDownColumn numericUpDownColumn5;
        private NumericUpDownColumn numericUpDownColumn6;
        private Label label10;
        private Button btnGuidance;
        private Label label11;
        private DataGridViewTextBoxColumn colOffset;
        private NumericUpDownColumn colX;
        private NumericUpDownColumn colY;
        private NumericUpDownColumn colZ;
        private NumericUpDownColumn colA;
        private NumericUpDownColumn colB;
        private NumericUpDownColumn colC;
    }
}

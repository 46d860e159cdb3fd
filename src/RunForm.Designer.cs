namespace Tomate
{
    partial class RunForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunForm));
            tableLayoutPanel1 = new TableLayoutPanel();
            tbInput = new TextBox();
            label1 = new Label();
            tbOutput = new TextBox();
            label2 = new Label();
            panel1 = new Panel();
            btnCLR = new Button();
            btnWR = new Button();
            btnClose = new Button();
            btnOutCLR = new Button();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tbInput, 0, 5);
            tableLayoutPanel1.Controls.Add(label1, 0, 4);
            tableLayoutPanel1.Controls.Add(tbOutput, 0, 2);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(panel1, 0, 6);
            tableLayoutPanel1.Controls.Add(btnClose, 0, 7);
            tableLayoutPanel1.Controls.Add(btnOutCLR, 0, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 5, 3, 5);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 8;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            tableLayoutPanel1.Size = new Size(342, 553);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tbInput
            // 
            tbInput.Dock = DockStyle.Fill;
            tbInput.Location = new Point(3, 294);
            tbInput.Margin = new Padding(3, 5, 3, 5);
            tbInput.Multiline = true;
            tbInput.Name = "tbInput";
            tbInput.ScrollBars = ScrollBars.Vertical;
            tbInput.Size = new Size(336, 161);
            tbInput.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(3, 259);
            label1.Name = "label1";
            label1.Size = new Size(75, 23);
            label1.TabIndex = 2;
            label1.Text = "Input.txt";
            // 
            // tbOutput
            // 
            tbOutput.Dock = DockStyle.Fill;
            tbOutput.Location = new Point(3, 53);
            tbOutput.Margin = new Padding(3, 5, 3, 5);
            tbOutput.Multiline = true;
            tbOutput.Name = "tbOutput";
            tbOutput.ReadOnly = true;
            tbOutput.ScrollBars = ScrollBars.Vertical;
            tbOutput.Size = new Size(336, 161);
            tbOutput.TabIndex = 0;
            tbOutput.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(3, 18);
            label2.Name = "label2";
            label2.Size = new Size(89, 23);
            label2.TabIndex = 3;
            label2.Text = "Output.txt";
            // 
            // panel1
            // 
            panel1.Controls.Add(btnCLR);
            panel1.Controls.Add(btnWR);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(2, 462);
            panel1.Margin = new Padding(2);
            panel1.Name = "panel1";
            panel1.Size = new Size(338, 44);
            panel1.TabIndex = 6;
            // 
            // btnCLR
            // 
            btnCLR.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            btnCLR.Location = new Point(11, 5);
            btnCLR.Margin = new Padding(3, 5, 3, 5);
            btnCLR.Name = "btnCLR";
            btnCLR.Size = new Size(97, 34);
            btnCLR.TabIndex = 6;
            btnCLR.Text = "クリア";
            btnCLR.UseVisualStyleBackColor = true;
            btnCLR.Click += btnCLR_Click;
            // 
            // btnWR
            // 
            btnWR.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            btnWR.BackColor = SystemColors.Control;
            btnWR.Location = new Point(232, 5);
            btnWR.Margin = new Padding(3, 5, 3, 5);
            btnWR.Name = "btnWR";
            btnWR.Size = new Size(97, 34);
            btnWR.TabIndex = 5;
            btnWR.Text = "書き込み";
            btnWR.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Location = new Point(122, 513);
            btnClose.Margin = new Padding(3, 5, 3, 5);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(97, 35);
            btnClose.TabIndex = 4;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // btnOutCLR
            // 
            btnOutCLR.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            btnOutCLR.Location = new Point(124, 222);
            btnOutCLR.Name = "btnOutCLR";
            btnOutCLR.Size = new Size(94, 34);
            btnOutCLR.TabIndex = 7;
            btnOutCLR.Text = "クリア";
            btnOutCLR.UseVisualStyleBackColor = true;
            btnOutCLR.Click += btnOutCLR_Click;
            // 
            // RunForm
            // 
            AutoScaleDimensions = new SizeF(9F, 23F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(342, 553);
            Controls.Add(tableLayoutPanel1);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 5, 3, 5);
            Name = "RunForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "実行 : 入出力";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private TextBox tbInput;
        private Label label1;
        private TextBox tbOutput;
        private Label label2;
        private Button btnClose;
        private Button btnWR;
        private Panel panel1;
        private Button btnCLR;
        private Button btnOutCLR;
    }
}

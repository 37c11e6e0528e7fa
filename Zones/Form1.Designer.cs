namespace Zones
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.buttonWrite = new System.Windows.Forms.Button();
			this.buttonVerify = new System.Windows.Forms.Button();
			this.buttonRead = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripDropDownButtonCOM = new System.Windows.Forms.ToolStripDropDownButton();
			this.KLtoolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelFileName = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonWrite
			// 
			this.buttonWrite.Image = global::Zones.Properties.Resources.right;
			this.buttonWrite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonWrite.Location = new System.Drawing.Point(12, 30);
			this.buttonWrite.Name = "buttonWrite";
			this.buttonWrite.Size = new System.Drawing.Size(121, 38);
			this.buttonWrite.TabIndex = 0;
			this.buttonWrite.Text = "Записать";
			this.buttonWrite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonWrite.UseVisualStyleBackColor = true;
			this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
			// 
			// buttonVerify
			// 
			this.buttonVerify.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVerify.Image = ((System.Drawing.Image)(resources.GetObject("buttonVerify.Image")));
			this.buttonVerify.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonVerify.Location = new System.Drawing.Point(139, 29);
			this.buttonVerify.Name = "buttonVerify";
			this.buttonVerify.Size = new System.Drawing.Size(121, 38);
			this.buttonVerify.TabIndex = 1;
			this.buttonVerify.Text = "Проверить";
			this.buttonVerify.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonVerify.UseVisualStyleBackColor = true;
			this.buttonVerify.Click += new System.EventHandler(this.buttonVerify_Click);
			// 
			// buttonRead
			// 
			this.buttonRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRead.Image = ((System.Drawing.Image)(resources.GetObject("buttonRead.Image")));
			this.buttonRead.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonRead.Location = new System.Drawing.Point(266, 29);
			this.buttonRead.Name = "buttonRead";
			this.buttonRead.Size = new System.Drawing.Size(121, 38);
			this.buttonRead.TabIndex = 2;
			this.buttonRead.Text = "Сохранить";
			this.buttonRead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRead.UseVisualStyleBackColor = true;
			this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonCOM,
            this.KLtoolStripDropDownButton,
            this.toolStripStatusLabelStatus});
			this.statusStrip1.Location = new System.Drawing.Point(0, 104);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(398, 24);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripDropDownButtonCOM
			// 
			this.toolStripDropDownButtonCOM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButtonCOM.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonCOM.Image")));
			this.toolStripDropDownButtonCOM.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButtonCOM.Name = "toolStripDropDownButtonCOM";
			this.toolStripDropDownButtonCOM.Size = new System.Drawing.Size(48, 22);
			this.toolStripDropDownButtonCOM.Text = "COM";
			this.toolStripDropDownButtonCOM.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripDropDownButtonCOM_DropDownItemClicked);
			// 
			// КЛtoolStripDropDownButton
			// 
			this.KLtoolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.KLtoolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("KLtoolStripDropDownButton.Image")));
			this.KLtoolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.KLtoolStripDropDownButton.Name = "KLtoolStripDropDownButton";
			this.KLtoolStripDropDownButton.Size = new System.Drawing.Size(35, 22);
			this.KLtoolStripDropDownButton.Text = "КЛ";
			this.KLtoolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.KLtoolStripDropDownButton_DropDownItemClicked);
			// 
			// toolStripStatusLabelStatus
			// 
			this.toolStripStatusLabelStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
			this.toolStripStatusLabelStatus.Size = new System.Drawing.Size(70, 19);
			this.toolStripStatusLabelStatus.Text = "Состояние";
			// 
			// labelFileName
			// 
			this.labelFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelFileName.Location = new System.Drawing.Point(12, 9);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(375, 17);
			this.labelFileName.TabIndex = 4;
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(12, 74);
			this.progressBar1.Maximum = 120;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(375, 23);
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(350, 115);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "v 1.01";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(398, 128);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.buttonRead);
			this.Controls.Add(this.buttonVerify);
			this.Controls.Add(this.buttonWrite);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(406, 162);
			this.Name = "Form1";
			this.Text = "Зоны КЛ";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.Button buttonVerify;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonCOM;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelStatus;
        private System.Windows.Forms.ToolStripDropDownButton KLtoolStripDropDownButton;
        private System.Windows.Forms.Label label1;
	}
}

namespace TestKL
{
    partial class MainWindow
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
			this.portComboBox = new System.Windows.Forms.ComboBox();
			this.connectButton = new System.Windows.Forms.Button();
			this.pollCheckBox = new System.Windows.Forms.CheckBox();
			this.amperageLabel = new System.Windows.Forms.Label();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.klPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.sensorsListBox = new System.Windows.Forms.ListBox();
			this.commandPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.sensorLabel = new System.Windows.Forms.Label();
			this.sensorNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.commandButton = new System.Windows.Forms.Button();
			this.regimeButton = new System.Windows.Forms.Button();
			this.allOnButton = new System.Windows.Forms.Button();
			this.allOffButton = new System.Windows.Forms.Button();
			this.faultOffButton = new System.Windows.Forms.Button();
			this.infoButton = new System.Windows.Forms.Button();
			this.relayStateButton = new System.Windows.Forms.Button();
			this.relayButton = new System.Windows.Forms.Button();
			this.autoStateButton = new System.Windows.Forms.Button();
			this.autoButton = new System.Windows.Forms.Button();
			this.addressLabel = new System.Windows.Forms.Label();
			this.addressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.addressButton = new System.Windows.Forms.Button();
			this.logListBox = new System.Windows.Forms.ListBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.commandStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.commandPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sensorNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addressNumericUpDown)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// portComboBox
			// 
			this.portComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.portComboBox.Location = new System.Drawing.Point(12, 12);
			this.portComboBox.Name = "portComboBox";
			this.portComboBox.Size = new System.Drawing.Size(121, 21);
			this.portComboBox.TabIndex = 0;
			// 
			// connectButton
			// 
			this.connectButton.Location = new System.Drawing.Point(139, 10);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(95, 25);
			this.connectButton.TabIndex = 1;
			this.connectButton.Text = "Подключить";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// pollCheckBox
			// 
			this.pollCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
			this.pollCheckBox.Image = global::TestKL.Resource.exchange;
			this.pollCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.pollCheckBox.Location = new System.Drawing.Point(240, 10);
			this.pollCheckBox.Name = "pollCheckBox";
			this.pollCheckBox.Size = new System.Drawing.Size(95, 25);
			this.pollCheckBox.TabIndex = 2;
			this.pollCheckBox.Text = "Опрос";
			this.pollCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.pollCheckBox.UseVisualStyleBackColor = true;
			this.pollCheckBox.CheckedChanged += new System.EventHandler(this.pollCheckBox_CheckedChanged);
			// 
			// amperageLabel
			// 
			this.amperageLabel.AutoSize = true;
			this.amperageLabel.Location = new System.Drawing.Point(345, 16);
			this.amperageLabel.Name = "amperageLabel";
			this.amperageLabel.Size = new System.Drawing.Size(29, 13);
			this.amperageLabel.TabIndex = 3;
			this.amperageLabel.Text = "Ток:";
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.logoPictureBox.Image = global::TestKL.Resource.raldetec_logo;
			this.logoPictureBox.Location = new System.Drawing.Point(650, 6);
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.Size = new System.Drawing.Size(98, 32);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.logoPictureBox.TabIndex = 4;
			this.logoPictureBox.TabStop = false;
			// 
			// klPanel
			// 
			this.klPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.klPanel.Location = new System.Drawing.Point(12, 44);
			this.klPanel.Name = "klPanel";
			this.klPanel.Size = new System.Drawing.Size(736, 134);
			this.klPanel.TabIndex = 5;
			// 
			// sensorsListBox
			// 
			this.sensorsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.sensorsListBox.IntegralHeight = false;
			this.sensorsListBox.Location = new System.Drawing.Point(12, 184);
			this.sensorsListBox.Name = "sensorsListBox";
			this.sensorsListBox.Size = new System.Drawing.Size(200, 330);
			this.sensorsListBox.TabIndex = 6;
			// 
			// commandPanel
			// 
			this.commandPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.commandPanel.Controls.Add(this.sensorLabel);
			this.commandPanel.Controls.Add(this.sensorNumericUpDown);
			this.commandPanel.Controls.Add(this.commandButton);
			this.commandPanel.Controls.Add(this.regimeButton);
			this.commandPanel.Controls.Add(this.allOnButton);
			this.commandPanel.Controls.Add(this.allOffButton);
			this.commandPanel.Controls.Add(this.faultOffButton);
			this.commandPanel.Controls.Add(this.infoButton);
			this.commandPanel.Controls.Add(this.relayStateButton);
			this.commandPanel.Controls.Add(this.relayButton);
			this.commandPanel.Controls.Add(this.autoStateButton);
			this.commandPanel.Controls.Add(this.autoButton);
			this.commandPanel.Controls.Add(this.addressLabel);
			this.commandPanel.Controls.Add(this.addressNumericUpDown);
			this.commandPanel.Controls.Add(this.addressButton);
			this.commandPanel.Location = new System.Drawing.Point(218, 184);
			this.commandPanel.Name = "commandPanel";
			this.commandPanel.Size = new System.Drawing.Size(250, 330);
			this.commandPanel.TabIndex = 7;
			// 
			// sensorLabel
			// 
			this.sensorLabel.Name = "sensorLabel";
			this.sensorLabel.Size = new System.Drawing.Size(118, 25);
			this.sensorLabel.TabIndex = 8;
			this.sensorLabel.Text = "Адрес датчика:";
			this.sensorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sensorNumericUpDown
			// 
			this.sensorNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.sensorNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.sensorNumericUpDown.Name = "sensorNumericUpDown";
			this.sensorNumericUpDown.Size = new System.Drawing.Size(118, 20);
			this.sensorNumericUpDown.TabIndex = 9;
			// 
			// commandButton
			// 
			this.commandButton.Name = "commandButton";
			this.commandButton.Size = new System.Drawing.Size(118, 25);
			this.commandButton.TabIndex = 10;
			this.commandButton.Text = "Команда";
			this.commandButton.UseVisualStyleBackColor = true;
			this.commandButton.Click += new System.EventHandler(this.commandButton_Click);
			// 
			// regimeButton
			// 
			this.regimeButton.Name = "regimeButton";
			this.regimeButton.Size = new System.Drawing.Size(118, 25);
			this.regimeButton.TabIndex = 11;
			this.regimeButton.Text = "Охрана";
			this.regimeButton.UseVisualStyleBackColor = true;
			this.regimeButton.Click += new System.EventHandler(this.regimeButton_Click);
			// 
			// allOnButton
			// 
			this.allOnButton.Name = "allOnButton";
			this.allOnButton.Size = new System.Drawing.Size(118, 25);
			this.allOnButton.TabIndex = 12;
			this.allOnButton.Text = "Все на охрану";
			this.allOnButton.UseVisualStyleBackColor = true;
			this.allOnButton.Click += new System.EventHandler(this.allOnButton_Click);
			// 
			// allOffButton
			// 
			this.allOffButton.Name = "allOffButton";
			this.allOffButton.Size = new System.Drawing.Size(118, 25);
			this.allOffButton.TabIndex = 13;
			this.allOffButton.Text = "Все с охраны";
			this.allOffButton.UseVisualStyleBackColor = true;
			this.allOffButton.Click += new System.EventHandler(this.allOffButton_Click);
			// 
			// faultOffButton
			// 
			this.faultOffButton.Name = "faultOffButton";
			this.faultOffButton.Size = new System.Drawing.Size(118, 25);
			this.faultOffButton.TabIndex = 14;
			this.faultOffButton.Text = "Снять неисправные";
			this.faultOffButton.UseVisualStyleBackColor = true;
			this.faultOffButton.Click += new System.EventHandler(this.faultOffButton_Click);
			// 
			// infoButton
			// 
			this.infoButton.Image = global::TestKL.Resource.info;
			this.infoButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.infoButton.Name = "infoButton";
			this.infoButton.Size = new System.Drawing.Size(118, 25);
			this.infoButton.TabIndex = 15;
			this.infoButton.Text = "Доп. информация";
			this.infoButton.UseVisualStyleBackColor = true;
			this.infoButton.Click += new System.EventHandler(this.infoButton_Click);
			// 
			// relayStateButton
			// 
			this.relayStateButton.Name = "relayStateButton";
			this.relayStateButton.Size = new System.Drawing.Size(118, 25);
			this.relayStateButton.TabIndex = 16;
			this.relayStateButton.Text = "Реле?";
			this.relayStateButton.UseVisualStyleBackColor = true;
			this.relayStateButton.Click += new System.EventHandler(this.relayStateButton_Click);
			// 
			// relayButton
			// 
			this.relayButton.Name = "relayButton";
			this.relayButton.Size = new System.Drawing.Size(118, 25);
			this.relayButton.TabIndex = 17;
			this.relayButton.Text = "Переключить реле";
			this.relayButton.UseVisualStyleBackColor = true;
			this.relayButton.Click += new System.EventHandler(this.relayButton_Click);
			// 
			// autoStateButton
			// 
			this.autoStateButton.Name = "autoStateButton";
			this.autoStateButton.Size = new System.Drawing.Size(118, 25);
			this.autoStateButton.TabIndex = 18;
			this.autoStateButton.Text = "Auto?";
			this.autoStateButton.UseVisualStyleBackColor = true;
			this.autoStateButton.Click += new System.EventHandler(this.autoStateButton_Click);
			// 
			// autoButton
			// 
			this.autoButton.Name = "autoButton";
			this.autoButton.Size = new System.Drawing.Size(118, 25);
			this.autoButton.TabIndex = 19;
			this.autoButton.Text = "Переключить Auto";
			this.autoButton.UseVisualStyleBackColor = true;
			this.autoButton.Click += new System.EventHandler(this.autoButton_Click);
			// 
			// addressLabel
			// 
			this.addressLabel.Name = "addressLabel";
			this.addressLabel.Size = new System.Drawing.Size(118, 25);
			this.addressLabel.TabIndex = 20;
			this.addressLabel.Text = "Новый адрес КЛ:";
			this.addressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// addressNumericUpDown
			// 
			this.addressNumericUpDown.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
			this.addressNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.addressNumericUpDown.Name = "addressNumericUpDown";
			this.addressNumericUpDown.Size = new System.Drawing.Size(118, 20);
			this.addressNumericUpDown.TabIndex = 21;
			// 
			// addressButton
			// 
			this.addressButton.Name = "addressButton";
			this.addressButton.Size = new System.Drawing.Size(118, 25);
			this.addressButton.TabIndex = 22;
			this.addressButton.Text = "Сменить адрес";
			this.addressButton.UseVisualStyleBackColor = true;
			this.addressButton.Click += new System.EventHandler(this.addressButton_Click);
			// 
			// logListBox
			// 
			this.logListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.logListBox.IntegralHeight = false;
			this.logListBox.Location = new System.Drawing.Point(474, 184);
			this.logListBox.Name = "logListBox";
			this.logListBox.Size = new System.Drawing.Size(274, 330);
			this.logListBox.TabIndex = 23;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandStatusLabel});
			this.statusStrip1.Location = new System.Drawing.Point(0, 522);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(760, 22);
			this.statusStrip1.TabIndex = 24;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// commandStatusLabel
			// 
			this.commandStatusLabel.Name = "commandStatusLabel";
			this.commandStatusLabel.Size = new System.Drawing.Size(82, 17);
			this.commandStatusLabel.Text = "Не подключено";
			// 
			// MainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(760, 544);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.logListBox);
			this.Controls.Add(this.commandPanel);
			this.Controls.Add(this.sensorsListBox);
			this.Controls.Add(this.klPanel);
			this.Controls.Add(this.logoPictureBox);
			this.Controls.Add(this.amperageLabel);
			this.Controls.Add(this.pollCheckBox);
			this.Controls.Add(this.connectButton);
			this.Controls.Add(this.portComboBox);
			this.MinimumSize = new System.Drawing.Size(776, 400);
			this.Name = "MainWindow";
			this.Text = "Тест КЛ";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.commandPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sensorNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addressNumericUpDown)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox portComboBox;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.CheckBox pollCheckBox;
        private System.Windows.Forms.Label amperageLabel;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.FlowLayoutPanel klPanel;
        private System.Windows.Forms.ListBox sensorsListBox;
        private System.Windows.Forms.FlowLayoutPanel commandPanel;
        private System.Windows.Forms.Label sensorLabel;
        private System.Windows.Forms.NumericUpDown sensorNumericUpDown;
        private System.Windows.Forms.Button commandButton;
        private System.Windows.Forms.Button regimeButton;
        private System.Windows.Forms.Button allOnButton;
        private System.Windows.Forms.Button allOffButton;
        private System.Windows.Forms.Button faultOffButton;
        private System.Windows.Forms.Button infoButton;
        private System.Windows.Forms.Button relayStateButton;
        private System.Windows.Forms.Button relayButton;
        private System.Windows.Forms.Button autoStateButton;
        private System.Windows.Forms.Button autoButton;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.NumericUpDown addressNumericUpDown;
        private System.Windows.Forms.Button addressButton;
        private System.Windows.Forms.ListBox logListBox;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel commandStatusLabel;
	}
}

/*
 * Shows one KL device as a small tile: a button labelled with its address and coloured by
 * connection state, above a check box bound to its poll flag, while the tile's own background
 * shows whether it is selected. Assigning the KL property subscribes the tile to the device's
 * three change events, and the constructor then calls each handler once to paint the current
 * state. Clicking the button selects the device, and ticking the box writes the poll flag back to
 * it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TestKL
{
    public class KLControl : System.Windows.Forms.UserControl
    {
        protected KL kl;
        public KL KL
        {
            get { return kl; }
            // Value must not be null, because its Address is read at once for the button label.
            protected set
            {
                kl = value;
                KLAddressButton.Text = kl.Address.ToString();

                kl.StateChanged += KL_ConnectionStateChanged;
                kl.PollStateChanged += KL_PollStateChanged;
                kl.SelectStateChanged += KL_SelectStateChanged;
            }
        }

        // Constructors

        public KLControl(KL kl)
        {
            InitializeComponent();

            this.KL = kl;

            // Events fire only on change, so the initial colour, shade and poll flag are applied
            // here by hand.
            KL_ConnectionStateChanged(kl.Address, kl.State);
            KL_SelectStateChanged(kl.Address, kl.SelectState);
            KL_PollStateChanged(kl.Address, kl.PollState);
        }
        #region Events

        private void KL_PollStateChanged(byte deviceAddress, bool value)
        {
            // The box is written only when it differs from the device's flag, so the box's own
            // handler is not run to write an unchanged value back.
            if (PollStateCheckBox.Checked != value)
            {
                PollStateCheckBox.Checked = value;
            }
        }

        private void KL_ConnectionStateChanged(byte deviceAddress, KLState state)
        {
            // Any state other than these three leaves the button colour as it was.
            switch (state)
            {
                case KLState.ENABLED:
                    {
                        KLAddressButton.BackColor = System.Drawing.Color.Green;
                        break;
                    }

                case KLState.DISABLED:
                    {
                        KLAddressButton.BackColor = System.Drawing.Color.Red;
                        break;
                    }

                case KLState.ERROR:
                    {
                        KLAddressButton.BackColor = System.Drawing.Color.Yellow;
                        break;
                    }

            }
        }

        /// При изменении выбора КЛ фоновый цвет изменяется
        private void KL_SelectStateChanged(byte deviceAddress, bool value)
        {
            // Reads the device's current SelectState rather than the passed value: selected gives
            // White and unselected gives LightGray.
            this.BackColor = kl.SelectState ? Color.White : Color.LightGray;
        }

        private void IsRequestedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // While the device is selected, unticking is undone by re-checking the box, which
            // re-enters this handler, so the device's poll flag ends up true.
            if (kl.SelectState && (!((sender as CheckBox).Checked)))
            {
                (sender as CheckBox).Checked = kl.SelectState;
            }
            kl.PollState = (sender as CheckBox).Checked;
        }

        private void KL_Click(object sender, EventArgs e)
        {
            // This handler only ever selects; clicking a device that is already selected changes
            // nothing, and it never deselects.
            if (!this.KL.SelectState)
            {
                this.KL.SelectState = true;
            }
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;

        /// Clean up any resources being used.
        /// true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.PollStateCheckBox = new System.Windows.Forms.CheckBox();
            this.KLAddressButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.PollStateCheckBox);
            this.panel1.Controls.Add(this.KLAddressButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(67, 60);
            this.panel1.TabIndex = 1;
            // 
            // PollStateCheckBox
            // 
            this.PollStateCheckBox.AutoSize = true;
            this.PollStateCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PollStateCheckBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PollStateCheckBox.Location = new System.Drawing.Point(0, 43);
            this.PollStateCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.PollStateCheckBox.Name = "IsRequestedCheckBox";
            this.PollStateCheckBox.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.PollStateCheckBox.Size = new System.Drawing.Size(67, 17);
            this.PollStateCheckBox.TabIndex = 2;
            this.PollStateCheckBox.UseVisualStyleBackColor = true;
            this.PollStateCheckBox.CheckedChanged += new System.EventHandler(this.IsRequestedCheckBox_CheckedChanged);
            // 
            // KLAddressButton
            // 
            this.KLAddressButton.AutoSize = true;
            this.KLAddressButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.KLAddressButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.KLAddressButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.KLAddressButton.Location = new System.Drawing.Point(0, 0);
            this.KLAddressButton.Margin = new System.Windows.Forms.Padding(0);
            this.KLAddressButton.Name = "KL";
            this.KLAddressButton.Size = new System.Drawing.Size(67, 35);
            this.KLAddressButton.TabIndex = 3;
            this.KLAddressButton.Text = "button1";
            this.KLAddressButton.UseVisualStyleBackColor = true;
            this.KLAddressButton.Click += new System.EventHandler(this.KL_Click);
            // 
            // KLControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "LocalControllerControl";
            this.Size = new System.Drawing.Size(67, 60);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox PollStateCheckBox;
        private System.Windows.Forms.Button KLAddressButton;

        #endregion
    }
}

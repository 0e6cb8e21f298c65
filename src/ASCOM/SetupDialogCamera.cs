/*
 * Shows the enumerated cameras in a drop-down list and keeps the chosen id for the driver to save
 * when the dialog returns OK. The constructor fills the list, preselects the entry SelectDevice
 * returns and locks the list while the driver is connected. After that, OnDeviceSelectedChanged
 * copies each new choice into camid_, which camid exposes.
 */
using System;
using System.Windows.Forms;

namespace ASCOM
{
    /// <summary>
    /// Camera setup dialog: picks the camera the driver opens on its next connect.
    /// </summary>
    internal class SetupDialogCamera : Form
    {
        /// <summary>
        /// True when an id was passed in; then neither the list nor camid_ changes.
        /// </summary>
        bool isconnected_;
        string camid_;
        Tcam.DeviceV2[] dev_;

        public SetupDialogCamera(ASCOM.Utilities.Profile profile, string driverId, int camidx, string camid)
        {
            camid_ = camid;
            // The driver passes the id of its open camera, which the list then shows but must not
            // change.
            isconnected_ = camid_ != null;

            InitializeComponent();

            if (GUtil.local)
            {
                this.Text = GUtil.fromid("setup");
                cmdOK.Text = GUtil.fromid("ok");
                cmdCancel.Text = GUtil.fromid("cancel");
                label2.Text = GUtil.fromid("dev");
            }

            dev_ = EnumUtil.EnumCamera();
            for (int i = 0; i < dev_.Length; i++)
            {
                comboBox2.Items.Add(dev_[i].displayname);
            }
            if (dev_.Length > 0)
                comboBox2.SelectedIndex = DllUtil.SelectDevice(dev_, profile, driverId, camidx, isconnected_, ref camid_);

            comboBox2.Enabled = !isconnected_;
        }

        void OnDeviceSelectedChanged(object sender, EventArgs e)
        {
            // SelectedIndex -1 means no selection, so nothing is copied.
            if (isconnected_ || comboBox2.SelectedIndex < 0) return;
            camid_ = dev_[comboBox2.SelectedIndex].id;
        }

        /// <summary>
        /// Id of the selected camera. It keeps the value passed in when no camera is listed.
        /// </summary>
        public string camid { get { return camid_; } }

        private void InitializeComponent()
        {
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(70, 8);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(191, 20);
            this.comboBox2.TabIndex = 1;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.OnDeviceSelectedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "Device:";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(181, 44);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 22);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(95, 44);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 22);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // SetupDialogCamera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(273, 77);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SetupDialogCamera";
            this.Text = "Setup";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ComboBox comboBox2;
        private Label label2;
        private Button cmdCancel;
        private Button cmdOK;
    }
}

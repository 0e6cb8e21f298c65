/*
 * Lets the user pick the filter wheel device and edit the driver's slot count, direction, names
 * and focus offsets. The constructor fills the device list and fills the grid from fw_, one row
 * per slot. The slot spinner adds or removes rows. OnOK reads the grid back and writes slot count,
 * direction, names and offsets through fw_, in that order. The device id is only held in wheelid_,
 * for the caller to save on OK.
 */
using System;
using System.Windows.Forms;

namespace ASCOM
{
    /// <summary>
    /// Filter wheel setup dialog. It edits only the driver's settings, through
    /// IInternalFilterWheel, so it needs no open wheel.
    /// </summary>
    internal class SetupDialogFilterWheel : Form
    {
        IInternalFilterWheel fw_;
        string wheelid_;
        Tcam.DeviceV2[] dev_;

        public SetupDialogFilterWheel(ASCOM.Utilities.Profile profile, string driverId, int wheelidx, string wheelid, bool isconnected, IInternalFilterWheel fw)
        {
            fw_ = fw;
            wheelid_ = wheelid;

            InitializeComponent();

            if (GUtil.local)
            {
                this.Text = GUtil.fromid("setup");
                cmdOK.Text = GUtil.fromid("ok");
                cmdCancel.Text = GUtil.fromid("cancel");
                label2.Text = GUtil.fromid("dev");
            }

            dev_ = EnumUtil.EnumFilterWheel();
            for (int i = 0; i < dev_.Length; i++)
            {
                comboBox2.Items.Add(dev_[i].displayname);
            }
            // Setting SelectedIndex raises OnDeviceSelectedChanged, which has no connected check,
            // so wheelid_ ends as the preselected entry's id.
            if (dev_.Length > 0)
                comboBox2.SelectedIndex = DllUtil.SelectDevice(dev_, profile, driverId, wheelidx, isconnected, ref wheelid_);

            // While connected, the open wheel stays the one the driver uses.
            comboBox2.Enabled = !isconnected;

            // Both arrays have getSlot entries, so the loop may index offset by name's count.
            string[] name = fw_.getName();
            int[] offset = fw_.getOffset();
            for (int i = 0; i < name.Length; i++)
                dataGridView1.Rows.Add(name[i], offset[i]);
            // Set after the rows are filled, so OnSlotChanged finds nothing to add or take away.
            numericSlot.Value = name.Length;
            checkBidir.Checked = fw_.getBidir();
        }

        void OnDeviceSelectedChanged(object sender, EventArgs e)
        {
            if (comboBox2.SelectedIndex >= 0)
                wheelid_ = dev_[comboBox2.SelectedIndex].id;
        }

        /// <summary>
        /// One row a slot; new rows get the names the driver gives where nothing is saved.
        /// </summary>
        void OnSlotChanged(object sender, EventArgs e)
        {
            // Going from 5 to 3 removes the fourth and fifth rows; going from 3 to 5 adds Filter 4
            // and Filter 5 with offset 0.
            int n = (int)numericSlot.Value;
            while (dataGridView1.Rows.Count > n)
                dataGridView1.Rows.RemoveAt(n);
            while (dataGridView1.Rows.Count < n)
                dataGridView1.Rows.Add("Filter " + (dataGridView1.Rows.Count + 1), 0);
        }

        void OnOK(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so its text is in Value before it is read.
            dataGridView1.EndEdit();
            int n = dataGridView1.Rows.Count;
            var name = new string[n];
            var offset = new int[n];
            for (int i = 0; i < n; i++)
            {
                name[i] = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                // An empty offset cell holds null, which Convert.ToInt32 turns into 0.
                offset[i] = Convert.ToInt32(dataGridView1.Rows[i].Cells[1].Value);
            }
            // Written from the row count, so the names and offsets that follow match it.
            fw_.setSlot(n);
            fw_.setBidir(checkBidir.Checked);
            fw_.setName(name);
            fw_.setOffset(offset);
        }

        /// <summary>
        /// Id of the selected wheel. It keeps the value passed in when no wheel is listed.
        /// </summary>
        public string wheelid { get { return wheelid_; } }

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericSlot = new System.Windows.Forms.NumericUpDown();
            this.checkBidir = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericSlot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 11);
            this.label2.Name = "label2";
            this.label2.Text = "Device:";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new System.Drawing.Point(90, 8);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(191, 20);
            this.comboBox2.TabIndex = 0;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.OnDeviceSelectedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 41);
            this.label1.Name = "label1";
            this.label1.Text = "Slots:";
            // 
            // numericSlot
            // 
            this.numericSlot.Location = new System.Drawing.Point(90, 39);
            this.numericSlot.Minimum = 1;
            this.numericSlot.Name = "numericSlot";
            this.numericSlot.Size = new System.Drawing.Size(60, 21);
            this.numericSlot.TabIndex = 1;
            this.numericSlot.ValueChanged += new System.EventHandler(this.OnSlotChanged);
            // 
            // checkBidir
            // 
            this.checkBidir.AutoSize = true;
            this.checkBidir.Location = new System.Drawing.Point(170, 40);
            this.checkBidir.Name = "checkBidir";
            this.checkBidir.TabIndex = 2;
            this.checkBidir.Text = "Bidirectional";
            this.checkBidir.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.columnOffset});
            this.dataGridView1.Location = new System.Drawing.Point(12, 70);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(269, 170);
            this.dataGridView1.TabIndex = 3;
            // 
            // columnName
            // 
            this.columnName.HeaderText = "Name";
            this.columnName.Name = "columnName";
            this.columnName.Width = 160;
            // 
            // columnOffset
            // 
            this.columnOffset.HeaderText = "Focus Offset";
            this.columnOffset.Name = "columnOffset";
            this.columnOffset.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnOffset.ValueType = typeof(int);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(91, 252);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 22);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.OnOK);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(201, 252);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 22);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // SetupDialogFilterWheel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(293, 286);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericSlot);
            this.Controls.Add(this.checkBidir);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SetupDialogFilterWheel";
            this.Text = "Setup";
            ((System.ComponentModel.ISupportInitialize)(this.numericSlot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label label2;
        private ComboBox comboBox2;
        private Label label1;
        private NumericUpDown numericSlot;
        private CheckBox checkBidir;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewTextBoxColumn columnOffset;
        private Button cmdOK;
        private Button cmdCancel;
    }
}

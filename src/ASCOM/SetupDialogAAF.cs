/*
 * Windows Forms dialog that lists devices from EnumUtil.EnumAAF, keeps one open Tcam handle in
 * aaf_, and lets the user read and change its position, step sizes, max steps, backlash, direction
 * and buzzer through aaf_.AAF calls. The constructor picks and opens a device, then OnAAFChanged
 * loads each setting's range and current value into the controls, and the one-second timer keeps
 * refreshing position and temperature. Whether the caller passed in a handle decides who owns it:
 * if so, the device list is locked and closing the dialog leaves the handle open. The chosen id is
 * read back through aafid.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ASCOM
{
    internal class SetupDialogAAF : Form
    {
        /// <summary>
        /// True when the caller supplied an open handle. The device combo is then locked and the
        /// handle is never closed here.
        /// </summary>
        bool isconnected_;
        /// <summary>
        /// Last combo index already acted on. It starts at -1 so any real index counts as a change,
        /// and it lets repeated SelectedIndexChanged events with the same index be ignored.
        /// </summary>
        int oldsel_ = -1;
        Tcam aaf_;
        string aafid_;
        /// <summary>
        /// Indexes match comboBox2 items, since items are added in array order.
        /// </summary>
        Tcam.DeviceV2[] dev_;

        public SetupDialogAAF(ASCOM.Utilities.Profile profile, string driverId, int aafidx, string aafid, Tcam aaf)
        {
            aaf_ = aaf;
            aafid_ = aafid;
            isconnected_ = aaf_ != null;

            InitializeComponent();
                       
            // Replace the designer's English captions with strings looked up by key.
            if (GUtil.local)
            {
                this.Text = GUtil.fromid("setup");
                cmdOK.Text = GUtil.fromid("ok");
                cmdCancel.Text = GUtil.fromid("cancel");
                labelCurrentPosition.Text = GUtil.fromid("curpos");
                buttonGoto.Text = GUtil.fromid("gotopos");
                labelCoarse.Text = GUtil.fromid("coarse");
                labelFine.Text = GUtil.fromid("fine");
                buttonSetmaxsteps.Text = GUtil.fromid("maxsteps");
                buttonSetBacklash.Text = GUtil.fromid("backlash");
                buttonSet.Text = GUtil.fromid("set");
                buttonHalt.Text = GUtil.fromid("halt");
                checkReverse.Text = GUtil.fromid("reverse");
                checkBeep.Text = GUtil.fromid("beep");
                label1.Text = GUtil.fromid("temp");
                label2.Text = GUtil.fromid("dev");
            }

            dev_ = EnumUtil.EnumAAF();
            for (int i = 0; i < dev_.Length; i++)
            {
                comboBox2.Items.Add(dev_[i].displayname);
            }
            if (dev_.Length > 0) 
            {
                // oldsel_ is assigned before SelectedIndex, so the SelectedIndexChanged this
                // raises reaches OnDeviceSelectedChanged with an equal index and returns early.
                // Opening therefore happens on the next line instead, using the id SelectDevice
                // may have written through ref.
                comboBox2.SelectedIndex = oldsel_ = DllUtil.SelectDevice(dev_, profile, driverId, aafidx, isconnected_, ref aafid_);
                // Open only when no handle was supplied. If Open returns null, the controls stay
                // disabled.
                if (!String.IsNullOrEmpty(aafid_) && aaf_ == null) aaf_ = DllUtil.Open(aafid_, 0);
            }
            
            comboBox2.Enabled = !isconnected_;

            // Must run after the open attempt, so the controls reflect whether a handle exists.
            OnAAFChanged();

            // Polling starts only after the controls have their ranges, because OnTimer1 checks
            // positions against them.
            timer1.Start();
        }

        /// <summary>
        /// Closes the previous handle before opening the newly selected id, so at most one handle
        /// is held by the dialog.
        /// </summary>
        void OnDeviceSelectedChanged()
        {
            if (oldsel_ == comboBox2.SelectedIndex) return;
            oldsel_ = comboBox2.SelectedIndex;
            aafid_ = dev_[oldsel_].id;
            if (aaf_ != null) 
            {
                aaf_.Close();
                aaf_ = null;
            }
            aaf_ = DllUtil.Open(aafid_, -1);
            OnAAFChanged();
        }

        /// <summary>
        /// Every Minimum/Maximum is set before its Value, because NumericUpDown rejects a Value
        /// outside its range. Each setting is loaded in its own try, so a failed query only leaves
        /// that group's controls unchanged.
        /// </summary>
        void OnAAFChanged()
        {
            buttonGoto.Enabled = aaf_ != null;
            buttonSetmaxsteps.Enabled = aaf_ != null;
            buttonSetBacklash.Enabled = aaf_ != null;
            buttonSet.Enabled = aaf_ != null;
            buttonHalt.Enabled = aaf_ != null;
            buttonCoarseLeft.Enabled = aaf_ != null;
            buttonCoarseRight.Enabled = aaf_ != null;
            buttonFineLeft.Enabled = aaf_ != null;
            buttonFineRight.Enabled = aaf_ != null;

            checkReverse.Enabled = aaf_ != null;
            checkBeep.Enabled = aaf_ != null;

            numericCurrentPosition.Enabled = aaf_ != null;
            numericGotoPosition.Enabled = aaf_ != null;
            numericCoarse.Enabled = aaf_ != null;
            numericFine.Enabled = aaf_ != null;
            numericMaxstep.Enabled = aaf_ != null;
            numericBacklash.Enabled = aaf_ != null;

            cmdOK.Enabled = aaf_ != null;

            // Position controls have a floor of 0; their upper bound comes from the max-step range
            // below.
            numericGotoPosition.Minimum = 0;
            numericCurrentPosition.Minimum = 0;

            if (aaf_ == null)
            {
                label3.Text = "NA";
                return;
            }

            int val;

            try
            {
                // RANGEMIN or RANGEMAX with a GET code as argument returns the bound for that
                // setting.
                aaf_.AAF(Tcam.eAAF.AAF_RANGEMIN, (int)Tcam.eAAF.AAF_GETMAXSTEP, out val);
                numericMaxstep.Minimum = val;

                aaf_.AAF(Tcam.eAAF.AAF_RANGEMAX, (int)Tcam.eAAF.AAF_GETMAXSTEP, out val);
                numericMaxstep.Maximum = val;

                // Both position boxes are capped at the largest allowed max-step, not at the
                // device's current max-step value.
                numericGotoPosition.Maximum = val;
                numericCurrentPosition.Maximum = val;
                        
                aaf_.AAF(Tcam.eAAF.AAF_GETMAXSTEP, 0, out val);
                numericMaxstep.Value = val;
            }
            catch (Exception) { }

            try
            {
                aaf_.AAF(Tcam.eAAF.AAF_GETPOSITION, 0, out val);
                numericGotoPosition.Value = val;
                numericCurrentPosition.Value = val;
            }
            catch (Exception) { }

            try
            {
                aaf_.AAF(Tcam.eAAF.AAF_RANGEMIN, (int)Tcam.eAAF.AAF_GETBACKLASH, out val);
                numericBacklash.Minimum = val;

                aaf_.AAF(Tcam.eAAF.AAF_RANGEMAX, (int)Tcam.eAAF.AAF_GETBACKLASH, out val);
                numericBacklash.Maximum = val;

                aaf_.AAF(Tcam.eAAF.AAF_GETBACKLASH, 0, out val);
                numericBacklash.Value = val;
            }
            catch { }


            try
            {
                aaf_.AAF(Tcam.eAAF.AAF_RANGEMIN, (int)Tcam.eAAF.AAF_GETCOARSE, out val);
                numericCoarse.Minimum = val;

                aaf_.AAF(Tcam.eAAF.AAF_RANGEMAX, (int)Tcam.eAAF.AAF_GETCOARSE, out val);
                numericCoarse.Maximum = val;
                       
                aaf_.AAF(Tcam.eAAF.AAF_GETCOARSE, 0, out val);
                numericCoarse.Value = val;
            }
            catch (Exception) { }

            try
            {
                aaf_.AAF(Tcam.eAAF.AAF_RANGEMIN, (int)Tcam.eAAF.AAF_GETFINE, out val);
                numericFine.Minimum = val;

                aaf_.AAF(Tcam.eAAF.AAF_RANGEMAX, (int)Tcam.eAAF.AAF_GETFINE, out val);
                numericFine.Maximum = val;
                
                aaf_.AAF(Tcam.eAAF.AAF_GETFINE, 0, out val);
                numericFine.Value = val;
            }
            catch (Exception) { }

            // A nonzero reading checks the box.
            aaf_.AAF(Tcam.eAAF.AAF_GETDIRECTION, 0, out val);
            checkReverse.Checked = val != 0;

            aaf_.AAF(Tcam.eAAF.AAF_GETBUZZER, 0, out val);
            checkBeep.Checked = val != 0;
        }
       
        void OnGotoPosition(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETPOSITION, Convert.ToInt32(numericGotoPosition.Value));
        }

        /// <summary>
        /// Sends the number in the current-position box with AAF_SETZERO, the device's set-zero
        /// command.
        /// </summary>
        void OnSet(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETZERO, Convert.ToInt32(numericCurrentPosition.Value));
        }

        /// <summary>
        /// Stores the coarse step on the device, then moves relative to the last polled position.
        /// For example, current 1000 with coarse 100 targets 900. The right and fine handlers
        /// follow the same pattern.
        /// </summary>
        void OnCoarseLeft(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETCOARSE, Convert.ToInt32(numericCoarse.Value));
            aaf_.AAF(Tcam.eAAF.AAF_SETPOSITION, Convert.ToInt32(numericCurrentPosition.Value - numericCoarse.Value));
        }

        void OnCoarseRight(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETCOARSE, Convert.ToInt32(numericCoarse.Value));
            aaf_.AAF(Tcam.eAAF.AAF_SETPOSITION, Convert.ToInt32(numericCurrentPosition.Value + numericCoarse.Value));
        }

        void OnFineLeft(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETFINE, Convert.ToInt32(numericFine.Value));
            aaf_.AAF(Tcam.eAAF.AAF_SETPOSITION, Convert.ToInt32(numericCurrentPosition.Value - numericFine.Value));
        }

        void OnFineRight(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETFINE, Convert.ToInt32(numericFine.Value));
            aaf_.AAF(Tcam.eAAF.AAF_SETPOSITION, Convert.ToInt32(numericCurrentPosition.Value + numericFine.Value));
        }

        /// <summary>
        /// After writing max steps, the range max is queried again and re-applied to the position
        /// boxes so their limits follow the device.
        /// </summary>
        void OnSetMaxStep(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETMAXSTEP, Convert.ToInt32(numericMaxstep.Value));

            int val = 0;

            aaf_.AAF(Tcam.eAAF.AAF_RANGEMAX, (int)Tcam.eAAF.AAF_GETMAXSTEP, out val);

            numericMaxstep.Maximum = val;
            numericGotoPosition.Maximum = val;
            numericCurrentPosition.Maximum = val;          
        }

        void OnSetBacklash(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETBACKLASH, Convert.ToInt32(numericBacklash.Value));
        }

        /// <summary>
        /// For these checkboxes, Click fires after Checked has already toggled, so the value sent
        /// is the new state.
        /// </summary>
        void OnReverse(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETDIRECTION, checkReverse.Checked ? 1 : 0);
        }

        void OnBeep(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_SETBUZZER, checkBeep.Checked ? 1 : 0);
        }

        void OnHalt(object sender, EventArgs e)
        {
            if (aaf_ == null) return;
            aaf_.AAF(Tcam.eAAF.AAF_HALT, 0);
        }

        /// <summary>
        /// Called every 1000 ms while the dialog is open.
        /// </summary>
        void OnTimer1(object sender, EventArgs e)
        {
            if (aaf_ == null) return;

            int pos;
            if (aaf_.AAF(Tcam.eAAF.AAF_GETPOSITION, 0, out pos))
            {
                // Out-of-range readings are skipped, since assigning them to Value would throw.
                if (pos <= numericCurrentPosition.Maximum && pos >= numericCurrentPosition.Minimum)
                    numericCurrentPosition.Value = pos;
            }

            int temp;
            // The reading is in tenths: 253 is shown as "25.3". A failed read shows "NA".
            if (aaf_.AAF(Tcam.eAAF.AAF_GETTEMP, 0, out temp))
                label3.Text = String.Format("{0:F1}", (double)temp / 10);
            else
                label3.Text = "NA";
        }

        /// <summary>
        /// Ignores changes while a caller-supplied handle is in use, and ignores the -1 index an
        /// empty or cleared list produces.
        /// </summary>
        void OnCombox2Changed(object sender, EventArgs e)
        {
            if (isconnected_) return;
            if (comboBox2.Items.Count < 1 || comboBox2.SelectedIndex < 0) return;
            OnDeviceSelectedChanged();
        }

        /// <summary>
        /// Id of the selected device, possibly updated by SelectDevice or by a later combo change.
        /// </summary>
        public string aafid { get { return aafid_; } }

        /// <summary>
        /// Closes only a handle the dialog opened itself. A caller-supplied handle stays open for
        /// the caller.
        /// </summary>
        private void SetupDialogAAF_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!isconnected_ && aaf_ != null) 
            {
                aaf_.Close();
                aaf_ = null;
            }
        }
        
		/// <summary>
		/// The components container holds timer1, so disposing it stops the timer from ticking
		/// after the form is gone.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Designer layout. It also wires the click, tick, selection and close handlers, sets the
        /// timer to 1000 ms, and gives cmdOK and cmdCancel DialogResult values that close the
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelCurrentPosition = new System.Windows.Forms.Label();
            this.buttonSet = new System.Windows.Forms.Button();
            this.buttonHalt = new System.Windows.Forms.Button();
            this.buttonGoto = new System.Windows.Forms.Button();
            this.checkBeep = new System.Windows.Forms.CheckBox();
            this.checkReverse = new System.Windows.Forms.CheckBox();
            this.buttonSetmaxsteps = new System.Windows.Forms.Button();
            this.buttonSetBacklash = new System.Windows.Forms.Button();
            this.labelCoarse = new System.Windows.Forms.Label();
            this.labelFine = new System.Windows.Forms.Label();
            this.buttonCoarseLeft = new System.Windows.Forms.Button();
            this.buttonCoarseRight = new System.Windows.Forms.Button();
            this.buttonFineRight = new System.Windows.Forms.Button();
            this.buttonFineLeft = new System.Windows.Forms.Button();
            this.numericCurrentPosition = new System.Windows.Forms.NumericUpDown();
            this.numericGotoPosition = new System.Windows.Forms.NumericUpDown();
            this.numericCoarse = new System.Windows.Forms.NumericUpDown();
            this.numericFine = new System.Windows.Forms.NumericUpDown();
            this.numericMaxstep = new System.Windows.Forms.NumericUpDown();
            this.numericBacklash = new System.Windows.Forms.NumericUpDown();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericCurrentPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGotoPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCoarse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxstep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBacklash)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCurrentPosition
            // 
            this.labelCurrentPosition.AutoSize = true;
            this.labelCurrentPosition.Location = new System.Drawing.Point(12, 41);
            this.labelCurrentPosition.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.labelCurrentPosition.Name = "labelCurrentPosition";
            this.labelCurrentPosition.Size = new System.Drawing.Size(107, 12);
            this.labelCurrentPosition.TabIndex = 0;
            this.labelCurrentPosition.Text = "Current Position:";
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(247, 41);
            this.buttonSet.Margin = new System.Windows.Forms.Padding(1);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(105, 22);
            this.buttonSet.TabIndex = 4;
            this.buttonSet.Text = "Set";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.OnSet);
            // 
            // buttonHalt
            // 
            this.buttonHalt.Location = new System.Drawing.Point(247, 73);
            this.buttonHalt.Margin = new System.Windows.Forms.Padding(1);
            this.buttonHalt.Name = "buttonHalt";
            this.buttonHalt.Size = new System.Drawing.Size(105, 22);
            this.buttonHalt.TabIndex = 6;
            this.buttonHalt.Text = "Halt";
            this.buttonHalt.UseVisualStyleBackColor = true;
            this.buttonHalt.Click += new System.EventHandler(this.OnHalt);
            // 
            // buttonGoto
            // 
            this.buttonGoto.Location = new System.Drawing.Point(12, 73);
            this.buttonGoto.Margin = new System.Windows.Forms.Padding(1);
            this.buttonGoto.Name = "buttonGoto";
            this.buttonGoto.Size = new System.Drawing.Size(105, 22);
            this.buttonGoto.TabIndex = 5;
            this.buttonGoto.Text = "Goto Position";
            this.buttonGoto.UseVisualStyleBackColor = true;
            this.buttonGoto.Click += new System.EventHandler(this.OnGotoPosition);
            // 
            // checkBeep
            // 
            this.checkBeep.AutoSize = true;
            this.checkBeep.Location = new System.Drawing.Point(306, 144);
            this.checkBeep.Margin = new System.Windows.Forms.Padding(1);
            this.checkBeep.Name = "checkBeep";
            this.checkBeep.Size = new System.Drawing.Size(48, 16);
            this.checkBeep.TabIndex = 8;
            this.checkBeep.Text = "Beep";
            this.checkBeep.UseVisualStyleBackColor = true;
            this.checkBeep.Click += new System.EventHandler(this.OnBeep);
            // 
            // checkReverse
            // 
            this.checkReverse.AutoSize = true;
            this.checkReverse.Location = new System.Drawing.Point(306, 112);
            this.checkReverse.Margin = new System.Windows.Forms.Padding(1);
            this.checkReverse.Name = "checkReverse";
            this.checkReverse.Size = new System.Drawing.Size(66, 16);
            this.checkReverse.TabIndex = 10;
            this.checkReverse.Text = "Reverse";
            this.checkReverse.UseVisualStyleBackColor = true;
            this.checkReverse.Click += new System.EventHandler(this.OnReverse);
            // 
            // buttonSetmaxsteps
            // 
            this.buttonSetmaxsteps.Location = new System.Drawing.Point(12, 171);
            this.buttonSetmaxsteps.Margin = new System.Windows.Forms.Padding(1);
            this.buttonSetmaxsteps.Name = "buttonSetmaxsteps";
            this.buttonSetmaxsteps.Size = new System.Drawing.Size(105, 22);
            this.buttonSetmaxsteps.TabIndex = 11;
            this.buttonSetmaxsteps.Text = "Set Max Steps";
            this.buttonSetmaxsteps.UseVisualStyleBackColor = true;
            this.buttonSetmaxsteps.Click += new System.EventHandler(this.OnSetMaxStep);
            // 
            // buttonSetBacklash
            // 
            this.buttonSetBacklash.Location = new System.Drawing.Point(12, 206);
            this.buttonSetBacklash.Margin = new System.Windows.Forms.Padding(1);
            this.buttonSetBacklash.Name = "buttonSetBacklash";
            this.buttonSetBacklash.Size = new System.Drawing.Size(105, 22);
            this.buttonSetBacklash.TabIndex = 13;
            this.buttonSetBacklash.Text = "Set Backlash";
            this.buttonSetBacklash.UseVisualStyleBackColor = true;
            this.buttonSetBacklash.Click += new System.EventHandler(this.OnSetBacklash);
            // 
            // labelCoarse
            // 
            this.labelCoarse.AutoSize = true;
            this.labelCoarse.Location = new System.Drawing.Point(12, 112);
            this.labelCoarse.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.labelCoarse.Name = "labelCoarse";
            this.labelCoarse.Size = new System.Drawing.Size(83, 12);
            this.labelCoarse.TabIndex = 14;
            this.labelCoarse.Text = "Coarse Steps:";
            // 
            // labelFine
            // 
            this.labelFine.AutoSize = true;
            this.labelFine.Location = new System.Drawing.Point(12, 144);
            this.labelFine.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.labelFine.Name = "labelFine";
            this.labelFine.Size = new System.Drawing.Size(71, 12);
            this.labelFine.TabIndex = 15;
            this.labelFine.Text = "Fine Steps:";
            // 
            // buttonCoarseLeft
            // 
            this.buttonCoarseLeft.Location = new System.Drawing.Point(104, 107);
            this.buttonCoarseLeft.Margin = new System.Windows.Forms.Padding(1);
            this.buttonCoarseLeft.Name = "buttonCoarseLeft";
            this.buttonCoarseLeft.Size = new System.Drawing.Size(50, 22);
            this.buttonCoarseLeft.TabIndex = 16;
            this.buttonCoarseLeft.Text = "<<";
            this.buttonCoarseLeft.UseVisualStyleBackColor = true;
            this.buttonCoarseLeft.Click += new System.EventHandler(this.OnCoarseLeft);
            // 
            // buttonCoarseRight
            // 
            this.buttonCoarseRight.Location = new System.Drawing.Point(247, 107);
            this.buttonCoarseRight.Margin = new System.Windows.Forms.Padding(1);
            this.buttonCoarseRight.Name = "buttonCoarseRight";
            this.buttonCoarseRight.Size = new System.Drawing.Size(50, 22);
            this.buttonCoarseRight.TabIndex = 18;
            this.buttonCoarseRight.Text = ">>";
            this.buttonCoarseRight.UseVisualStyleBackColor = true;
            this.buttonCoarseRight.Click += new System.EventHandler(this.OnCoarseRight);
            // 
            // buttonFineRight
            // 
            this.buttonFineRight.Location = new System.Drawing.Point(247, 141);
            this.buttonFineRight.Margin = new System.Windows.Forms.Padding(1);
            this.buttonFineRight.Name = "buttonFineRight";
            this.buttonFineRight.Size = new System.Drawing.Size(50, 22);
            this.buttonFineRight.TabIndex = 21;
            this.buttonFineRight.Text = ">";
            this.buttonFineRight.UseVisualStyleBackColor = true;
            this.buttonFineRight.Click += new System.EventHandler(this.OnFineRight);
            // 
            // buttonFineLeft
            // 
            this.buttonFineLeft.Location = new System.Drawing.Point(104, 140);
            this.buttonFineLeft.Margin = new System.Windows.Forms.Padding(1);
            this.buttonFineLeft.Name = "buttonFineLeft";
            this.buttonFineLeft.Size = new System.Drawing.Size(50, 22);
            this.buttonFineLeft.TabIndex = 19;
            this.buttonFineLeft.Text = "<";
            this.buttonFineLeft.UseVisualStyleBackColor = true;
            this.buttonFineLeft.Click += new System.EventHandler(this.OnFineLeft);
            // 
            // numericCurrentPosition
            // 
            this.numericCurrentPosition.Location = new System.Drawing.Point(161, 41);
            this.numericCurrentPosition.Margin = new System.Windows.Forms.Padding(1);
            this.numericCurrentPosition.Name = "numericCurrentPosition";
            this.numericCurrentPosition.Size = new System.Drawing.Size(79, 21);
            this.numericCurrentPosition.TabIndex = 22;
            // 
            // numericGotoPosition
            // 
            this.numericGotoPosition.Location = new System.Drawing.Point(161, 75);
            this.numericGotoPosition.Margin = new System.Windows.Forms.Padding(1);
            this.numericGotoPosition.Name = "numericGotoPosition";
            this.numericGotoPosition.Size = new System.Drawing.Size(79, 21);
            this.numericGotoPosition.TabIndex = 23;
            // 
            // numericCoarse
            // 
            this.numericCoarse.Location = new System.Drawing.Point(161, 108);
            this.numericCoarse.Margin = new System.Windows.Forms.Padding(1);
            this.numericCoarse.Name = "numericCoarse";
            this.numericCoarse.Size = new System.Drawing.Size(79, 21);
            this.numericCoarse.TabIndex = 24;
            // 
            // numericFine
            // 
            this.numericFine.Location = new System.Drawing.Point(161, 142);
            this.numericFine.Margin = new System.Windows.Forms.Padding(1);
            this.numericFine.Name = "numericFine";
            this.numericFine.Size = new System.Drawing.Size(79, 21);
            this.numericFine.TabIndex = 25;
            // 
            // numericMaxstep
            // 
            this.numericMaxstep.Location = new System.Drawing.Point(161, 175);
            this.numericMaxstep.Margin = new System.Windows.Forms.Padding(1);
            this.numericMaxstep.Name = "numericMaxstep";
            this.numericMaxstep.Size = new System.Drawing.Size(79, 21);
            this.numericMaxstep.TabIndex = 26;
            // 
            // numericBacklash
            // 
            this.numericBacklash.Location = new System.Drawing.Point(161, 209);
            this.numericBacklash.Margin = new System.Windows.Forms.Padding(1);
            this.numericBacklash.Name = "numericBacklash";
            this.numericBacklash.Size = new System.Drawing.Size(79, 21);
            this.numericBacklash.TabIndex = 27;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.OnTimer1);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(161, 8);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(191, 20);
            this.comboBox2.TabIndex = 29;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.OnCombox2Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "Device:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 244);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 30;
            this.label1.Text = "Temperature:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(159, 244);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 31;
            this.label3.Text = "NA";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(214, 276);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 22);
            this.cmdCancel.TabIndex = 33;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(91, 276);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 22);
            this.cmdOK.TabIndex = 32;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // SetupDialogAAF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 309);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericBacklash);
            this.Controls.Add(this.numericMaxstep);
            this.Controls.Add(this.numericFine);
            this.Controls.Add(this.numericCoarse);
            this.Controls.Add(this.numericGotoPosition);
            this.Controls.Add(this.numericCurrentPosition);
            this.Controls.Add(this.buttonFineRight);
            this.Controls.Add(this.buttonFineLeft);
            this.Controls.Add(this.buttonCoarseRight);
            this.Controls.Add(this.buttonCoarseLeft);
            this.Controls.Add(this.labelFine);
            this.Controls.Add(this.labelCoarse);
            this.Controls.Add(this.buttonSetBacklash);
            this.Controls.Add(this.buttonSetmaxsteps);
            this.Controls.Add(this.checkReverse);
            this.Controls.Add(this.checkBeep);
            this.Controls.Add(this.buttonGoto);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.buttonHalt);
            this.Controls.Add(this.labelCurrentPosition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SetupDialogAAF";
            this.Text = "Setup";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SetupDialogAAF_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numericCurrentPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGotoPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCoarse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxstep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBacklash)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer-created controls. components owns the timer for disposal.
        /// </summary>
        private IContainer components;
        private Label labelCurrentPosition;
        private Button buttonSet;
        private Button buttonHalt;
        private Button buttonGoto;
        private CheckBox checkBeep;
        private CheckBox checkReverse;
        private Button buttonSetmaxsteps;
        private Button buttonSetBacklash;
        private Label labelCoarse;
        private Label labelFine;
        private Button buttonCoarseLeft;
        private Button buttonCoarseRight;
        private Button buttonFineRight;
        private Button buttonFineLeft;
        private NumericUpDown numericCurrentPosition;
        private NumericUpDown numericGotoPosition;
        private NumericUpDown numericCoarse;
        private NumericUpDown numericFine;
        private NumericUpDown numericMaxstep;
        private NumericUpDown numericBacklash;
        private Timer timer1;
        private ComboBox comboBox2;
        private Label label2;
        private Label label1;
        private Label label3;
        private Button cmdCancel;
        private Button cmdOK;
    }
}

/*
 * Shows a modal options dialog that edits a shared PrintProperties object in place. PrintForm_Load
 * copies the settings into the controls. The OK handler reads them back and writes them into the
 * same object, then closes the form. Cancel closes without writing anything. Two handlers keep the
 * X/Y boxes and the size spinners enabled or disabled to match the Manual and Automatic choices.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace GPlot
{
    /// <summary>
    /// Plain settings holder with no checks of its own. PrintForm reads it when the form loads and
    /// writes it only on a successful OK.
    /// </summary>
    public class PrintProperties
    {
        /// <summary>
        /// Fractions of 1, stored as the spinner percent divided by 100. The spinner minima limit
        /// what OK can write to 0.3 to 1.0 for Height and 0.5 to 1.0 for Width.
        /// </summary>
        public double Height;
        public double Width;
        public bool Automatic;
        /// <summary>
        /// Coordinates are parsed from the text boxes with the invariant culture, with no range
        /// check.
        /// </summary>
        public double X;
        public double Y;
        /// <summary>
        /// Holds one of the PrintPropertyPosition codes 1 to 6. Any other value loads with no radio
        /// button checked.
        /// </summary>
        public int Position;
    }
    /// <summary>
    /// Position codes of PrintProperties.Position, as PrintForm writes them.
    /// </summary>
    public enum PrintPropertyPosition
    {
        /// <summary>
        /// Codes start at 1 because PrintForm_Load subtracts 1 to pick its switch case. Only
        /// UpperLeftUser, the Manual choice, enables the X and Y boxes.
        /// </summary>
        UpperLeftUser = 1,
        AlignCenter = 2,
        UpperLeft = 3,
        UpperRight = 4,
        LowerLeft = 5,
        LowerRight = 6
    }
    /// <summary>
    /// The designer builds and wires the controls, and the constructor registers them for
    /// translation. Load fills them from printProperties and OK writes them back.
    /// </summary>
    public class PrintForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox printformPosgrp;
        private System.Windows.Forms.GroupBox printformSizegrp;
        private System.Windows.Forms.Label printformHeightlbl;
        private System.Windows.Forms.Label printformWidthlbl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton printformManualrdb;
        private System.Windows.Forms.RadioButton printformCenteredrdb;
        private System.Windows.Forms.RadioButton printformTopLrdb;
        private System.Windows.Forms.RadioButton printformTopRrdb;
        private System.Windows.Forms.RadioButton printformBotLrdb;
        private System.Windows.Forms.RadioButton printformBotRrdb;
        /// <summary>
        /// textBox1 holds X and textBox2 holds Y, as the OK handler and PrintForm_Load use them.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        /// <summary>
        /// numericUpDown1 is the height spinner and numericUpDown2 is the width spinner, judged by
        /// which field each one feeds.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.CheckBox printformAutochkbx;
        private System.Windows.Forms.Button printformBtnOK;
        private System.Windows.Forms.Button printformBtnCancel;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The same instance the caller passed in, or the one set through PrintProp. Load reads it
        /// and OK writes it.
        /// </summary>
        private PrintProperties printProperties;

        public PrintForm(PrintProperties _printProperties)
        {
            // If InitializeComponent or the language setup throws, the partly built form is
            // disposed before the exception leaves the constructor.
            bool constructed = false;
            try
            {
                InitializeComponent();
                AddComponentsToLanguageManager();
                // The settings object is shared, not copied, so a successful OK changes it in
                // place for the caller. Cancel leaves it untouched.
                printProperties = _printProperties;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    this.Dispose();
                }
            }

        }
        /// <summary>
        /// Replacing the object changes what OK writes. Setting it after Load has run does not
        /// refresh the controls, because only PrintForm_Load copies values into them.
        /// </summary>
        public PrintProperties PrintProp
        {
            get
            {
                return printProperties;
            }
            set
            {
                printProperties = value;
            }
        }

        /// <summary>
        /// The child controls live in the form's Controls collection, so base.Dispose releases
        /// them. components is disposed only if something has assigned it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The spinners start at 100 with minima of 30 and 50, and both text boxes accept at most 5
        /// typed characters. No radio button starts checked. AcceptButton makes Enter run the OK
        /// handler, and CancelButton makes Escape trigger Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.printformSizegrp = new System.Windows.Forms.GroupBox();
            this.printformAutochkbx = new System.Windows.Forms.CheckBox();
            this.printformWidthlbl = new System.Windows.Forms.Label();
            this.printformHeightlbl = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.printformBtnOK = new System.Windows.Forms.Button();
            this.printformBtnCancel = new System.Windows.Forms.Button();
            this.printformPosgrp = new System.Windows.Forms.GroupBox();
            this.printformBotRrdb = new System.Windows.Forms.RadioButton();
            this.printformBotLrdb = new System.Windows.Forms.RadioButton();
            this.printformTopRrdb = new System.Windows.Forms.RadioButton();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.printformTopLrdb = new System.Windows.Forms.RadioButton();
            this.printformCenteredrdb = new System.Windows.Forms.RadioButton();
            this.printformManualrdb = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.printformSizegrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.printformPosgrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // printformSizegrp
            // 
            this.printformSizegrp.Controls.Add(this.printformAutochkbx);
            this.printformSizegrp.Controls.Add(this.printformWidthlbl);
            this.printformSizegrp.Controls.Add(this.printformHeightlbl);
            this.printformSizegrp.Controls.Add(this.numericUpDown2);
            this.printformSizegrp.Controls.Add(this.numericUpDown1);
            this.printformSizegrp.Location = new System.Drawing.Point(12, 12);
            this.printformSizegrp.Name = "printformSizegrp";
            this.printformSizegrp.Size = new System.Drawing.Size(120, 118);
            this.printformSizegrp.TabIndex = 1;
            this.printformSizegrp.TabStop = false;
            this.printformSizegrp.Text = "Size";
            // 
            // printformAutochkbx
            // 
            this.printformAutochkbx.AutoSize = true;
            this.printformAutochkbx.Location = new System.Drawing.Point(6, 19);
            this.printformAutochkbx.Name = "printformAutochkbx";
            this.printformAutochkbx.Size = new System.Drawing.Size(73, 17);
            this.printformAutochkbx.TabIndex = 4;
            this.printformAutochkbx.Text = "Automatic";
            this.printformAutochkbx.UseVisualStyleBackColor = true;
            this.printformAutochkbx.CheckedChanged += new System.EventHandler(this.printformAutochkbx_CheckedChanged);
            // 
            // printformWidthlbl
            // 
            this.printformWidthlbl.AutoSize = true;
            this.printformWidthlbl.Location = new System.Drawing.Point(61, 42);
            this.printformWidthlbl.Name = "printformWidthlbl";
            this.printformWidthlbl.Size = new System.Drawing.Size(38, 13);
            this.printformWidthlbl.TabIndex = 3;
            this.printformWidthlbl.Text = "Width:";
            // 
            // printformHeightlbl
            // 
            this.printformHeightlbl.AutoSize = true;
            this.printformHeightlbl.Location = new System.Drawing.Point(3, 42);
            this.printformHeightlbl.Name = "printformHeightlbl";
            this.printformHeightlbl.Size = new System.Drawing.Size(41, 13);
            this.printformHeightlbl.TabIndex = 2;
            this.printformHeightlbl.Text = "Height:";
            this.printformHeightlbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Location = new System.Drawing.Point(64, 58);
            this.numericUpDown2.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(51, 20);
            this.numericUpDown2.TabIndex = 1;
            this.numericUpDown2.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(6, 58);
            this.numericUpDown1.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(51, 20);
            this.numericUpDown1.TabIndex = 0;
            this.numericUpDown1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // printformBtnOK
            // 
            this.printformBtnOK.Location = new System.Drawing.Point(201, 136);
            this.printformBtnOK.Name = "printformBtnOK";
            this.printformBtnOK.Size = new System.Drawing.Size(57, 21);
            this.printformBtnOK.TabIndex = 2;
            this.printformBtnOK.Text = "Ok";
            this.printformBtnOK.UseVisualStyleBackColor = true;
            this.printformBtnOK.Click += new System.EventHandler(this.printformBtnOK_Click);
            // 
            // printformBtnCancel
            // 
            this.printformBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.printformBtnCancel.Location = new System.Drawing.Point(264, 136);
            this.printformBtnCancel.Name = "printformBtnCancel";
            this.printformBtnCancel.Size = new System.Drawing.Size(57, 21);
            this.printformBtnCancel.TabIndex = 3;
            this.printformBtnCancel.Text = "Cancel";
            this.printformBtnCancel.UseVisualStyleBackColor = true;
            this.printformBtnCancel.Click += new System.EventHandler(this.printformBtnCancel_Click);
            // 
            // printformPosgrp
            // 
            this.printformPosgrp.Controls.Add(this.printformBotRrdb);
            this.printformPosgrp.Controls.Add(this.printformBotLrdb);
            this.printformPosgrp.Controls.Add(this.printformTopRrdb);
            this.printformPosgrp.Controls.Add(this.textBox2);
            this.printformPosgrp.Controls.Add(this.textBox1);
            this.printformPosgrp.Controls.Add(this.printformTopLrdb);
            this.printformPosgrp.Controls.Add(this.printformCenteredrdb);
            this.printformPosgrp.Controls.Add(this.printformManualrdb);
            this.printformPosgrp.Controls.Add(this.label3);
            this.printformPosgrp.Controls.Add(this.label4);
            this.printformPosgrp.Location = new System.Drawing.Point(138, 12);
            this.printformPosgrp.Name = "printformPosgrp";
            this.printformPosgrp.Size = new System.Drawing.Size(185, 118);
            this.printformPosgrp.TabIndex = 4;
            this.printformPosgrp.TabStop = false;
            this.printformPosgrp.Text = "Position";
            // 
            // printformBotRrdb
            // 
            this.printformBotRrdb.AutoSize = true;
            this.printformBotRrdb.Location = new System.Drawing.Point(97, 90);
            this.printformBotRrdb.Name = "printformBotRrdb";
            this.printformBotRrdb.Size = new System.Drawing.Size(86, 17);
            this.printformBotRrdb.TabIndex = 11;
            this.printformBotRrdb.TabStop = true;
            this.printformBotRrdb.Text = "Bottom Right";
            this.printformBotRrdb.UseVisualStyleBackColor = true;
            // 
            // printformBotLrdb
            // 
            this.printformBotLrdb.AutoSize = true;
            this.printformBotLrdb.Location = new System.Drawing.Point(11, 90);
            this.printformBotLrdb.Name = "printformBotLrdb";
            this.printformBotLrdb.Size = new System.Drawing.Size(79, 17);
            this.printformBotLrdb.TabIndex = 10;
            this.printformBotLrdb.TabStop = true;
            this.printformBotLrdb.Text = "Bottom Left";
            this.printformBotLrdb.UseVisualStyleBackColor = true;
            // 
            // printformTopRrdb
            // 
            this.printformTopRrdb.AutoSize = true;
            this.printformTopRrdb.Location = new System.Drawing.Point(97, 67);
            this.printformTopRrdb.Name = "printformTopRrdb";
            this.printformTopRrdb.Size = new System.Drawing.Size(72, 17);
            this.printformTopRrdb.TabIndex = 9;
            this.printformTopRrdb.TabStop = true;
            this.printformTopRrdb.Text = "Top Right";
            this.printformTopRrdb.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(117, 41);
            this.textBox2.MaxLength = 5;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(39, 20);
            this.textBox2.TabIndex = 8;
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.Location = new System.Drawing.Point(31, 41);
            this.textBox1.MaxLength = 5;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(39, 20);
            this.textBox1.TabIndex = 7;
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // printformTopLrdb
            // 
            this.printformTopLrdb.AutoSize = true;
            this.printformTopLrdb.Location = new System.Drawing.Point(11, 67);
            this.printformTopLrdb.Name = "printformTopLrdb";
            this.printformTopLrdb.Size = new System.Drawing.Size(65, 17);
            this.printformTopLrdb.TabIndex = 6;
            this.printformTopLrdb.TabStop = true;
            this.printformTopLrdb.Text = "Top Left";
            this.printformTopLrdb.UseVisualStyleBackColor = true;
            // 
            // printformCenteredrdb
            // 
            this.printformCenteredrdb.AutoSize = true;
            this.printformCenteredrdb.Location = new System.Drawing.Point(97, 16);
            this.printformCenteredrdb.Name = "printformCenteredrdb";
            this.printformCenteredrdb.Size = new System.Drawing.Size(68, 17);
            this.printformCenteredrdb.TabIndex = 5;
            this.printformCenteredrdb.TabStop = true;
            this.printformCenteredrdb.Text = "Centered";
            this.printformCenteredrdb.UseVisualStyleBackColor = true;
            // 
            // printformManualrdb
            // 
            this.printformManualrdb.AutoSize = true;
            this.printformManualrdb.Location = new System.Drawing.Point(11, 16);
            this.printformManualrdb.Name = "printformManualrdb";
            this.printformManualrdb.Size = new System.Drawing.Size(60, 17);
            this.printformManualrdb.TabIndex = 4;
            this.printformManualrdb.TabStop = true;
            this.printformManualrdb.Text = "Manual";
            this.printformManualrdb.UseVisualStyleBackColor = true;
            this.printformManualrdb.CheckedChanged += new System.EventHandler(this.printformManualrdb_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(94, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Y:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "X:";
            // 
            // PrintForm
            // 
            this.AcceptButton = this.printformBtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.printformBtnCancel;
            this.ClientSize = new System.Drawing.Size(335, 168);
            this.Controls.Add(this.printformPosgrp);
            this.Controls.Add(this.printformBtnCancel);
            this.Controls.Add(this.printformBtnOK);
            this.Controls.Add(this.printformSizegrp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.PrintForm_Load);
            this.printformSizegrp.ResumeLayout(false);
            this.printformSizegrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.printformPosgrp.ResumeLayout(false);
            this.printformPosgrp.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Registers the form and each captioned control with Languages so their text can be
        /// translated. The X: and Y: labels and the text boxes are not registered, so they keep
        /// their designer text.
        /// </summary>
        private void AddComponentsToLanguageManager()
        {
            Languages.AddComponent(this);
            Languages.AddComponent(printformSizegrp);
            Languages.AddComponent(printformPosgrp);
            Languages.AddComponent(printformHeightlbl);
            Languages.AddComponent(printformWidthlbl);
            Languages.AddComponent(printformAutochkbx);
            Languages.AddComponent(printformManualrdb);
            Languages.AddComponent(printformCenteredrdb);
            Languages.AddComponent(printformTopLrdb);
            Languages.AddComponent(printformTopRrdb);
            Languages.AddComponent(printformBotLrdb);
            Languages.AddComponent(printformBotRrdb);
            Languages.AddComponent(printformBtnOK);
            Languages.AddComponent(printformBtnCancel);
            // ApplyLng runs after all the controls are registered, so it sees every control listed
            // above.
            Languages.ApplyLng();
        }

        /// <summary>
        /// Any exception thrown inside the try, not only a parse failure, shows the same
        /// untranslated message and leaves the dialog open for correction.
        /// </summary>
        private void printformBtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // X and Y are read first, with the dot the key filter lets through, so nothing is
                // written back if either fails to parse.
                double x = Convert.ToDouble(textBox1.Text, CultureInfo.InvariantCulture);
                // An empty box or text such as "1.2.3" throws FormatException here, before any
                // field is touched; "12.5" parses to 12.5.
                double y = Convert.ToDouble(textBox2.Text, CultureInfo.InvariantCulture);
                // The spinners hold whole percentages and the settings hold fractions, so each is
                // divided by 100; for example 80 becomes 0.8. PrintForm_Load multiplies by 100 to
                // undo this.
                printProperties.Height = (double)numericUpDown1.Value / 100;
                printProperties.Width = (double)numericUpDown2.Value / 100;
                printProperties.X = x;
                printProperties.Y = y;
                // Automatic only records the checkbox. The spinner values above are saved
                // whichever way it is set.
                if (printformAutochkbx.Checked)
                {
                    printProperties.Automatic = true;
                }
                else
                {
                    printProperties.Automatic = false;
                }
                // Position codes run 1 to 6 in the order Manual, Centered, Top Left, Top Right,
                // Bottom Left, Bottom Right. PrintForm_Load reads the same codes as Position - 1,
                // so any change to this order must be made in both places.
                if (printformManualrdb.Checked == true)
                {
                    printProperties.Position = (int)PrintPropertyPosition.UpperLeftUser;
                }
                else if (printformCenteredrdb.Checked == true)
                {
                    printProperties.Position = (int)PrintPropertyPosition.AlignCenter;
                }
                else if (printformTopLrdb.Checked == true)
                {
                    printProperties.Position = (int)PrintPropertyPosition.UpperLeft;
                }
                else if (printformTopRrdb.Checked == true)
                {
                    printProperties.Position = (int)PrintPropertyPosition.UpperRight;
                }
                else if (printformBotLrdb.Checked == true)
                {
                    printProperties.Position = (int)PrintPropertyPosition.LowerLeft;
                }
                else if (printformBotRrdb.Checked == true)
                {
                    printProperties.Position = (int)PrintPropertyPosition.LowerRight;
                }
                // Close runs only after every field has been written. If no radio button is
                // checked, the chain above leaves Position at its earlier value.
                Close();
            }
            catch (Exception)
            {
                MessageBox.Show("Please put only numbers");
            }
        }

        /// <summary>
        /// Writes nothing, so the shared settings keep their loaded values. Escape reaches this
        /// handler as well through CancelButton.
        /// </summary>
        private void printformBtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The X and Y boxes can only be edited when Manual is chosen. Turning Manual off disables
        /// them and greys them out.
        /// </summary>
        private void printformManualrdb_CheckedChanged(object sender, EventArgs e)
        {
            if (printformManualrdb.Checked == true)
            {
                textBox1.Enabled = true;
                textBox2.Enabled = true;
                textBox1.BackColor = System.Drawing.Color.White;
                textBox2.BackColor = System.Drawing.Color.White;
            }
            else
            {
                textBox1.Enabled = false;
                textBox2.Enabled = false;
                textBox1.BackColor = System.Drawing.SystemColors.Control;
                textBox2.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        /// <summary>
        /// Runs once, before the form is first shown, so printProperties must be set and non-null
        /// by then.
        /// </summary>
        private void PrintForm_Load(object sender, EventArgs e)
        {
            // Height and Width are fractions of 1, so 100 * Height gives the spinner's percent;
            // for example 0.75 becomes 75. A value below the spinner minimum (30 here, 50 for
            // width) or above its default maximum of 100 throws ArgumentOutOfRangeException during
            // Load.
            numericUpDown1.Value = (int)Math.Round(100 * printProperties.Height);
            numericUpDown2.Value = (int)Math.Round(100 * printProperties.Width);
            // Invariant formatting writes a dot, which the key filter and the invariant parse on
            // OK both accept; for example 2.5 shows as "2.5". MaxLength limits only typing, so a
            // longer value set here is shown in full.
            textBox1.Text = printProperties.X.ToString(CultureInfo.InvariantCulture);
            textBox2.Text = printProperties.Y.ToString(CultureInfo.InvariantCulture);
            // Changing Checked raises printformAutochkbx_CheckedChanged, which disables the
            // spinners. When Automatic is false the box stays unchecked, no event fires, and the
            // spinners keep their designer state, which is enabled.
            if (printProperties.Automatic == true)
            {
                printformAutochkbx.Checked = true;
            }
            else
            {
                printformAutochkbx.Checked = false;
            }
            // A Position outside 1 to 6 matches no case and leaves every radio button unchecked.
            // The text boxes then keep their designer state, which is enabled.
            switch (printProperties.Position - 1)
            {
                case 0:
                    // Checking the radio button raises printformManualrdb_CheckedChanged only when
                    // the state actually changes, so the text box state is also set here directly.
                    this.printformManualrdb.Checked = true;
                    textBox1.Enabled = true;
                    textBox2.Enabled = true;
                    textBox1.BackColor = System.Drawing.Color.White;
                    textBox2.BackColor = System.Drawing.Color.White;
                    break;
                // Cases 1 to 5 all disable and grey the X/Y boxes, because only Manual uses them.
                case 1:
                    this.printformCenteredrdb.Checked = true;
                    textBox1.Enabled = false;
                    textBox2.Enabled = false;
                    textBox1.BackColor = System.Drawing.SystemColors.Control;
                    textBox2.BackColor = System.Drawing.SystemColors.Control;
                    break;
                case 2:
                    this.printformTopLrdb.Checked = true;
                    textBox1.Enabled = false;
                    textBox2.Enabled = false;
                    textBox1.BackColor = System.Drawing.SystemColors.Control;
                    textBox2.BackColor = System.Drawing.SystemColors.Control;
                    break;
                case 3:
                    this.printformTopRrdb.Checked = true;
                    textBox1.Enabled = false;
                    textBox2.Enabled = false;
                    textBox1.BackColor = System.Drawing.SystemColors.Control;
                    textBox2.BackColor = System.Drawing.SystemColors.Control;
                    break;
                case 4:
                    this.printformBotLrdb.Checked = true;
                    textBox1.Enabled = false;
                    textBox2.Enabled = false;
                    textBox1.BackColor = System.Drawing.SystemColors.Control;
                    textBox2.BackColor = System.Drawing.SystemColors.Control;
                    break;
                case 5:
                    this.printformBotRrdb.Checked = true;
                    textBox1.Enabled = false;
                    textBox2.Enabled = false;
                    textBox1.BackColor = System.Drawing.SystemColors.Control;
                    textBox2.BackColor = System.Drawing.SystemColors.Control;
                    break;
            }
        }

        /// <summary>
        /// Shared by both text boxes. For example, '7' and '.' pass, while 'a' or '-' are dropped.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;

            int r = 0;
            // Only single digits, '.', and control keys such as Backspace get through. Pasting, a
            // minus sign, or several dots are not blocked, so the parse on OK still has to catch
            // bad text.
            if (!int.TryParse(c.ToString(), out r) && (e.KeyChar != '.') && !char.IsControl(e.KeyChar))
            {
                // Marking the key as handled stops the character from reaching the text box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// When Automatic is checked, the size spinners are disabled, but OK still saves their
        /// current values.
        /// </summary>
        private void printformAutochkbx_CheckedChanged(object sender, EventArgs e)
        {
            // The spinners follow the checkbox, so the user cannot edit the size while Automatic
            // is on.
            if (printformAutochkbx.Checked == false)
            {
                numericUpDown1.Enabled = true;
                numericUpDown2.Enabled = true;
            }
            else
            {
                numericUpDown1.Enabled = false;
                numericUpDown2.Enabled = false;
            }

        }

    }
}

namespace GPlot
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;

    public class GraphDetailsForm : Form
    {
        private GraphData graphData;
        private ItemsUIControl[] itemsUIControls;
        private NumericUpDown numericUpDownX;
        private Label graphdetSignDiglbl;
        private NumericUpDown numericUpDownY5;
        private NumericUpDown numericUpDownY4;
        private NumericUpDown numericUpDownY3;
        private NumericUpDown numericUpDownY2;
        private NumericUpDown numericUpDownY1;
        private Button graphdetBtnOK;
        private Button graphdetBtnCancel;
        private Label graphdetAxislbl;
        private Label graphdetScalMetlbl;
        private CheckBox chkScaleAutoX;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label lblAxisX;
        private TextBox tbScaleMinX;
        private TextBox tbScaleMaxX;
        private CheckBox chkScaleAutoY1;
        private Label lblAxisY1;
        private TextBox tbScaleMinY1;
        private TextBox tbScaleMaxY1;
        private CheckBox chkScaleAutoY2;
        private Label lblAxisY2;
        private TextBox tbScaleMinY2;
        private TextBox tbScaleMaxY2;
        private CheckBox chkScaleAutoY3;
        private Label lblAxisY3;
        private TextBox tbScaleMinY3;
        private TextBox tbScaleMaxY3;
        private CheckBox chkScaleAutoY4;
        private Label lblAxisY4;
        private TextBox tbScaleMinY4;
        private TextBox tbScaleMaxY4;
        private CheckBox chkScaleAutoY5;
        private Label lblAxisY5;
        private TextBox tbScaleMinY5;
        private TextBox tbScaleMaxY5;
        private Label graphdetIntervalslbl;
        private Label graphdetXAxislbl;
        private Label graphdetYAxislbl;
        private NumericUpDown udIntervalsX;
        private NumericUpDown udIntervalsY;
        private Panel panel1;
        private Label label15;
        private TextBox tbDescX;
        private TextBox tbDescY1;
        private TextBox tbDescY2;
        private TextBox tbDescY3;
        private TextBox tbDescY4;
        private TextBox tbDescY5;
        private Label graphdetTitlelbl;
        private TextBox tbTitle;
        private ErrorProvider errorProvider1;
        private IContainer components;

        public GraphDetailsForm(GraphData graphData)
        {
            try
            {
                InitializeComponent();
                AddComponentsToLanguageManager();

                this.GraphData = graphData;

                this.itemsUIControls = new ItemsUIControl[6];

                itemsUIControls[0] = new ItemsUIControl(lblAxisX, chkScaleAutoX, tbScaleMinX, tbScaleMaxX, tbDescX, numericUpDownX);
                itemsUIControls[1] = new ItemsUIControl(lblAxisY1, chkScaleAutoY1, tbScaleMinY1, tbScaleMaxY1, tbDescY1, numericUpDownY1);
                itemsUIControls[2] = new ItemsUIControl(lblAxisY2, chkScaleAutoY2, tbScaleMinY2, tbScaleMaxY2, tbDescY2, numericUpDownY2);
                itemsUIControls[3] = new ItemsUIControl(lblAxisY3, chkScaleAutoY3, tbScaleMinY3, tbScaleMaxY3, tbDescY3, numericUpDownY3);
                itemsUIControls[4] = new ItemsUIControl(lblAxisY4, chkScaleAutoY4, tbScaleMinY4, tbScaleMaxY4, tbDescY4, numericUpDownY4);
                itemsUIControls[5] = new ItemsUIControl(lblAxisY5, chkScaleAutoY5, tbScaleMinY5, tbScaleMaxY5, tbDescY5, numericUpDownY5);

                for (int i = 0; i < 6; i++)
                {
                    this.itemsUIControls[i].numUD.Value = this.GraphData.NumberTypeLine[i];
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        #region Dispose
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing) try { OnDispose(); } finally { base.Dispose(true); }
            else base.Dispose(false);
        }

        private void OnDispose()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        #endregion

        protected GraphData GraphData
        {
            get { return this.graphData; }
            set { this.graphData = value; }
        }

        private void GraphDetailsForm_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < itemsUIControls.Length; i++)
            {
                GraphItemDetails item = this.GraphData.Details.GetNthGraphItemDetails(i);

                itemsUIControls[i].labelAxisName.Enabled = item.Selected;
                itemsUIControls[i].chkScaleAuto.CheckState = (item.AutoScaling) ? CheckState.Checked : CheckState.Unchecked;
                itemsUIControls[i].chkScaleAuto.Enabled = item.Selected;


                //Se il grafico non e' a linee, si deve disabilitare l'opzione scala automatica asse x


                itemsUIControls[i].chkScaleAuto.Enabled = (item.Selected && (this.graphData.Details.GraphType == GraphDetails.GraphTypeType.Line || i > 0));
                itemsUIControls[i].tbItemDesc.Text = item.LabelName;
                itemsUIControls[i].tbItemDesc.Enabled = item.Selected;
                itemsUIControls[i].tbScaleMin.Text = (item.IsNullScaleMin) ? string.Empty : item.ScaleMin.ToString();
                itemsUIControls[i].tbScaleMin.Enabled = (item.Selected && !item.AutoScaling);
                itemsUIControls[i].tbScaleMax.Text = (item.IsNullScaleMax) ? string.Empty : item.ScaleMax.ToString();
                itemsUIControls[i].tbScaleMax.Enabled = (item.Selected && !item.AutoScaling);
                itemsUIControls[i].numUD.Enabled = item.Selected;

                if (this.graphData.Details.GraphType == GraphDetails.GraphTypeType.Line)
                {
                    this.graphdetSignDiglbl.Visible = true;
                    this.itemsUIControls[i].numUD.Visible = true;

                }
                else
                {
                    this.graphdetSignDiglbl.Visible = false;
                    this.itemsUIControls[i].numUD.Visible = false;
                }
            }

            this.tbTitle.Text = this.GraphData.Details.Title;
            this.udIntervalsX.Value = (decimal)this.GraphData.Details.TicksX;
            this.udIntervalsY.Value = (decimal)this.GraphData.Details.TicksY;

            if (this.graphData.Details.GraphType == GraphDetails.GraphTypeType.Histogram)
            {
                this.udIntervalsX.Enabled = false;
            }

        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            GraphItemDetails item = null;
            int index;
            string scaleText = "";
            double scale;

            // A scale box holding no number keeps the dialog open before any item is changed.
            foreach (ItemsUIControl controls in itemsUIControls)
            {
                if ((controls.tbScaleMin.Text.Trim().Length > 0 && !double.TryParse(controls.tbScaleMin.Text, out scale))
                    || (controls.tbScaleMax.Text.Trim().Length > 0 && !double.TryParse(controls.tbScaleMax.Text, out scale)))
                {
                    AppGlobals.ShowErrorMessage(this, "Please put only numbers");
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            for (int i = 0; i < itemsUIControls.Length; i++)
            {
                index = this.GraphData.Details.GetNthSelectedIndex(i);

                if (index >= 0)
                {
                    item = this.GraphData.Details.Items[index];
                }
                else
                {
                    break;
                }

                item.Selected = itemsUIControls[i].labelAxisName.Enabled;
                item.AutoScaling = (itemsUIControls[i].chkScaleAuto.CheckState == CheckState.Checked);
                item.LabelName = itemsUIControls[i].tbItemDesc.Text;

                scaleText = itemsUIControls[i].tbScaleMin.Text.Trim();
                double min = (scaleText.Length > 0) ? double.Parse(itemsUIControls[i].tbScaleMin.Text) : 0;
                item.ScaleMin = min;
                scaleText = itemsUIControls[i].tbScaleMax.Text.Trim();
                double max = (scaleText.Length > 0) ? double.Parse(itemsUIControls[i].tbScaleMax.Text) : 0;
                item.ScaleMax = max;

                this.GraphData.NumberTypeLine[i] = decimal.ToInt32(itemsUIControls[i].numUD.Value);
            }

            this.GraphData.Details.Title = this.tbTitle.Text;
            this.GraphData.Details.TicksX = (int)this.udIntervalsX.Value;
            this.GraphData.Details.TicksY = (int)this.udIntervalsY.Value;
        }

        private void chkScaleAuto_CheckedChanged(object sender, EventArgs e)
        {
            OnRefreshAutoScalingStates();
        }

        private void OnRefreshAutoScalingStates()
        {
            for (int i = 0; i < itemsUIControls.Length; i++)
            {
                if (itemsUIControls[i].chkScaleAuto.Enabled)
                {
                    bool isChecked = (itemsUIControls[i].chkScaleAuto.CheckState == CheckState.Checked);
                    itemsUIControls[i].tbScaleMin.Enabled = !isChecked;
                    itemsUIControls[i].tbScaleMax.Enabled = !isChecked;
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.graphdetBtnOK = new System.Windows.Forms.Button();
            this.graphdetBtnCancel = new System.Windows.Forms.Button();
            this.graphdetAxislbl = new System.Windows.Forms.Label();
            this.graphdetScalMetlbl = new System.Windows.Forms.Label();
            this.chkScaleAutoX = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblAxisX = new System.Windows.Forms.Label();
            this.tbScaleMinX = new System.Windows.Forms.TextBox();
            this.tbScaleMaxX = new System.Windows.Forms.TextBox();
            this.chkScaleAutoY1 = new System.Windows.Forms.CheckBox();
            this.lblAxisY1 = new System.Windows.Forms.Label();
            this.tbScaleMinY1 = new System.Windows.Forms.TextBox();
            this.tbScaleMaxY1 = new System.Windows.Forms.TextBox();
            this.chkScaleAutoY2 = new System.Windows.Forms.CheckBox();
            this.lblAxisY2 = new System.Windows.Forms.Label();
            this.tbScaleMinY2 = new System.Windows.Forms.TextBox();
            this.tbScaleMaxY2 = new System.Windows.Forms.TextBox();
            this.chkScaleAutoY3 = new System.Windows.Forms.CheckBox();
            this.lblAxisY3 = new System.Windows.Forms.Label();
            this.tbScaleMinY3 = new System.Windows.Forms.TextBox();
            this.tbScaleMaxY3 = new System.Windows.Forms.TextBox();
            this.chkScaleAutoY4 = new System.Windows.Forms.CheckBox();
            this.lblAxisY4 = new System.Windows.Forms.Label();
            this.tbScaleMinY4 = new System.Windows.Forms.TextBox();
            this.tbScaleMaxY4 = new System.Windows.Forms.TextBox();
            this.chkScaleAutoY5 = new System.Windows.Forms.CheckBox();
            this.lblAxisY5 = new System.Windows.Forms.Label();
            this.tbScaleMinY5 = new System.Windows.Forms.TextBox();
            this.tbScaleMaxY5 = new System.Windows.Forms.TextBox();
            this.graphdetIntervalslbl = new System.Windows.Forms.Label();
            this.graphdetXAxislbl = new System.Windows.Forms.Label();
            this.graphdetYAxislbl = new System.Windows.Forms.Label();
            this.udIntervalsX = new System.Windows.Forms.NumericUpDown();
            this.udIntervalsY = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.tbDescX = new System.Windows.Forms.TextBox();
            this.tbDescY1 = new System.Windows.Forms.TextBox();
            this.tbDescY2 = new System.Windows.Forms.TextBox();
            this.tbDescY3 = new System.Windows.Forms.TextBox();
            this.tbDescY4 = new System.Windows.Forms.TextBox();
            this.tbDescY5 = new System.Windows.Forms.TextBox();
            this.graphdetTitlelbl = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
            this.graphdetSignDiglbl = new System.Windows.Forms.Label();
            this.numericUpDownY1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownY2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownY3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownY4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownY5 = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.udIntervalsX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udIntervalsY)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY5)).BeginInit();
            this.SuspendLayout();
            // 
            // graphdetBtnOK
            // 
            this.graphdetBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.graphdetBtnOK.Location = new System.Drawing.Point(394, 255);
            this.graphdetBtnOK.Name = "graphdetBtnOK";
            this.graphdetBtnOK.Size = new System.Drawing.Size(75, 23);
            this.graphdetBtnOK.TabIndex = 100;
            this.graphdetBtnOK.Text = "OK";
            this.graphdetBtnOK.UseVisualStyleBackColor = true;
            this.graphdetBtnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // graphdetBtnCancel
            // 
            this.graphdetBtnCancel.CausesValidation = false;
            this.graphdetBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.graphdetBtnCancel.Location = new System.Drawing.Point(476, 255);
            this.graphdetBtnCancel.Name = "graphdetBtnCancel";
            this.graphdetBtnCancel.Size = new System.Drawing.Size(75, 23);
            this.graphdetBtnCancel.TabIndex = 101;
            this.graphdetBtnCancel.Text = "Cancel";
            this.graphdetBtnCancel.UseVisualStyleBackColor = true;
            // 
            // graphdetAxislbl
            // 
            this.graphdetAxislbl.AutoSize = true;
            this.graphdetAxislbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphdetAxislbl.Location = new System.Drawing.Point(13, 48);
            this.graphdetAxislbl.Name = "graphdetAxislbl";
            this.graphdetAxislbl.Size = new System.Drawing.Size(30, 13);
            this.graphdetAxislbl.TabIndex = 2;
            this.graphdetAxislbl.Text = "Axis";
            this.graphdetAxislbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // graphdetScalMetlbl
            // 
            this.graphdetScalMetlbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphdetScalMetlbl.Location = new System.Drawing.Point(60, 48);
            this.graphdetScalMetlbl.Name = "graphdetScalMetlbl";
            this.graphdetScalMetlbl.Size = new System.Drawing.Size(100, 13);
            this.graphdetScalMetlbl.TabIndex = 3;
            this.graphdetScalMetlbl.Text = "Scaling method";
            this.graphdetScalMetlbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chkScaleAutoX
            // 
            this.chkScaleAutoX.AutoSize = true;
            this.chkScaleAutoX.Checked = true;
            this.chkScaleAutoX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScaleAutoX.Location = new System.Drawing.Point(102, 83);
            this.chkScaleAutoX.Name = "chkScaleAutoX";
            this.chkScaleAutoX.Size = new System.Drawing.Size(15, 14);
            this.chkScaleAutoX.TabIndex = 20;
            this.chkScaleAutoX.UseVisualStyleBackColor = true;
            this.chkScaleAutoX.CheckedChanged += new System.EventHandler(this.chkScaleAuto_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(169, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Minimum";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(236, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Maximum";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(60, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Auto";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAxisX
            // 
            this.lblAxisX.AutoSize = true;
            this.lblAxisX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxisX.Location = new System.Drawing.Point(16, 83);
            this.lblAxisX.Name = "lblAxisX";
            this.lblAxisX.Size = new System.Drawing.Size(15, 13);
            this.lblAxisX.TabIndex = 8;
            this.lblAxisX.Text = "X";
            // 
            // tbScaleMinX
            // 
            this.tbScaleMinX.Location = new System.Drawing.Point(172, 80);
            this.tbScaleMinX.Name = "tbScaleMinX";
            this.tbScaleMinX.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMinX.TabIndex = 22;
            // 
            // tbScaleMaxX
            // 
            this.tbScaleMaxX.Location = new System.Drawing.Point(238, 80);
            this.tbScaleMaxX.Name = "tbScaleMaxX";
            this.tbScaleMaxX.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMaxX.TabIndex = 24;
            // 
            // chkScaleAutoY1
            // 
            this.chkScaleAutoY1.AutoSize = true;
            this.chkScaleAutoY1.Checked = true;
            this.chkScaleAutoY1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScaleAutoY1.Location = new System.Drawing.Point(102, 108);
            this.chkScaleAutoY1.Name = "chkScaleAutoY1";
            this.chkScaleAutoY1.Size = new System.Drawing.Size(15, 14);
            this.chkScaleAutoY1.TabIndex = 30;
            this.chkScaleAutoY1.UseVisualStyleBackColor = true;
            this.chkScaleAutoY1.CheckedChanged += new System.EventHandler(this.chkScaleAuto_CheckedChanged);
            // 
            // lblAxisY1
            // 
            this.lblAxisY1.AutoSize = true;
            this.lblAxisY1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxisY1.Location = new System.Drawing.Point(16, 108);
            this.lblAxisY1.Name = "lblAxisY1";
            this.lblAxisY1.Size = new System.Drawing.Size(22, 13);
            this.lblAxisY1.TabIndex = 8;
            this.lblAxisY1.Text = "Y1";
            // 
            // tbScaleMinY1
            // 
            this.tbScaleMinY1.Location = new System.Drawing.Point(172, 105);
            this.tbScaleMinY1.Name = "tbScaleMinY1";
            this.tbScaleMinY1.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMinY1.TabIndex = 32;
            // 
            // tbScaleMaxY1
            // 
            this.tbScaleMaxY1.Location = new System.Drawing.Point(238, 105);
            this.tbScaleMaxY1.Name = "tbScaleMaxY1";
            this.tbScaleMaxY1.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMaxY1.TabIndex = 34;
            // 
            // chkScaleAutoY2
            // 
            this.chkScaleAutoY2.AutoSize = true;
            this.chkScaleAutoY2.Checked = true;
            this.chkScaleAutoY2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScaleAutoY2.Location = new System.Drawing.Point(102, 133);
            this.chkScaleAutoY2.Name = "chkScaleAutoY2";
            this.chkScaleAutoY2.Size = new System.Drawing.Size(15, 14);
            this.chkScaleAutoY2.TabIndex = 40;
            this.chkScaleAutoY2.UseVisualStyleBackColor = true;
            this.chkScaleAutoY2.CheckedChanged += new System.EventHandler(this.chkScaleAuto_CheckedChanged);
            // 
            // lblAxisY2
            // 
            this.lblAxisY2.AutoSize = true;
            this.lblAxisY2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxisY2.Location = new System.Drawing.Point(16, 133);
            this.lblAxisY2.Name = "lblAxisY2";
            this.lblAxisY2.Size = new System.Drawing.Size(22, 13);
            this.lblAxisY2.TabIndex = 8;
            this.lblAxisY2.Text = "Y2";
            // 
            // tbScaleMinY2
            // 
            this.tbScaleMinY2.Location = new System.Drawing.Point(172, 130);
            this.tbScaleMinY2.Name = "tbScaleMinY2";
            this.tbScaleMinY2.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMinY2.TabIndex = 42;
            // 
            // tbScaleMaxY2
            // 
            this.tbScaleMaxY2.Location = new System.Drawing.Point(238, 130);
            this.tbScaleMaxY2.Name = "tbScaleMaxY2";
            this.tbScaleMaxY2.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMaxY2.TabIndex = 44;
            // 
            // chkScaleAutoY3
            // 
            this.chkScaleAutoY3.AutoSize = true;
            this.chkScaleAutoY3.Checked = true;
            this.chkScaleAutoY3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScaleAutoY3.Location = new System.Drawing.Point(102, 158);
            this.chkScaleAutoY3.Name = "chkScaleAutoY3";
            this.chkScaleAutoY3.Size = new System.Drawing.Size(15, 14);
            this.chkScaleAutoY3.TabIndex = 50;
            this.chkScaleAutoY3.UseVisualStyleBackColor = true;
            this.chkScaleAutoY3.CheckedChanged += new System.EventHandler(this.chkScaleAuto_CheckedChanged);
            // 
            // lblAxisY3
            // 
            this.lblAxisY3.AutoSize = true;
            this.lblAxisY3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxisY3.Location = new System.Drawing.Point(16, 158);
            this.lblAxisY3.Name = "lblAxisY3";
            this.lblAxisY3.Size = new System.Drawing.Size(22, 13);
            this.lblAxisY3.TabIndex = 8;
            this.lblAxisY3.Text = "Y3";
            // 
            // tbScaleMinY3
            // 
            this.tbScaleMinY3.Location = new System.Drawing.Point(172, 155);
            this.tbScaleMinY3.Name = "tbScaleMinY3";
            this.tbScaleMinY3.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMinY3.TabIndex = 52;
            // 
            // tbScaleMaxY3
            // 
            this.tbScaleMaxY3.Location = new System.Drawing.Point(238, 155);
            this.tbScaleMaxY3.Name = "tbScaleMaxY3";
            this.tbScaleMaxY3.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMaxY3.TabIndex = 54;
            // 
            // chkScaleAutoY4
            // 
            this.chkScaleAutoY4.AutoSize = true;
            this.chkScaleAutoY4.Checked = true;
            this.chkScaleAutoY4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScaleAutoY4.Location = new System.Drawing.Point(102, 183);
            this.chkScaleAutoY4.Name = "chkScaleAutoY4";
            this.chkScaleAutoY4.Size = new System.Drawing.Size(15, 14);
            this.chkScaleAutoY4.TabIndex = 60;
            this.chkScaleAutoY4.UseVisualStyleBackColor = true;
            this.chkScaleAutoY4.CheckedChanged += new System.EventHandler(this.chkScaleAuto_CheckedChanged);
            // 
            // lblAxisY4
            // 
            this.lblAxisY4.AutoSize = true;
            this.lblAxisY4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxisY4.Location = new System.Drawing.Point(16, 183);
            this.lblAxisY4.Name = "lblAxisY4";
            this.lblAxisY4.Size = new System.Drawing.Size(22, 13);
            this.lblAxisY4.TabIndex = 8;
            this.lblAxisY4.Text = "Y4";
            // 
            // tbScaleMinY4
            // 
            this.tbScaleMinY4.Location = new System.Drawing.Point(172, 180);
            this.tbScaleMinY4.Name = "tbScaleMinY4";
            this.tbScaleMinY4.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMinY4.TabIndex = 62;
            // 
            // tbScaleMaxY4
            // 
            this.tbScaleMaxY4.Location = new System.Drawing.Point(238, 180);
            this.tbScaleMaxY4.Name = "tbScaleMaxY4";
            this.tbScaleMaxY4.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMaxY4.TabIndex = 64;
            // 
            // chkScaleAutoY5
            // 
            this.chkScaleAutoY5.AutoSize = true;
            this.chkScaleAutoY5.Checked = true;
            this.chkScaleAutoY5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScaleAutoY5.Location = new System.Drawing.Point(102, 208);
            this.chkScaleAutoY5.Name = "chkScaleAutoY5";
            this.chkScaleAutoY5.Size = new System.Drawing.Size(15, 14);
            this.chkScaleAutoY5.TabIndex = 70;
            this.chkScaleAutoY5.UseVisualStyleBackColor = true;
            this.chkScaleAutoY5.CheckedChanged += new System.EventHandler(this.chkScaleAuto_CheckedChanged);
            // 
            // lblAxisY5
            // 
            this.lblAxisY5.AutoSize = true;
            this.lblAxisY5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxisY5.Location = new System.Drawing.Point(16, 208);
            this.lblAxisY5.Name = "lblAxisY5";
            this.lblAxisY5.Size = new System.Drawing.Size(22, 13);
            this.lblAxisY5.TabIndex = 8;
            this.lblAxisY5.Text = "Y5";
            // 
            // tbScaleMinY5
            // 
            this.tbScaleMinY5.Location = new System.Drawing.Point(172, 205);
            this.tbScaleMinY5.Name = "tbScaleMinY5";
            this.tbScaleMinY5.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMinY5.TabIndex = 72;
            // 
            // tbScaleMaxY5
            // 
            this.tbScaleMaxY5.Location = new System.Drawing.Point(238, 205);
            this.tbScaleMaxY5.Name = "tbScaleMaxY5";
            this.tbScaleMaxY5.Size = new System.Drawing.Size(45, 20);
            this.tbScaleMaxY5.TabIndex = 74;
            // 
            // graphdetIntervalslbl
            // 
            this.graphdetIntervalslbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphdetIntervalslbl.Location = new System.Drawing.Point(80, 9);
            this.graphdetIntervalslbl.Name = "graphdetIntervalslbl";
            this.graphdetIntervalslbl.Size = new System.Drawing.Size(99, 13);
            this.graphdetIntervalslbl.TabIndex = 2;
            this.graphdetIntervalslbl.Text = "Intervals";
            this.graphdetIntervalslbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // graphdetXAxislbl
            // 
            this.graphdetXAxislbl.AutoSize = true;
            this.graphdetXAxislbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphdetXAxislbl.Location = new System.Drawing.Point(18, 37);
            this.graphdetXAxislbl.Name = "graphdetXAxislbl";
            this.graphdetXAxislbl.Size = new System.Drawing.Size(45, 13);
            this.graphdetXAxislbl.TabIndex = 8;
            this.graphdetXAxislbl.Text = "X axis:";
            this.graphdetXAxislbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // graphdetYAxislbl
            // 
            this.graphdetYAxislbl.AutoSize = true;
            this.graphdetYAxislbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphdetYAxislbl.Location = new System.Drawing.Point(134, 37);
            this.graphdetYAxislbl.Name = "graphdetYAxislbl";
            this.graphdetYAxislbl.Size = new System.Drawing.Size(45, 13);
            this.graphdetYAxislbl.TabIndex = 8;
            this.graphdetYAxislbl.Text = "Y axis:";
            this.graphdetYAxislbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udIntervalsX
            // 
            this.udIntervalsX.Location = new System.Drawing.Point(68, 35);
            this.udIntervalsX.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.udIntervalsX.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.udIntervalsX.Name = "udIntervalsX";
            this.udIntervalsX.Size = new System.Drawing.Size(49, 20);
            this.udIntervalsX.TabIndex = 80;
            this.udIntervalsX.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // udIntervalsY
            // 
            this.udIntervalsY.Location = new System.Drawing.Point(184, 35);
            this.udIntervalsY.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.udIntervalsY.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.udIntervalsY.Name = "udIntervalsY";
            this.udIntervalsY.Size = new System.Drawing.Size(49, 20);
            this.udIntervalsY.TabIndex = 85;
            this.udIntervalsY.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Controls.Add(this.graphdetIntervalslbl);
            this.panel1.Controls.Add(this.udIntervalsY);
            this.panel1.Controls.Add(this.graphdetXAxislbl);
            this.panel1.Controls.Add(this.udIntervalsX);
            this.panel1.Controls.Add(this.graphdetYAxislbl);
            this.panel1.Location = new System.Drawing.Point(19, 231);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(252, 67);
            this.panel1.TabIndex = 11;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(293, 61);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "Description";
            // 
            // tbDescX
            // 
            this.tbDescX.Location = new System.Drawing.Point(296, 80);
            this.tbDescX.Name = "tbDescX";
            this.tbDescX.Size = new System.Drawing.Size(119, 20);
            this.tbDescX.TabIndex = 26;
            // 
            // tbDescY1
            // 
            this.tbDescY1.Location = new System.Drawing.Point(296, 105);
            this.tbDescY1.Name = "tbDescY1";
            this.tbDescY1.Size = new System.Drawing.Size(119, 20);
            this.tbDescY1.TabIndex = 36;
            // 
            // tbDescY2
            // 
            this.tbDescY2.Location = new System.Drawing.Point(296, 130);
            this.tbDescY2.Name = "tbDescY2";
            this.tbDescY2.Size = new System.Drawing.Size(119, 20);
            this.tbDescY2.TabIndex = 46;
            // 
            // tbDescY3
            // 
            this.tbDescY3.Location = new System.Drawing.Point(296, 155);
            this.tbDescY3.Name = "tbDescY3";
            this.tbDescY3.Size = new System.Drawing.Size(119, 20);
            this.tbDescY3.TabIndex = 56;
            // 
            // tbDescY4
            // 
            this.tbDescY4.Location = new System.Drawing.Point(296, 180);
            this.tbDescY4.Name = "tbDescY4";
            this.tbDescY4.Size = new System.Drawing.Size(119, 20);
            this.tbDescY4.TabIndex = 66;
            // 
            // tbDescY5
            // 
            this.tbDescY5.Location = new System.Drawing.Point(296, 205);
            this.tbDescY5.Name = "tbDescY5";
            this.tbDescY5.Size = new System.Drawing.Size(119, 20);
            this.tbDescY5.TabIndex = 76;
            // 
            // graphdetTitlelbl
            // 
            this.graphdetTitlelbl.AutoSize = true;
            this.graphdetTitlelbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphdetTitlelbl.Location = new System.Drawing.Point(13, 21);
            this.graphdetTitlelbl.Name = "graphdetTitlelbl";
            this.graphdetTitlelbl.Size = new System.Drawing.Size(36, 13);
            this.graphdetTitlelbl.TabIndex = 12;
            this.graphdetTitlelbl.Text = "Title:";
            this.graphdetTitlelbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbTitle
            // 
            this.tbTitle.Location = new System.Drawing.Point(60, 18);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(355, 20);
            this.tbTitle.TabIndex = 10;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // numericUpDownX
            // 
            this.numericUpDownX.Location = new System.Drawing.Point(460, 80);
            this.numericUpDownX.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownX.Name = "numericUpDownX";
            this.numericUpDownX.Size = new System.Drawing.Size(35, 20);
            this.numericUpDownX.TabIndex = 102;
            this.numericUpDownX.Visible = false;
            // 
            // graphdetSignDiglbl
            // 
            this.graphdetSignDiglbl.AutoSize = true;
            this.graphdetSignDiglbl.Location = new System.Drawing.Point(435, 61);
            this.graphdetSignDiglbl.Name = "graphdetSignDiglbl";
            this.graphdetSignDiglbl.Size = new System.Drawing.Size(83, 13);
            this.graphdetSignDiglbl.TabIndex = 103;
            this.graphdetSignDiglbl.Text = "Significant digits";
            this.graphdetSignDiglbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.graphdetSignDiglbl.Visible = false;
            // 
            // numericUpDownY1
            // 
            this.numericUpDownY1.Location = new System.Drawing.Point(460, 105);
            this.numericUpDownY1.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownY1.Name = "numericUpDownY1";
            this.numericUpDownY1.Size = new System.Drawing.Size(35, 20);
            this.numericUpDownY1.TabIndex = 104;
            this.numericUpDownY1.Visible = false;
            // 
            // numericUpDownY2
            // 
            this.numericUpDownY2.Location = new System.Drawing.Point(460, 130);
            this.numericUpDownY2.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownY2.Name = "numericUpDownY2";
            this.numericUpDownY2.Size = new System.Drawing.Size(35, 20);
            this.numericUpDownY2.TabIndex = 105;
            this.numericUpDownY2.Visible = false;
            // 
            // numericUpDownY3
            // 
            this.numericUpDownY3.Location = new System.Drawing.Point(460, 155);
            this.numericUpDownY3.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownY3.Name = "numericUpDownY3";
            this.numericUpDownY3.Size = new System.Drawing.Size(35, 20);
            this.numericUpDownY3.TabIndex = 106;
            this.numericUpDownY3.Visible = false;
            // 
            // numericUpDownY4
            // 
            this.numericUpDownY4.Location = new System.Drawing.Point(460, 180);
            this.numericUpDownY4.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownY4.Name = "numericUpDownY4";
            this.numericUpDownY4.Size = new System.Drawing.Size(35, 20);
            this.numericUpDownY4.TabIndex = 107;
            this.numericUpDownY4.Visible = false;
            // 
            // numericUpDownY5
            // 
            this.numericUpDownY5.Location = new System.Drawing.Point(460, 205);
            this.numericUpDownY5.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownY5.Name = "numericUpDownY5";
            this.numericUpDownY5.Size = new System.Drawing.Size(35, 20);
            this.numericUpDownY5.TabIndex = 108;
            this.numericUpDownY5.Visible = false;
            // 
            // GraphDetailsForm
            // 
            this.AcceptButton = this.graphdetBtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.graphdetBtnCancel;
            this.ClientSize = new System.Drawing.Size(569, 307);
            this.Controls.Add(this.numericUpDownY5);
            this.Controls.Add(this.numericUpDownY4);
            this.Controls.Add(this.numericUpDownY3);
            this.Controls.Add(this.numericUpDownY2);
            this.Controls.Add(this.numericUpDownY1);
            this.Controls.Add(this.graphdetSignDiglbl);
            this.Controls.Add(this.numericUpDownX);
            this.Controls.Add(this.graphdetTitlelbl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbScaleMaxY5);
            this.Controls.Add(this.tbScaleMaxY4);
            this.Controls.Add(this.tbScaleMaxY3);
            this.Controls.Add(this.tbScaleMaxY2);
            this.Controls.Add(this.tbScaleMaxY1);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.tbDescY5);
            this.Controls.Add(this.tbDescY4);
            this.Controls.Add(this.tbDescY3);
            this.Controls.Add(this.tbDescY2);
            this.Controls.Add(this.tbDescY1);
            this.Controls.Add(this.tbDescX);
            this.Controls.Add(this.tbScaleMaxX);
            this.Controls.Add(this.tbScaleMinY5);
            this.Controls.Add(this.tbScaleMinY4);
            this.Controls.Add(this.tbScaleMinY3);
            this.Controls.Add(this.tbScaleMinY2);
            this.Controls.Add(this.tbScaleMinY1);
            this.Controls.Add(this.tbScaleMinX);
            this.Controls.Add(this.lblAxisY5);
            this.Controls.Add(this.lblAxisY4);
            this.Controls.Add(this.lblAxisY3);
            this.Controls.Add(this.lblAxisY2);
            this.Controls.Add(this.chkScaleAutoY5);
            this.Controls.Add(this.lblAxisY1);
            this.Controls.Add(this.chkScaleAutoY4);
            this.Controls.Add(this.lblAxisX);
            this.Controls.Add(this.chkScaleAutoY3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.chkScaleAutoY2);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkScaleAutoY1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkScaleAutoX);
            this.Controls.Add(this.graphdetScalMetlbl);
            this.Controls.Add(this.graphdetAxislbl);
            this.Controls.Add(this.graphdetBtnCancel);
            this.Controls.Add(this.graphdetBtnOK);
            this.MaximumSize = new System.Drawing.Size(585, 345);
            this.MinimumSize = new System.Drawing.Size(585, 345);
            this.Name = "GraphDetailsForm";
            this.Text = "Graphic Parameters";
            this.Load += new System.EventHandler(this.GraphDetailsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.udIntervalsX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udIntervalsY)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void AddComponentsToLanguageManager()
        {
            Languages.AddComponent(this);
            
            // Label
            Languages.AddComponent(this.graphdetTitlelbl);
            Languages.AddComponent(this.graphdetAxislbl);
            Languages.AddComponent(this.graphdetScalMetlbl);
            Languages.AddComponent(this.graphdetSignDiglbl);            
            Languages.AddComponent(this.graphdetIntervalslbl);
            Languages.AddComponent(this.graphdetXAxislbl);
            Languages.AddComponent(this.graphdetYAxislbl);

            // Button
            Languages.AddComponent(this.graphdetBtnOK);
            Languages.AddComponent(this.graphdetBtnCancel);

            Languages.ApplyLng();
        }

        private class ItemsUIControl
        {
            public Label labelAxisName;
            public CheckBox chkScaleAuto;
            public TextBox tbScaleMin;
            public TextBox tbScaleMax;
            public TextBox tbItemDesc;
            public NumericUpDown numUD;


            public ItemsUIControl(Label _labelAxisName, CheckBox _chkScaleAuto, TextBox _tbScaleMin, TextBox _tbScaleMax, TextBox _tbItemDesc, NumericUpDown _numUD)
            {
                labelAxisName = _labelAxisName;
                chkScaleAuto = _chkScaleAuto;
                tbScaleMin = _tbScaleMin;
                tbScaleMax = _tbScaleMax;
                tbItemDesc = _tbItemDesc;
                numUD = _numUD;

            }
        }
    }
}

/*
 * Edits the bar-width factor, line step and lines flag in the Details of a shared GraphData,
 * showing each change live. Load copies Details into the controls. Each scroll or checkbox change
 * writes its value straight back to Details and refreshes graphForm so the plot redraws at once.
 * OK writes all three values again and closes the dialog. The constructor must be given graphData
 * and graphForm, because every handler uses them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GPlot
{
    /// <summary>
    /// Интервен диалог за показване и настройки на Chart-овете - v2.0
    /// </summary>
    public class BarGraphParametersForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets LineStep, and is enabled only while the Lines checkbox is checked.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBar2;
        private System.Windows.Forms.Label barparamLineStplbl;
        private System.Windows.Forms.CheckBox barparamLineschkbx;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label barparamBarwlbl;
        private System.Windows.Forms.Button barparamBtnOK;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Held by reference, so edits reach the graph immediately. Closing the dialog without OK
        /// does not undo them.
        /// </summary>
        private GraphData graphData;
        private System.Windows.Forms.Form graphForm;

        /// <summary>
        /// Дефолтен конструктор
        /// </summary>
        public BarGraphParametersForm(GraphData _graphData, System.Windows.Forms.Form _graphForm)
        {
            //
            // Required for Windows Form Designer support
            //
            bool resourcesLoaded = false;
            try
            {
                InitializeComponent();
                AddComponentsToLanguageManager();

                graphData = _graphData;
                graphForm = _graphForm;

                resourcesLoaded = true;
            }
            finally
            {
                // Stays false only if an exception was thrown before the assignments finished.
                // Disposing releases the controls already built, and the exception still
                // propagates.
                if (!resourcesLoaded)
                {
                    Dispose();
                }
            }
        }


        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.barparamBarwlbl = new System.Windows.Forms.Label();
            this.barparamBtnOK = new System.Windows.Forms.Button();
            this.trackBar2 = new System.Windows.Forms.TrackBar();
            this.barparamLineStplbl = new System.Windows.Forms.Label();
            this.barparamLineschkbx = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(12, 31);
            this.trackBar1.Maximum = 1000;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(175, 45);
            this.trackBar1.TabIndex = 0;
            this.trackBar1.TickFrequency = 100;
            this.trackBar1.Value = 700;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // barparamBarwlbl
            // 
            this.barparamBarwlbl.AutoSize = true;
            this.barparamBarwlbl.Location = new System.Drawing.Point(9, 15);
            this.barparamBarwlbl.Name = "barparamBarwlbl";
            this.barparamBarwlbl.Size = new System.Drawing.Size(54, 13);
            this.barparamBarwlbl.TabIndex = 1;
            this.barparamBarwlbl.Text = "Bar width:";
            // 
            // barparamBtnOK
            // 
            this.barparamBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.barparamBtnOK.Location = new System.Drawing.Point(60, 203);
            this.barparamBtnOK.Name = "barparamBtnOK";
            this.barparamBtnOK.Size = new System.Drawing.Size(79, 28);
            this.barparamBtnOK.TabIndex = 2;
            this.barparamBtnOK.Text = "Ok";
            this.barparamBtnOK.UseVisualStyleBackColor = true;
            this.barparamBtnOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // trackBar2
            // 
            this.trackBar2.Location = new System.Drawing.Point(12, 152);
            this.trackBar2.Minimum = 1;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Size = new System.Drawing.Size(175, 45);
            this.trackBar2.TabIndex = 3;
            this.trackBar2.Value = 4;
            this.trackBar2.Scroll += new System.EventHandler(this.trackBar2_Scroll);
            // 
            // barparamLineStplbl
            // 
            this.barparamLineStplbl.AutoSize = true;
            this.barparamLineStplbl.Location = new System.Drawing.Point(9, 136);
            this.barparamLineStplbl.Name = "barparamLineStplbl";
            this.barparamLineStplbl.Size = new System.Drawing.Size(53, 13);
            this.barparamLineStplbl.TabIndex = 4;
            this.barparamLineStplbl.Text = "Line step:";
            // 
            // barparamLineschkbx
            // 
            this.barparamLineschkbx.AutoSize = true;
            this.barparamLineschkbx.Location = new System.Drawing.Point(12, 103);
            this.barparamLineschkbx.Name = "barparamLineschkbx";
            this.barparamLineschkbx.Size = new System.Drawing.Size(51, 17);
            this.barparamLineschkbx.TabIndex = 5;
            this.barparamLineschkbx.Text = "Lines";
            this.barparamLineschkbx.UseVisualStyleBackColor = true;
            this.barparamLineschkbx.CheckedChanged += new System.EventHandler(this.barparamLineschkbx_CheckedChanged);
            // 
            // BarGraphParametersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(192, 252);
            this.Controls.Add(this.barparamLineschkbx);
            this.Controls.Add(this.barparamLineStplbl);
            this.Controls.Add(this.trackBar2);
            this.Controls.Add(this.barparamBtnOK);
            this.Controls.Add(this.barparamBarwlbl);
            this.Controls.Add(this.trackBar1);
            this.Name = "BarGraphParametersForm";
            this.Text = "Bar Parameters";
            this.Load += new System.EventHandler(this.BarGraphParametersForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region AddComponentsToLanguageManager
        private void AddComponentsToLanguageManager()
        {
            Languages.AddComponent(this);
            Languages.AddComponent(this.barparamBarwlbl);
            Languages.AddComponent(this.barparamLineStplbl);
            Languages.AddComponent(this.barparamLineschkbx);
            Languages.AddComponent(this.barparamBtnOK);
            // Runs after every registration, so that all the registered texts are replaced
            // together.
            Languages.ApplyLng();
        }
        #endregion AddComponentsToLanguageManager

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Maps the trackbar's range of 0..1000 onto a factor of 0..1. For example, 700 gives
            // 0.7.
            graphData.Details.Factor = (double)trackBar1.Value / 1000;
            graphData.Details.LineStep = trackBar2.Value;

            if (barparamLineschkbx.CheckState == CheckState.Checked)
            {
                graphData.Details.Lines = true;
                trackBar2.Enabled = true;
            }
            else
            {
                graphData.Details.Lines = false;
                trackBar2.Enabled = false;
            }
            // The button's DialogResult is OK, so ShowDialog reports OK after this close.
            this.Close();
        }

        private void BarGraphParametersForm_Load(object sender, EventArgs e)
        {
            // Factor must lie in 0..1, because a value outside 0..1000 makes the TrackBar setter
            // throw. The cast truncates, so 0.7009 becomes 700.
            trackBar1.Value = (int)(1000 * graphData.Details.Factor);
            // LineStep must lie between trackBar2's Minimum of 1 and its default Maximum of 10.
            trackBar2.Value = graphData.Details.LineStep;

            if( graphData.Details.Lines)
            {
                // The checkbox starts unchecked, so checking it here raises CheckedChanged, which
                // also refreshes graphForm.
                barparamLineschkbx.CheckState = CheckState.Checked;
                trackBar2.Enabled = true;
            }
            else
            {
                barparamLineschkbx.CheckState = CheckState.Unchecked;
                trackBar2.Enabled = false;
            }
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            graphData.Details.Factor = (double)trackBar1.Value / 1000;
            // Repaints the graph synchronously while the thumb is dragged, instead of waiting for
            // an idle paint.
            graphForm.Refresh();
        }

        private void trackBar2_Scroll(object sender, EventArgs e)
        {
            graphData.Details.LineStep = trackBar2.Value;
            graphForm.Refresh();
        }

        private void barparamLineschkbx_CheckedChanged(object sender, EventArgs e)
        {
            if (barparamLineschkbx.CheckState == CheckState.Checked)
            {
                graphData.Details.Lines = true;
                trackBar2.Enabled = true;
            }
            else
            {
                graphData.Details.Lines = false;
                trackBar2.Enabled = false;
            }
            graphForm.Refresh();
        }
    }
}

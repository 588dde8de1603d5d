/*
 * A dialog that stacks the given SliderSelector controls above a bottom panel that holds OK and
 * Cancel buttons; each button closes the form with its DialogResult. The public constructor runs
 * the private one first, which builds the layout and sets localized captions. It then docks each
 * slider to the top and lets FormsHelper size the form around them. Each constructor disposes the
 * half-built form before it rethrows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Helper
{
    public class MultipleSliderForm : Form
    {
        private Panel panel1;
        private Button button2;
        private Button button1;
        private Container components;

        public MultipleSliderForm(IEnumerable<SliderSelector> sliders) : this()
        {
            try
            {
                foreach (SliderSelector slider in sliders)
                {
                    slider.Dock = DockStyle.Top;
                    Controls.Add(slider);
                }
                // The minimum size is set from the children first, and then the form is fitted to
                // them.
                FormsHelper.ResizeVerticalControlMinFitsMinChildren(this);
                FormsHelper.ResizeVerticalControlFitChildren(this);
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Builds the form and localizes the button captions; the public constructor calls it first.
        /// </summary>
        MultipleSliderForm()
        {
            try
            {
                InitializeComponent();
                button1.Text = LanguageString.OKText.Value;
                button2.Text = LanguageString.CancelText.Value;
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so this field stays null and only
            // base.Dispose releases the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.button2 = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 205);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(311, 100);
            this.panel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Top;
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(60, 40);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Top;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(179, 40);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // MultipleSliderForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(311, 305);
            this.Controls.Add(this.panel1);
            this.Name = "MultipleSliderForm";
            this.Text = "MultipleSliderForm";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

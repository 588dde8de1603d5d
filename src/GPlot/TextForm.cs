/*
 * A resizable window showing the given text in a read-only, multiline, unwrapped text box that
 * fills it, with both scroll bars.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GPlot
{
	/// <summary>
	/// Window that shows a text read-only (the Help file). The caller sets the title and shows it.
	/// </summary>
	public class TextForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textformTxtbx;

		private System.ComponentModel.Container components = null;

		public TextForm(string text)
		{
			InitializeComponent();
			textformTxtbx.Text = text;
			// Puts the caret at the start with nothing selected, so the text does not appear
			// highlighted.
			textformTxtbx.Select(0, 0);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.textformTxtbx = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textformTxtbx
			// 
			this.textformTxtbx.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textformTxtbx.Multiline = true;
			this.textformTxtbx.Name = "textformTxtbx";
			this.textformTxtbx.ReadOnly = true;
			this.textformTxtbx.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textformTxtbx.WordWrap = false;
			this.textformTxtbx.TabIndex = 0;
			// 
			// TextForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 450);
			this.Controls.Add(this.textformTxtbx);
			this.Name = "TextForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

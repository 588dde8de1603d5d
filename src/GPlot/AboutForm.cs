/*
 * Builds a fixed-size About dialog whose OK button both accepts and cancels it. The labels must
 * exist before the version and translated texts are written into them. Only the form itself is
 * registered with Languages, so a language change can retitle the window but leaves its labels
 * alone.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GPlot
{
	/// <summary>
	/// About box: the product name, its version, the agency and the programmers' caption.
	/// The agency and programmers' labels are set by FormTranslations.Translate_AboutForm.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label aboutProductlbl;
		private System.Windows.Forms.Label aboutVersionlbl;
		private System.Windows.Forms.Label aboutAgencylbl;
		private System.Windows.Forms.Label aboutProgrammerslbl;
		private System.Windows.Forms.Button aboutBtnOK;

		private System.ComponentModel.Container components = null;

		public AboutForm()
		{
			InitializeComponent();
			aboutVersionlbl.Text = "Version " + Application.ProductVersion;
			FormTranslations.Translate_AboutForm(this);
			AddComponentsToLanguageManager();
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
			this.aboutProductlbl = new System.Windows.Forms.Label();
			this.aboutVersionlbl = new System.Windows.Forms.Label();
			this.aboutAgencylbl = new System.Windows.Forms.Label();
			this.aboutProgrammerslbl = new System.Windows.Forms.Label();
			this.aboutBtnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// aboutProductlbl
			// 
			this.aboutProductlbl.AutoSize = true;
			this.aboutProductlbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aboutProductlbl.Location = new System.Drawing.Point(20, 20);
			this.aboutProductlbl.Name = "aboutProductlbl";
			this.aboutProductlbl.Size = new System.Drawing.Size(100, 24);
			this.aboutProductlbl.TabIndex = 0;
			this.aboutProductlbl.Text = "LANTETIX";
			// 
			// aboutVersionlbl
			// 
			this.aboutVersionlbl.AutoSize = true;
			this.aboutVersionlbl.Location = new System.Drawing.Point(22, 55);
			this.aboutVersionlbl.Name = "aboutVersionlbl";
			this.aboutVersionlbl.Size = new System.Drawing.Size(45, 13);
			this.aboutVersionlbl.TabIndex = 1;
			this.aboutVersionlbl.Text = "Version";
			// 
			// aboutAgencylbl
			// 
			this.aboutAgencylbl.AutoSize = true;
			this.aboutAgencylbl.Location = new System.Drawing.Point(22, 80);
			this.aboutAgencylbl.Name = "aboutAgencylbl";
			this.aboutAgencylbl.Size = new System.Drawing.Size(150, 13);
			this.aboutAgencylbl.TabIndex = 2;
			// 
			// aboutProgrammerslbl
			// 
			this.aboutProgrammerslbl.AutoSize = true;
			this.aboutProgrammerslbl.Location = new System.Drawing.Point(22, 105);
			this.aboutProgrammerslbl.Name = "aboutProgrammerslbl";
			this.aboutProgrammerslbl.Size = new System.Drawing.Size(70, 13);
			this.aboutProgrammerslbl.TabIndex = 3;
			// 
			// aboutBtnOK
			// 
			this.aboutBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.aboutBtnOK.Location = new System.Drawing.Point(207, 135);
			this.aboutBtnOK.Name = "aboutBtnOK";
			this.aboutBtnOK.Size = new System.Drawing.Size(75, 23);
			this.aboutBtnOK.TabIndex = 4;
			this.aboutBtnOK.Text = "OK";
			this.aboutBtnOK.UseVisualStyleBackColor = true;
			// 
			// AboutForm
			// 
			this.AcceptButton = this.aboutBtnOK;
			this.CancelButton = this.aboutBtnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 170);
			this.Controls.Add(this.aboutBtnOK);
			this.Controls.Add(this.aboutProgrammerslbl);
			this.Controls.Add(this.aboutAgencylbl);
			this.Controls.Add(this.aboutVersionlbl);
			this.Controls.Add(this.aboutProductlbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About LANTETIX";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void AddComponentsToLanguageManager()
		{
			Languages.AddComponent(this);
			// The caption changes only when the French file holds the name AboutForm.
			Languages.ApplyLng();
		}
	}
}

/*
 * Shows a fixed-size dialog with a language drop-down. OK stores the chosen item's text in
 * selectedLng, sets OK to true and closes. Cancel closes with OK still false, so a caller reads OK
 * after the dialog ends to know whether selectedLng was set. The drop-down is filled by
 * Languages.LoadLanguages once InitializeComponent has created it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GPlot
{
	public class GlobalOptionsForm : System.Windows.Forms.Form
	{
		public string selectedLng;
		public bool  OK;

		private System.Windows.Forms.ComboBox optionsLanguageSelectioncmbbx;
		private System.Windows.Forms.Label optionsSelectLnglbl;
		private System.Windows.Forms.Button optionsBtnOK;
		private System.Windows.Forms.Button optionsBtnCancel;
		
		private System.ComponentModel.Container components = null;

		public GlobalOptionsForm()
		{
			OK = false;
			InitializeComponent();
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
			this.optionsLanguageSelectioncmbbx = new System.Windows.Forms.ComboBox();
			this.optionsSelectLnglbl = new System.Windows.Forms.Label();
			this.optionsBtnOK = new System.Windows.Forms.Button();
			this.optionsBtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// optionsLanguageSelectioncmbbx
			// 
			this.optionsLanguageSelectioncmbbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.optionsLanguageSelectioncmbbx.FormattingEnabled = true;
			this.optionsLanguageSelectioncmbbx.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.optionsLanguageSelectioncmbbx.Location = new System.Drawing.Point(40, 45);
			this.optionsLanguageSelectioncmbbx.Name = "optionsLanguageSelectioncmbbx";
			this.optionsLanguageSelectioncmbbx.Size = new System.Drawing.Size(121, 21);
			this.optionsLanguageSelectioncmbbx.TabIndex = 1;
			// 
			// optionsSelectLnglbl
			// 
			this.optionsSelectLnglbl.AutoSize = true;
			this.optionsSelectLnglbl.Location = new System.Drawing.Point(37, 29);
			this.optionsSelectLnglbl.Name = "optionsSelectLnglbl";
			this.optionsSelectLnglbl.Size = new System.Drawing.Size(90, 13);
			this.optionsSelectLnglbl.TabIndex = 2;
			this.optionsSelectLnglbl.Text = "Select language: ";
			this.optionsSelectLnglbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// optionsBtnOK
			// 
			this.optionsBtnOK.Location = new System.Drawing.Point(40, 93);
			this.optionsBtnOK.Name = "optionsBtnOK";
			this.optionsBtnOK.Size = new System.Drawing.Size(75, 23);
			this.optionsBtnOK.TabIndex = 3;
			this.optionsBtnOK.Text = "OK";
			this.optionsBtnOK.UseVisualStyleBackColor = true;
			this.optionsBtnOK.Click += new System.EventHandler(this.optionsBtnOK_Click);
			// 
			// optionsBtnCancel
			// 
			this.optionsBtnCancel.Location = new System.Drawing.Point(121, 93);
			this.optionsBtnCancel.Name = "optionsBtnCancel";
			this.optionsBtnCancel.Size = new System.Drawing.Size(75, 23);
			this.optionsBtnCancel.TabIndex = 4;
			this.optionsBtnCancel.Text = "Cancel";
			this.optionsBtnCancel.UseVisualStyleBackColor = true;
			this.optionsBtnCancel.Click += new System.EventHandler(this.optionsBtnCancel_Click);
			// 
			// GlobalOptionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(225, 128);
			this.Controls.Add(this.optionsBtnCancel);
			this.Controls.Add(this.optionsBtnOK);
			this.Controls.Add(this.optionsSelectLnglbl);
			this.Controls.Add(this.optionsLanguageSelectioncmbbx);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GlobalOptionsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Global Options";
			this.Load += new System.EventHandler(this.GlobalOptionsForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		
		private void AddComponentsToLanguageManager()
		{
			Languages.AddComponent(this);
			Languages.AddComponent(this.optionsSelectLnglbl);
			Languages.AddComponent(this.optionsBtnCancel);
			Languages.AddComponent(this.optionsBtnOK);
			Languages.LoadLanguages(this.optionsLanguageSelectioncmbbx);
			Languages.ApplyLng();
		}

		private void optionsBtnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// If the drop-down has no selection, SelectedItem is null and ToString throws here.
		/// </summary>
		private void optionsBtnOK_Click(object sender, System.EventArgs e)
		{
			selectedLng = this.optionsLanguageSelectioncmbbx.SelectedItem.ToString();
			this.OK = true;
			Close();
		}

		private void GlobalOptionsForm_Load(object sender, System.EventArgs e)
		{
			
		}
	}
}

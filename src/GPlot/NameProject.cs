using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GPlot
{
	/// <summary>
	/// Asks for the name of a new project. OK checks the name and closes: WrongName is set for an
	/// empty name, WrongName2 for a name that is not a valid file name, OK for a good one.
	/// SetWrongNameMessage and SetWrongNameMessage2 show the reason and clear their flag, so the
	/// caller can show the dialog again. Cancel leaves OK and both flags false.
	/// </summary>
	public class NameProject : System.Windows.Forms.Form
	{
		public bool OK;

		private bool wrongNameFlag;
		private bool wrongName2Flag;
		private string selectedNameProject;

		private System.Windows.Forms.Label nameProjectLbl;
		private System.Windows.Forms.TextBox nameProjectTxtbx;
		private System.Windows.Forms.Label nameProjectMessagelbl;
		private System.Windows.Forms.Button nameProjectBtnOK;
		private System.Windows.Forms.Button nameProjectBtnCancel;

		private System.ComponentModel.Container components = null;

		public NameProject()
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
			this.nameProjectLbl = new System.Windows.Forms.Label();
			this.nameProjectTxtbx = new System.Windows.Forms.TextBox();
			this.nameProjectMessagelbl = new System.Windows.Forms.Label();
			this.nameProjectBtnOK = new System.Windows.Forms.Button();
			this.nameProjectBtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nameProjectLbl
			// 
			this.nameProjectLbl.AutoSize = true;
			this.nameProjectLbl.Location = new System.Drawing.Point(12, 15);
			this.nameProjectLbl.Name = "nameProjectLbl";
			this.nameProjectLbl.Size = new System.Drawing.Size(75, 13);
			this.nameProjectLbl.TabIndex = 0;
			this.nameProjectLbl.Text = "Project name :";
			// 
			// nameProjectTxtbx
			// 
			this.nameProjectTxtbx.Location = new System.Drawing.Point(15, 35);
			this.nameProjectTxtbx.Name = "nameProjectTxtbx";
			this.nameProjectTxtbx.Size = new System.Drawing.Size(300, 20);
			this.nameProjectTxtbx.TabIndex = 1;
			// 
			// nameProjectMessagelbl
			// 
			// A fixed size: the text is set while the dialog is hidden, and Mono does not grow an
			// auto-sized label then, so the message would not show.
			this.nameProjectMessagelbl.ForeColor = System.Drawing.Color.Red;
			this.nameProjectMessagelbl.Location = new System.Drawing.Point(12, 62);
			this.nameProjectMessagelbl.Name = "nameProjectMessagelbl";
			this.nameProjectMessagelbl.Size = new System.Drawing.Size(300, 17);
			this.nameProjectMessagelbl.TabIndex = 2;
			// 
			// nameProjectBtnOK
			// 
			this.nameProjectBtnOK.Location = new System.Drawing.Point(159, 85);
			this.nameProjectBtnOK.Name = "nameProjectBtnOK";
			this.nameProjectBtnOK.Size = new System.Drawing.Size(75, 23);
			this.nameProjectBtnOK.TabIndex = 3;
			this.nameProjectBtnOK.Text = "OK";
			this.nameProjectBtnOK.UseVisualStyleBackColor = true;
			this.nameProjectBtnOK.Click += new System.EventHandler(this.nameProjectBtnOK_Click);
			// 
			// nameProjectBtnCancel
			// 
			this.nameProjectBtnCancel.Location = new System.Drawing.Point(240, 85);
			this.nameProjectBtnCancel.Name = "nameProjectBtnCancel";
			this.nameProjectBtnCancel.Size = new System.Drawing.Size(75, 23);
			this.nameProjectBtnCancel.TabIndex = 4;
			this.nameProjectBtnCancel.Text = "Cancel";
			this.nameProjectBtnCancel.UseVisualStyleBackColor = true;
			this.nameProjectBtnCancel.Click += new System.EventHandler(this.nameProjectBtnCancel_Click);
			// 
			// NameProject
			// 
			this.AcceptButton = this.nameProjectBtnOK;
			this.CancelButton = this.nameProjectBtnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(330, 120);
			this.Controls.Add(this.nameProjectBtnCancel);
			this.Controls.Add(this.nameProjectBtnOK);
			this.Controls.Add(this.nameProjectMessagelbl);
			this.Controls.Add(this.nameProjectTxtbx);
			this.Controls.Add(this.nameProjectLbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NameProject";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New project";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void AddComponentsToLanguageManager()
		{
			Languages.AddComponent(this);
			Languages.AddComponent(this.nameProjectLbl);
			Languages.AddComponent(this.nameProjectBtnOK);
			Languages.AddComponent(this.nameProjectBtnCancel);
			Languages.ApplyLng();
		}

		// Return state of wrongName flag: no name was given.
		public bool WrongName
		{
			get { return wrongNameFlag; }
		}

		// Return state of wrongName2 flag: the name is not a valid file name.
		public bool WrongName2
		{
			get { return wrongName2Flag; }
		}

		// The name of the project, without the ".pro" extension.
		public string SelectedNameProject
		{
			get { return selectedNameProject; }
		}

		/// <summary>
		/// Show the message in the case no name was given
		/// </summary>
		public void SetWrongNameMessage()
		{
			wrongNameFlag = false;
			if (Languages.getInitLng() == "Français")
				nameProjectMessagelbl.Text = "Veuillez entrer un nom de projet";
			else
				nameProjectMessagelbl.Text = "Please enter a project name";
		}

		/// <summary>
		/// Show the message in the case the name is not a valid file name
		/// </summary>
		public void SetWrongNameMessage2()
		{
			wrongName2Flag = false;
			if (Languages.getInitLng() == "Français")
				nameProjectMessagelbl.Text = "Ce nom n'est pas un nom de fichier valide";
			else
				nameProjectMessagelbl.Text = "That name is not a valid file name";
		}

		private void nameProjectBtnOK_Click(object sender, System.EventArgs e)
		{
			selectedNameProject = nameProjectTxtbx.Text.Trim();
			wrongNameFlag = selectedNameProject.Length == 0;
			wrongName2Flag = !wrongNameFlag && !LANTETIX.HelperFunctions.IsValidFileNameOrPath(selectedNameProject);
			OK = !wrongNameFlag && !wrongName2Flag;
			Close();
		}

		private void nameProjectBtnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}

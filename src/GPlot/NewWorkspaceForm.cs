/*
 * A dialog that creates a new workspace folder from a parent folder and a name. The parent is
 * typed in or picked with a folder browser. OK checks, in order, that the parent exists and that
 * the name is non-empty and accepted by IsValidFileNameOrPath. On any failure, or when creation
 * throws, a red message explains why and the dialog stays open. Messages are in French when
 * Languages.getInitLng() returns "Français", otherwise in English.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace GPlot
{
	/// <summary>
	/// Creates a new workspace folder: a parent folder is chosen, the name of the new folder is typed,
	/// and OK creates it. CreatedDirectory is the full path of the created folder, or null when the
	/// dialog is cancelled.
	/// </summary>
	public class NewWorkspaceForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only after a successful creation and reset to null by Cancel.
		/// </summary>
		private string createdDirectory;

		private System.Windows.Forms.Label newWorkspaceParentlbl;
		private System.Windows.Forms.TextBox newWorkspaceParentTxtbx;
		private System.Windows.Forms.Button newWorkspaceBtnBrowse;
		private System.Windows.Forms.Label newWorkspaceNamelbl;
		private System.Windows.Forms.TextBox newWorkspaceNameTxtbx;
		private System.Windows.Forms.Label newWorkspaceMessagelbl;
		private System.Windows.Forms.Button newWorkspaceBtnOK;
		private System.Windows.Forms.Button newWorkspaceBtnCancel;

		private System.ComponentModel.Container components = null;

		public NewWorkspaceForm()
		{
			createdDirectory = null;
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
			this.newWorkspaceParentlbl = new System.Windows.Forms.Label();
			this.newWorkspaceParentTxtbx = new System.Windows.Forms.TextBox();
			this.newWorkspaceBtnBrowse = new System.Windows.Forms.Button();
			this.newWorkspaceNamelbl = new System.Windows.Forms.Label();
			this.newWorkspaceNameTxtbx = new System.Windows.Forms.TextBox();
			this.newWorkspaceMessagelbl = new System.Windows.Forms.Label();
			this.newWorkspaceBtnOK = new System.Windows.Forms.Button();
			this.newWorkspaceBtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// newWorkspaceParentlbl
			// 
			this.newWorkspaceParentlbl.AutoSize = true;
			this.newWorkspaceParentlbl.Location = new System.Drawing.Point(12, 15);
			this.newWorkspaceParentlbl.Name = "newWorkspaceParentlbl";
			this.newWorkspaceParentlbl.Size = new System.Drawing.Size(80, 13);
			this.newWorkspaceParentlbl.TabIndex = 0;
			this.newWorkspaceParentlbl.Text = "Parent folder :";
			// 
			// newWorkspaceParentTxtbx
			// 
			this.newWorkspaceParentTxtbx.Location = new System.Drawing.Point(15, 35);
			this.newWorkspaceParentTxtbx.Name = "newWorkspaceParentTxtbx";
			this.newWorkspaceParentTxtbx.Size = new System.Drawing.Size(300, 20);
			this.newWorkspaceParentTxtbx.TabIndex = 1;
			// 
			// newWorkspaceBtnBrowse
			// 
			this.newWorkspaceBtnBrowse.Location = new System.Drawing.Point(321, 33);
			this.newWorkspaceBtnBrowse.Name = "newWorkspaceBtnBrowse";
			this.newWorkspaceBtnBrowse.Size = new System.Drawing.Size(75, 23);
			this.newWorkspaceBtnBrowse.TabIndex = 2;
			this.newWorkspaceBtnBrowse.Text = "Browse...";
			this.newWorkspaceBtnBrowse.UseVisualStyleBackColor = true;
			this.newWorkspaceBtnBrowse.Click += new System.EventHandler(this.newWorkspaceBtnBrowse_Click);
			// 
			// newWorkspaceNamelbl
			// 
			this.newWorkspaceNamelbl.AutoSize = true;
			this.newWorkspaceNamelbl.Location = new System.Drawing.Point(12, 65);
			this.newWorkspaceNamelbl.Name = "newWorkspaceNamelbl";
			this.newWorkspaceNamelbl.Size = new System.Drawing.Size(120, 13);
			this.newWorkspaceNamelbl.TabIndex = 3;
			this.newWorkspaceNamelbl.Text = "Name of the new workspace :";
			// 
			// newWorkspaceNameTxtbx
			// 
			this.newWorkspaceNameTxtbx.Location = new System.Drawing.Point(15, 85);
			this.newWorkspaceNameTxtbx.Name = "newWorkspaceNameTxtbx";
			this.newWorkspaceNameTxtbx.Size = new System.Drawing.Size(300, 20);
			this.newWorkspaceNameTxtbx.TabIndex = 4;
			// 
			// newWorkspaceMessagelbl
			// 
			this.newWorkspaceMessagelbl.AutoSize = true;
			this.newWorkspaceMessagelbl.ForeColor = System.Drawing.Color.Red;
			this.newWorkspaceMessagelbl.Location = new System.Drawing.Point(12, 112);
			this.newWorkspaceMessagelbl.Name = "newWorkspaceMessagelbl";
			this.newWorkspaceMessagelbl.Size = new System.Drawing.Size(0, 13);
			this.newWorkspaceMessagelbl.TabIndex = 5;
			// 
			// newWorkspaceBtnOK
			// 
			this.newWorkspaceBtnOK.Location = new System.Drawing.Point(240, 135);
			this.newWorkspaceBtnOK.Name = "newWorkspaceBtnOK";
			this.newWorkspaceBtnOK.Size = new System.Drawing.Size(75, 23);
			this.newWorkspaceBtnOK.TabIndex = 6;
			this.newWorkspaceBtnOK.Text = "OK";
			this.newWorkspaceBtnOK.UseVisualStyleBackColor = true;
			this.newWorkspaceBtnOK.Click += new System.EventHandler(this.newWorkspaceBtnOK_Click);
			// 
			// newWorkspaceBtnCancel
			// 
			this.newWorkspaceBtnCancel.Location = new System.Drawing.Point(321, 135);
			this.newWorkspaceBtnCancel.Name = "newWorkspaceBtnCancel";
			this.newWorkspaceBtnCancel.Size = new System.Drawing.Size(75, 23);
			this.newWorkspaceBtnCancel.TabIndex = 7;
			this.newWorkspaceBtnCancel.Text = "Cancel";
			this.newWorkspaceBtnCancel.UseVisualStyleBackColor = true;
			this.newWorkspaceBtnCancel.Click += new System.EventHandler(this.newWorkspaceBtnCancel_Click);
			// 
			// NewWorkspaceForm
			// 
			this.AcceptButton = this.newWorkspaceBtnOK;
			this.CancelButton = this.newWorkspaceBtnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(410, 170);
			this.Controls.Add(this.newWorkspaceBtnCancel);
			this.Controls.Add(this.newWorkspaceBtnOK);
			this.Controls.Add(this.newWorkspaceMessagelbl);
			this.Controls.Add(this.newWorkspaceNameTxtbx);
			this.Controls.Add(this.newWorkspaceNamelbl);
			this.Controls.Add(this.newWorkspaceBtnBrowse);
			this.Controls.Add(this.newWorkspaceParentTxtbx);
			this.Controls.Add(this.newWorkspaceParentlbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewWorkspaceForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New workspace";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void AddComponentsToLanguageManager()
		{
			Languages.AddComponent(this);
			Languages.AddComponent(this.newWorkspaceParentlbl);
			Languages.AddComponent(this.newWorkspaceBtnBrowse);
			Languages.AddComponent(this.newWorkspaceNamelbl);
			Languages.AddComponent(this.newWorkspaceBtnOK);
			Languages.AddComponent(this.newWorkspaceBtnCancel);
			Languages.ApplyLng();
		}

		// Full path of the created folder, null when cancelled.
		public string CreatedDirectory
		{
			get { return createdDirectory; }
		}

		private void newWorkspaceBtnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fbdlg = new FolderBrowserDialog();
			if(Languages.getInitLng()=="Français") {
				fbdlg.Description = "Sélectionnez le dossier qui contiendra le nouvel espace de travail";
			}
			else {
				fbdlg.Description = "Select the folder that will hold the new workspace";
			}
			// The browser opens at whatever path is typed, and its choice replaces the text only
			// when confirmed with OK.
			fbdlg.SelectedPath = newWorkspaceParentTxtbx.Text;
			if(fbdlg.ShowDialog(this) == DialogResult.OK) {
				newWorkspaceParentTxtbx.Text = fbdlg.SelectedPath;
			}
		}

		private void newWorkspaceBtnOK_Click(object sender, System.EventArgs e)
		{
			string parent = newWorkspaceParentTxtbx.Text.Trim();
			string name = newWorkspaceNameTxtbx.Text.Trim();
			// The parent is checked first; returning here keeps the dialog open so the user can
			// correct the path.
			if(!Directory.Exists(parent)) {
				if(Languages.getInitLng()=="Français")
					newWorkspaceMessagelbl.Text = "Le dossier parent n'existe pas";
				else
					newWorkspaceMessagelbl.Text = "The parent folder does not exist";
				return;
			}
			// An empty name is rejected before the helper is asked, and both cases share one
			// message.
			if(name.Length == 0 || !LANTETIX.HelperFunctions.IsValidFileNameOrPath(name)) {
				if(Languages.getInitLng()=="Français")
					newWorkspaceMessagelbl.Text = "Veuillez entrer un nom de dossier valide";
				else
					newWorkspaceMessagelbl.Text = "Please enter a valid folder name";
				return;
			}
			try {
				// Directory.CreateDirectory does not fail for a folder that already exists, so an
				// existing name is accepted and its full path returned. Close runs only if
				// creation succeeded.
				createdDirectory = Directory.CreateDirectory(Path.Combine(parent, name)).FullName;
				Close();
			} catch (Exception ex) {
				// On failure createdDirectory keeps its previous value, and the system message is
				// shown in the label.
				Debug.WriteLine(ex.Message);
				newWorkspaceMessagelbl.Text = ex.Message;
			}
		}

		private void newWorkspaceBtnCancel_Click(object sender, System.EventArgs e)
		{
			createdDirectory = null;
			Close();
		}
	}
}

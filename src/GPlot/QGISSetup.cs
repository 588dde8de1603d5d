/*
 * Shows a small window for choosing the QGIS program folder and a .qgs project file, either typed
 * or picked with the standard folder and file browsers. Each browser writes its pick straight into
 * the matching text box. The public path properties change only when OK passes its workspace
 * check: both text boxes are then copied into the properties and the form closes with OK.
 * Construction builds the controls, then registers the captions with Languages and applies the
 * current language. The caller should set CurrentWorkspace before OK is pressed, since the check
 * compares the project path against it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GPlot
{
	/// <summary>
	/// Dialog for the QGIS program folder and a project file; the caller sets CurrentWorkspace and
	/// the two paths before showing it and reads the paths back after OK.
	/// </summary>
	public class QGISSetup : Form
	{
		private TextBox QGISDirTb;
		private TextBox QGISProjectTb;
		private Label QGISDirLbl;
		private Label QGISProjectDirLbl;
		private Button QGISCancelBtn;
		private Button QGISOkBtn;
		private Button QGISSelectProjectBtn;
		private Button QGISSelectDirBtn;
		/// <summary>
		/// Dispose releases this container only while it is not null.
		/// </summary>
		private Container components = null;

		#region QGIS Setup
		public QGISSetup()
		{
            // If building the controls or registering them for translation throws, the form is
            // disposed before the exception goes on.
            try
            {
                InitializeComponent();
                AddComponentsToLanguageManager();
            }
            catch { Dispose(); throw; }
		}
        /// <summary>
        /// The text boxes are not registered, so only the form title, labels and buttons pass
        /// through the language manager.
        /// </summary>
        private void AddComponentsToLanguageManager()
        {
            Languages.AddComponent(this);
            Languages.AddComponent(QGISDirLbl);
            Languages.AddComponent(QGISSelectDirBtn);
            Languages.AddComponent(QGISProjectDirLbl);
            Languages.AddComponent(QGISSelectProjectBtn);
            Languages.AddComponent(QGISOkBtn);
            Languages.AddComponent(QGISCancelBtn);
            Languages.ApplyLng();
        }
        #endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Cancel carries DialogResult.Cancel, so clicking it ends a modal showing with Cancel. OK
		/// has none, so the form stays open until its handler passes the workspace check and sets
		/// the result itself.
		/// </summary>
		private void InitializeComponent()
		{
			this.QGISDirTb = new TextBox();
			this.QGISProjectTb = new TextBox();
			this.QGISDirLbl = new Label();
			this.QGISProjectDirLbl = new Label();
			this.QGISCancelBtn = new Button();
			this.QGISOkBtn = new Button();
			this.QGISSelectProjectBtn = new Button();
			this.QGISSelectDirBtn = new Button();
			this.SuspendLayout();
			// 
			// QGISDirTb
			// 
			this.QGISDirTb.BackColor = SystemColors.Window;
			this.QGISDirTb.Location = new Point(12, 40);
			this.QGISDirTb.Name = "QGISDirTb";
			this.QGISDirTb.Size = new Size(310, 20);
			this.QGISDirTb.TabIndex = 0;
			// 
			// QGISProjectTb
			// 
			this.QGISProjectTb.Location = new Point(12, 111);
			this.QGISProjectTb.Name = "QGISProjectTb";
			this.QGISProjectTb.Size = new Size(310, 20);
			this.QGISProjectTb.TabIndex = 1;
			// 
			// QGISDirLbl
			// 
			this.QGISDirLbl.AutoSize = true;
			this.QGISDirLbl.Location = new Point(9, 24);
			this.QGISDirLbl.Name = "QGISDirLbl";
			this.QGISDirLbl.Size = new Size(81, 13);
			this.QGISDirLbl.TabIndex = 2;
			this.QGISDirLbl.Text = "QGIS Directory:";
			// 
			// QGISProjectDirLbl
			// 
			this.QGISProjectDirLbl.AutoSize = true;
			this.QGISProjectDirLbl.Location = new Point(9, 95);
			this.QGISProjectDirLbl.Name = "QGISProjectDirLbl";
			this.QGISProjectDirLbl.Size = new Size(87, 13);
			this.QGISProjectDirLbl.TabIndex = 3;
			this.QGISProjectDirLbl.Text = "QGIS project file:";
			// 
			// QGISCancelBtn
			// 
			this.QGISCancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.QGISCancelBtn.DialogResult = DialogResult.Cancel;
			this.QGISCancelBtn.Location = new Point(335, 161);
			this.QGISCancelBtn.Name = "QGISCancelBtn";
			this.QGISCancelBtn.Size = new Size(75, 23);
			this.QGISCancelBtn.TabIndex = 5;
			this.QGISCancelBtn.Text = "&Cancel";
			this.QGISCancelBtn.UseVisualStyleBackColor = true;
			this.QGISCancelBtn.Click += new EventHandler(this.QGISCancelBtn_Click);
			// 
			// QGISOkBtn
			// 
			this.QGISOkBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.QGISOkBtn.Location = new Point(251, 161);
			this.QGISOkBtn.Name = "QGISOkBtn";
			this.QGISOkBtn.Size = new Size(75, 23);
			this.QGISOkBtn.TabIndex = 4;
			this.QGISOkBtn.Text = "&OK";
			this.QGISOkBtn.UseVisualStyleBackColor = true;
			this.QGISOkBtn.Click += new EventHandler(this.QGISOkBtn_Click);
			// 
			// QGISSelectProjectBtn
			// 
			this.QGISSelectProjectBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.QGISSelectProjectBtn.Location = new Point(335, 108);
			this.QGISSelectProjectBtn.Name = "QGISSelectProjectBtn";
			this.QGISSelectProjectBtn.Size = new Size(75, 23);
			this.QGISSelectProjectBtn.TabIndex = 11;
			this.QGISSelectProjectBtn.Text = "S&elect...";
			this.QGISSelectProjectBtn.UseVisualStyleBackColor = true;
			this.QGISSelectProjectBtn.Click += new EventHandler(this.QGISSelectProjectBtn_Click);
			// 
			// QGISSelectDirBtn
			// 
			this.QGISSelectDirBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.QGISSelectDirBtn.Location = new Point(335, 37);
			this.QGISSelectDirBtn.Name = "QGISSelectDirBtn";
			this.QGISSelectDirBtn.Size = new Size(75, 23);
			this.QGISSelectDirBtn.TabIndex = 10;
			this.QGISSelectDirBtn.Text = "&Select...";
			this.QGISSelectDirBtn.UseVisualStyleBackColor = true;
			this.QGISSelectDirBtn.Click += new EventHandler(this.QGISSelectDirBtn_Click);
			// 
			// QGISSetup
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(422, 196);
			this.Controls.Add(this.QGISSelectProjectBtn);
			this.Controls.Add(this.QGISSelectDirBtn);
			this.Controls.Add(this.QGISCancelBtn);
			this.Controls.Add(this.QGISOkBtn);
			this.Controls.Add(this.QGISProjectDirLbl);
			this.Controls.Add(this.QGISDirLbl);
			this.Controls.Add(this.QGISProjectTb);
			this.Controls.Add(this.QGISDirTb);
			this.Name = "QGISSetup";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "QGISSetup";
			this.Load += new EventHandler(this.QGISSetup_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        /// <summary>
        /// There is no getter; the value sets the file browser's starting folder and the substring
        /// that OK requires.
        /// </summary>
        public string CurrentWorkspace
        {
            set { _currentWorkspace = value; }
        }

		public string SelectedDirPathQGISProg
		{
			get { return _SelectedDirPathQGISProg; }
			set { _SelectedDirPathQGISProg = value; }
		}
		
		public string SelectedFilePathQGISProject
		{
			get { return _SelectedFilePathQGISProject; }
			set { _SelectedFilePathQGISProject = value; }
		}

		public bool QGISProgHasDirPath
		{
			// True when a program folder is set, whether from the caller or from a confirmed OK.
			get {return !string.IsNullOrEmpty(_SelectedDirPathQGISProg); }
		}

		public bool QGISProjectHasFilePath
		{
			get {return !string.IsNullOrEmpty(_SelectedFilePathQGISProject); }
		}

		public string NewSelectedFilePathQGIS
		{
			get { return _NewSelectedFilePathQGIS; }
			set { _NewSelectedFilePathQGIS = value; }
		}
		
			
		private string _NewSelectedDirPathQGISProg;
		private string _NewSelectedFilePathQGISProject;
		private string _NewSelectedFilePathQGIS;
		
		private string _SelectedDirPathQGISProg;
		private string _SelectedFilePathQGISProject;
        private string _SelectedFilePathQGIS;

        /// <summary>
        /// Stays null until CurrentWorkspace is set.
        /// </summary>
        string      _currentWorkspace;

		#region Buttons
		private void QGISSetup_Load(object sender, System.EventArgs e)
		{
			// Both boxes show the values the caller set before opening; null shows as empty text.
			QGISDirTb.Text = SelectedDirPathQGISProg;
			QGISProjectTb.Text = SelectedFilePathQGISProject;
		}
		
		
		private void QGISSelectDirBtn_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog myFolderBrowser = null;
			
			
			
			try
			{
				myFolderBrowser = new FolderBrowserDialog();

				myFolderBrowser.Description = "Select QGIS application directory";
				
				// Cleared before the dialog opens so a cancelled browse leaves an empty new path
				// while the text box keeps its old text.
				_NewSelectedDirPathQGISProg = string.Empty;

				// Passing this form as owner keeps the browser modal over the setup window.
				if (myFolderBrowser.ShowDialog(this) == DialogResult.OK)
				{
					_NewSelectedDirPathQGISProg = myFolderBrowser.SelectedPath;
					QGISDirTb.Text = _NewSelectedDirPathQGISProg;
				}
				myFolderBrowser.Dispose();
				
			}
			catch (Exception ex)
			{
				// A failure is written to debug output and shown with the handler's name, and the
				// setup window stays open.
				Debug.WriteLine(ex.Message);
				MessageBox.Show("QGISSelectDirBtn_Click  " + ex.Message);
			}
		}
		
		private void QGISSelectProjectBtn_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog myOpenFileDialog = null;
			
			
			try
			{
				myOpenFileDialog = new OpenFileDialog();

				// With both checks on, OK in the browser only returns the name of a file that
				// exists.
				myOpenFileDialog.CheckFileExists = true;
				myOpenFileDialog.CheckPathExists = true;
				
				myOpenFileDialog.DefaultExt = ".qgs";
                // The browser starts in the workspace, since OK only accepts project files inside
                // it.
                myOpenFileDialog.InitialDirectory = _currentWorkspace;
				// The browser preselects the last confirmed project path, not any text typed into
				// the box since then.
				myOpenFileDialog.FileName = SelectedFilePathQGISProject;
				myOpenFileDialog.Filter = "Quantum GIS Project (*.qgs)|*.qgs";
				myOpenFileDialog.FilterIndex = 0;
				// RestoreDirectory puts the process's current directory back after the dialog, so
				// relative paths elsewhere keep working.
				myOpenFileDialog.RestoreDirectory = true;
				myOpenFileDialog.Title = "Select a QGIS project file";
				
				_NewSelectedFilePathQGISProject = string.Empty;
				
				if (myOpenFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					_NewSelectedFilePathQGISProject = myOpenFileDialog.FileName;
					QGISProjectTb.Text = _NewSelectedFilePathQGISProject;
				}
				myOpenFileDialog.Dispose();
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
				MessageBox.Show("QGISSelectProjectBtn_Click   " + ex.Message);
			}
		}
		
		/// <summary>
		/// For example, workspace C:\ws with project C:\ws\maps\a.qgs passes, while D:\a.qgs shows
		/// the warning and leaves the form open for another try.
		/// </summary>
		private void QGISOkBtn_Click(object sender, System.EventArgs e)
		{
			
			
			try
			{
                // The project path must contain the workspace path as a substring, which also
                // passes when it appears anywhere in the path, not only at its start. A null
                // workspace makes Contains throw, which the catch below reports.
                if (QGISProjectTb.Text.Contains(_currentWorkspace))
                {
                    // The public paths change only here, from the text boxes, so edits typed by
                    // hand are kept and Cancel leaves the old values.
                    this.SelectedDirPathQGISProg = this.QGISDirTb.Text;
                    this.SelectedFilePathQGISProject = this.QGISProjectTb.Text;
                    // On a modal form, setting DialogResult closes it, and the caller gets OK.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // This message picks its language by hand instead of going through the
                    // Languages component list.
                    if (Languages.getInitLng() == Languages.Francais)
                        MessageBox.Show("S'il vous plaît rester dans l'espace de travail\n" + _currentWorkspace);
                    else
                        MessageBox.Show("Please stay in the workspace\n" + _currentWorkspace);
                    

                }
			}
			catch (Exception ex)
			{
				// DialogResult is not set on this path, so the form stays open and the public
				// paths keep their old values.
				Debug.WriteLine(ex.Message);
				MessageBox.Show("QGISOkBtn_Click   " + ex.Message);
			}
		}
		
		/// <summary>
		/// Because the button's DialogResult is Cancel, a modal caller gets Cancel after this
		/// Close.
		/// </summary>
		private void QGISCancelBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void qgisNbSpecies_Click(object sender, EventArgs e)
        {

        }
	}
}

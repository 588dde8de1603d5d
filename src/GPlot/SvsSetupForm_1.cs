/*
 * Runs a modal dialog that collects four inputs for an SVS run: a directory, a tree form (.trf)
 * file, a plots information file and a tree DBH file. The caller sets Workspace and the Selected…
 * properties before showing the form. The Load handler copies them into the text boxes, with the
 * trf path shown relative to the workspace, and the Browse buttons refill the boxes from file or
 * folder dialogs. OK checks the boxes, writes the results to the fields and closes with
 * DialogResult.OK. Cancel writes nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
namespace GPlot
{
    public class SvsSetupForm_1 : Form
    {
        /// <summary>
        /// These two fields feed the text boxes when the form loads, while the PascalCase fields
        /// below receive the results on OK; a caller reads the results through TreeDBHfile and
        /// PlotsInfoFile.
        /// </summary>
        private string _selectedPlotsInfoFile, _selectedSVStreeDBHFile;

        /// <summary>
        /// Serves as both the input shown on load and the output written on OK, through the same
        /// property.
        /// </summary>
        private string _selectedSVSDirectory; // directory with SVS output stat file
        /// <summary>
        /// Holds a full path, while textBoxTrfFile shows only the part after the workspace path.
        /// </summary>
        private string _selectedSVSFilePath;  // svs trf file path (input)
        private string _SelectedTreeDBHfile;  // tree DBH file (input)
        private string _SelectedPlotsInfoFile;// "plots.info" like file (input)
        /// <summary>
        /// Must be set through Workspace before the form loads. OK always passes it to
        /// Path.Combine, and the browse and load code use it in Contains or IndexOf, which throw on
        /// null.
        /// </summary>
        private string _WorkspacePath;
        Label labelDirectory;
        Label labelTrfFile;
        TextBox textBoxDirectory;
        TextBox textBoxTrfFile;
        Button buttonBrwseDirectory;
        Button buttonBrwseTrfFile;
        private BindingSource bindingSource1;
        TextBox textBoxPlotsInfos;
        TextBox textBoxTreeDBH;
        Label labelPlotsInfos;
        Label labelTreeDBH;
        Button buttonBrwsePlotsInfos;
        Button buttonBrwseTreeDBH;
        Button buttonOK;
        Button buttonCANCEL;
        private System.ComponentModel.IContainer components;

        public SvsSetupForm_1()
        {
            InitializeComponent();
            //this component should be always at the end of this constructor
            AddComponentsToLanguageManager();
        }

        //WriteOnly
        public string Workspace
        {
            set { _WorkspacePath = value; }
        }

        public string SelectedSVSDirectory {
            get { return _selectedSVSDirectory; }
            set { _selectedSVSDirectory = value; }
        }

        public string SelectedSVSFilePath {
            get { return _selectedSVSFilePath; }
            set { _selectedSVSFilePath = value; }
        }

        public string SelectedPlotsInfoFile {
            get { return _selectedPlotsInfoFile; }
            set { _selectedPlotsInfoFile = value; }
        }

        public string SelectedSVStreeDBHFile {
            get { return _selectedSVStreeDBHFile; }
            set { _selectedSVStreeDBHFile = value; }
        }

        /// <summary>
        /// Written only by a successful OK, and holds the path exactly as typed or browsed, not
        /// made relative.
        /// </summary>
        public String TreeDBHfile
        {
            get { return _SelectedTreeDBHfile; }
            set { _SelectedTreeDBHfile = value; }
        }

        public String PlotsInfoFile
        {
            get { return _SelectedPlotsInfoFile; }
            set { _SelectedPlotsInfoFile = value; }
        }

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // bindingSource1 was created with components as its container, so disposing components
            // disposes it as well.
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the chosen full path, or null when the user cancels; callers then keep the text
        /// box as it was.
        /// </summary>
        private String openFileDialog(String InitialDirectory)
        {
            OpenFileDialog openFileDialogFile = null;
            openFileDialogFile = new OpenFileDialog();
            openFileDialogFile.InitialDirectory = InitialDirectory;
            openFileDialogFile.CheckFileExists = true;
            openFileDialogFile.CheckPathExists = true;
            openFileDialogFile.DefaultExt = ".txt";
            openFileDialogFile.Filter = "Text input files (*.txt)|*.txt";
            openFileDialogFile.FilterIndex = 0;
            openFileDialogFile.Multiselect = false;
            // Puts the process's current directory back after the dialog, so relative paths tested
            // with File.Exists in OK resolve against the same folder as before browsing.
            openFileDialogFile.RestoreDirectory = true;
            openFileDialogFile.Title = "Select a file";
            // The using block disposes the dialog on both the return inside it and the null return
            // after it.
            using (openFileDialogFile)
            {
                if (openFileDialogFile.ShowDialog(this) == DialogResult.OK)
                {
                    return openFileDialogFile.FileName;
                }
            }
            return null;
        }

        /// <summary>
        /// Lays out two rows at the top (directory, trf) and two below (plots, DBH), with OK and
        /// Cancel anchored to the bottom. The text boxes stretch with the form width while the
        /// Browse buttons stay at the right edge. MinimumSize and MaximumSize are both 280 high, so
        /// only the width can change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBoxPlotsInfos = new System.Windows.Forms.TextBox();
            this.textBoxTreeDBH = new System.Windows.Forms.TextBox();
            this.labelPlotsInfos = new System.Windows.Forms.Label();
            this.labelTreeDBH = new System.Windows.Forms.Label();
            this.buttonBrwsePlotsInfos = new System.Windows.Forms.Button();
            this.buttonBrwseTreeDBH = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCANCEL = new System.Windows.Forms.Button();
            this.labelDirectory = new System.Windows.Forms.Label();
            this.labelTrfFile = new System.Windows.Forms.Label();
            this.textBoxDirectory = new System.Windows.Forms.TextBox();
            this.textBoxTrfFile = new System.Windows.Forms.TextBox();
            this.buttonBrwseDirectory = new System.Windows.Forms.Button();
            this.buttonBrwseTrfFile = new System.Windows.Forms.Button();
            bindingSource1 = new BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)(bindingSource1))
                .BeginInit();
            this.SuspendLayout();
            // 
            // textBoxPlotsInfos
            // 
            this.textBoxPlotsInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPlotsInfos.Location = new System.Drawing.Point(12, 117);
            this.textBoxPlotsInfos.Name = "textBoxPlotsInfos";
            this.textBoxPlotsInfos.Size = new System.Drawing.Size(325, 20);
            this.textBoxPlotsInfos.TabIndex = 0;
            // 
            // textBoxTreeDBH
            // 
            this.textBoxTreeDBH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTreeDBH.Location = new System.Drawing.Point(12, 156);
            this.textBoxTreeDBH.Name = "textBoxTreeDBH";
            this.textBoxTreeDBH.Size = new System.Drawing.Size(325, 20);
            this.textBoxTreeDBH.TabIndex = 1;
            // 
            // labelPlotsInfos
            // 
            this.labelPlotsInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPlotsInfos.AutoSize = true;
            this.labelPlotsInfos.Location = new System.Drawing.Point(9, 103);
            this.labelPlotsInfos.Name = "labelPlotsInfos";
            this.labelPlotsInfos.Size = new System.Drawing.Size(127, 13);
            this.labelPlotsInfos.TabIndex = 2;
            this.labelPlotsInfos.Text = "Plots information file (*.txt)";
            // 
            // labelTreeDBH
            // 
            this.labelTreeDBH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTreeDBH.AutoSize = true;
            this.labelTreeDBH.Location = new System.Drawing.Point(9, 142);
            this.labelTreeDBH.Name = "labelTreeDBH";
            this.labelTreeDBH.Size = new System.Drawing.Size(98, 13);
            this.labelTreeDBH.TabIndex = 3;
            this.labelTreeDBH.Text = "Tree DBH file (*.txt)";
            // 
            // buttonBrwsePlotsInfos
            // 
            this.buttonBrwsePlotsInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrwsePlotsInfos.Location = new System.Drawing.Point(349, 115);
            this.buttonBrwsePlotsInfos.Name = "buttonBrwsePlotsInfos";
            this.buttonBrwsePlotsInfos.Size = new System.Drawing.Size(73, 23);
            this.buttonBrwsePlotsInfos.TabIndex = 4;
            this.buttonBrwsePlotsInfos.Text = "Browse";
            this.buttonBrwsePlotsInfos.UseVisualStyleBackColor = true;
            this.buttonBrwsePlotsInfos.Click += new System.EventHandler(this.buttonBrwsePlotsInfos_Click);
            // 
            // buttonBrwseTreeDBH
            // 
            this.buttonBrwseTreeDBH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrwseTreeDBH.Location = new System.Drawing.Point(349, 154);
            this.buttonBrwseTreeDBH.Name = "buttonBrwseTreeDBH";
            this.buttonBrwseTreeDBH.Size = new System.Drawing.Size(73, 23);
            this.buttonBrwseTreeDBH.TabIndex = 5;
            this.buttonBrwseTreeDBH.Text = "Browse";
            this.buttonBrwseTreeDBH.UseVisualStyleBackColor = true;
            this.buttonBrwseTreeDBH.Click += new System.EventHandler(this.buttonBrwseTreeDBH_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonOK.Location = new System.Drawing.Point(142, 200);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(72, 30);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCANCEL
            // 
            this.buttonCANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonCANCEL.Location = new System.Drawing.Point(222, 200);
            this.buttonCANCEL.Name = "buttonCANCEL";
            this.buttonCANCEL.Size = new System.Drawing.Size(73, 30);
            this.buttonCANCEL.TabIndex = 7;
            this.buttonCANCEL.Text = "Cancel";
            this.buttonCANCEL.UseVisualStyleBackColor = true;
            this.buttonCANCEL.Click += new System.EventHandler(this.buttonCANCEL_Click);
            // 
            // labelDirectory
            // 
            this.labelDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDirectory.AutoSize = true;
            this.labelDirectory.Location = new System.Drawing.Point(9, 9);
            this.labelDirectory.Name = "labelDirectory";
            this.labelDirectory.Size = new System.Drawing.Size(76, 13);
            this.labelDirectory.TabIndex = 8;
            this.labelDirectory.Text = "SVS Directory:";
            // 
            // labelTrfFile
            // 
            this.labelTrfFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTrfFile.AutoSize = true;
            this.labelTrfFile.Location = new System.Drawing.Point(9, 48);
            this.labelTrfFile.Name = "labelTrfFile";
            this.labelTrfFile.Size = new System.Drawing.Size(120, 13);
            this.labelTrfFile.TabIndex = 9;
            this.labelTrfFile.Text = "SVS Tree form file (*.trf):";
            // 
            // textBoxDirectory
            // 
            this.textBoxDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDirectory.Location = new System.Drawing.Point(12, 23);
            this.textBoxDirectory.Name = "textBoxDirectory";
            this.textBoxDirectory.Size = new System.Drawing.Size(325, 20);
            this.textBoxDirectory.TabIndex = 10;
            // 
            // textBoxTrfFile
            // 
            this.textBoxTrfFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTrfFile.Location = new System.Drawing.Point(12, 62);
            this.textBoxTrfFile.Name = "textBoxTrfFile";
            this.textBoxTrfFile.Size = new System.Drawing.Size(325, 20);
            this.textBoxTrfFile.TabIndex = 11;
            // 
            // buttonBrwseDirectory
            // 
            this.buttonBrwseDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrwseDirectory.Location = new System.Drawing.Point(349, 21);
            this.buttonBrwseDirectory.Name = "buttonBrwseDirectory";
            this.buttonBrwseDirectory.Size = new System.Drawing.Size(73, 23);
            this.buttonBrwseDirectory.TabIndex = 12;
            this.buttonBrwseDirectory.Text = "Browse";
            this.buttonBrwseDirectory.UseVisualStyleBackColor = true;
            this.buttonBrwseDirectory.Click += new System.EventHandler(this.buttonBrwseDirectory_Click);
            // 
            // buttonBrwseTrfFile
            // 
            this.buttonBrwseTrfFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrwseTrfFile.Location = new System.Drawing.Point(349, 60);
            this.buttonBrwseTrfFile.Name = "buttonBrwseTrfFile";
            this.buttonBrwseTrfFile.Size = new System.Drawing.Size(73, 23);
            this.buttonBrwseTrfFile.TabIndex = 13;
            this.buttonBrwseTrfFile.Text = "Browse";
            this.buttonBrwseTrfFile.UseVisualStyleBackColor = true;
            this.buttonBrwseTrfFile.Click += new System.EventHandler(this.buttonBrwseTrfFile_Click);
            // 
            // SvsSetupForm_1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 242);
            this.Controls.Add(this.buttonBrwseTrfFile);
            this.Controls.Add(this.buttonBrwseDirectory);
            this.Controls.Add(this.textBoxTrfFile);
            this.Controls.Add(this.textBoxDirectory);
            this.Controls.Add(this.labelTrfFile);
            this.Controls.Add(this.labelDirectory);
            this.Controls.Add(this.buttonCANCEL);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonBrwseTreeDBH);
            this.Controls.Add(this.buttonBrwsePlotsInfos);
            this.Controls.Add(this.labelTreeDBH);
            this.Controls.Add(this.labelPlotsInfos);
            this.Controls.Add(this.textBoxTreeDBH);
            this.Controls.Add(this.textBoxPlotsInfos);
            this.MaximumSize = new System.Drawing.Size(1500, 280);
            this.MinimumSize = new System.Drawing.Size(449, 280);
            this.Name = "SvsSetupForm_1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SvsSetupForm_1";
            this.Load += new System.EventHandler(this.SvsSetupForm_1_Load);
            ((System.ComponentModel.ISupportInitialize)(bindingSource1))
                .EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        /// <summary>
        /// to maintain all of the components needed for language changing
        /// </summary>
        private void AddComponentsToLanguageManager()
        {
            // Only the form, its labels and its buttons are registered; the four text boxes are
            // not.
            Languages.AddComponent(this);
            Languages.AddComponent(buttonBrwseDirectory);
            Languages.AddComponent(buttonBrwsePlotsInfos);
            Languages.AddComponent(buttonBrwseTreeDBH);
            Languages.AddComponent(buttonBrwseTrfFile);
            Languages.AddComponent(buttonCANCEL);
            Languages.AddComponent(buttonOK);
            Languages.AddComponent(labelDirectory);
            Languages.AddComponent(labelPlotsInfos);
            Languages.AddComponent(labelTreeDBH);
            Languages.AddComponent(labelTrfFile);
            // Applied after every control is registered so that the translated texts replace the
            // ones set in InitializeComponent.
            Languages.ApplyLng();
        }

        private void SvsSetupForm_1_Load(object sender, EventArgs e)
        {
            // A null directory leaves the box as designed, empty.
            if (this.SelectedSVSDirectory != null)
            {
                this.textBoxDirectory.Text = this.SelectedSVSDirectory;
            }

            // The trf box shows the path relative to the workspace, the only place it is meaningful,
            // so a path whose text does not contain the workspace path is left out and the box
            // stays empty.
            if (this.SelectedSVSFilePath != null && this.SelectedSVSFilePath.Contains(_WorkspacePath))
            {
                this.textBoxTrfFile.Text = RelativeToWorkspace(this.SelectedSVSFilePath);
            }

            // Assigned even when null, which leaves the box empty rather than failing.
            this.textBoxPlotsInfos.Text = _selectedPlotsInfoFile;
            this.textBoxTreeDBH.Text = _selectedSVStreeDBHFile;

        }

        /// <summary>
        /// The path is not checked against the workspace here; that happens on OK.
        /// </summary>
        private void buttonBrwsePlotsInfos_Click(object sender, EventArgs e)
        {
            this.textBoxPlotsInfos.Text = this.openFileDialog(_WorkspacePath) ?? this.textBoxPlotsInfos.Text;
        }

        private void buttonBrwseTreeDBH_Click(object sender, EventArgs e)
        {
            // Works like the plots button: the dialog starts in the workspace folder and a cancel
            // keeps the old text.
            this.textBoxTreeDBH.Text = this.openFileDialog(_WorkspacePath) ?? this.textBoxTreeDBH.Text;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Every failing path is appended with a newline, so one message lists all failures
            // together. For example, a missing directory and a missing DBH file give a two-line
            // list.
            String invalidPaths = "";
            String WrongPath = "";
            string trfpath = null;
            // An empty box fails here, since Directory.Exists returns false for an empty string.
            // The directory is never tested against the workspace.
            if (!Directory.Exists(this.textBoxDirectory.Text))
            { invalidPaths += this.textBoxDirectory.Text + "\n"; }


            // The text box holds the path relative to the workspace, so the full path is rebuilt
            // against the workspace here and again when the result is stored. A rooted text wins in
            // Path.Combine, so a full path typed by the user is used as it stands.
            trfpath = System.IO.Path.Combine(_WorkspacePath, this.textBoxTrfFile.Text);
            // Only existence is tested for the trf path; being inside the workspace is enforced by
            // its browse button and by the combine above.
            if (!File.Exists(trfpath))
            { invalidPaths += trfpath + "\n"; }

            // A missing file is reported as invalid and skips the workspace test, so one path
            // never appears in both messages.
            if (File.Exists(this.textBoxPlotsInfos.Text))
            {
                // Being in the workspace is a plain substring test on the path text, not a check
                // of the parent folder, so letter case and the way the path is written both
                // matter.
                if (!this.textBoxPlotsInfos.Text.Contains(_WorkspacePath))
                { WrongPath += this.textBoxPlotsInfos.Text + "\n"; }
            }
            else { invalidPaths += this.textBoxPlotsInfos.Text + "\n"; }

            // Same two checks as the plots file: a missing file goes to the invalid list, an
            // existing one outside the workspace to the wrong list.
            if (File.Exists(this.textBoxTreeDBH.Text))
            {
                if (!this.textBoxTreeDBH.Text.Contains(_WorkspacePath))
                { WrongPath += this.textBoxTreeDBH.Text + "\n"; }
            }
            else { invalidPaths += this.textBoxTreeDBH.Text + "\n"; }


            if (invalidPaths != "")
            {
                // Both messages can appear one after the other when the two kinds of failure occur
                // together.
                MessageBox.Show("Oops, those path is invalid/non-existent : \n\n" + invalidPaths);
            }
            if (WrongPath != "")
            {
                MessageBox.Show("These files are not in the workspace(" + _WorkspacePath + ")\n\n" + WrongPath);
            }
            // The properties are only written when every check passed; otherwise the dialog stays
            // open with its earlier values unchanged.
            if (invalidPaths == "" && WrongPath == "")
            {
                // Stored exactly as typed, with no trimming or normalising.
                _selectedSVSDirectory = this.textBoxDirectory.Text;
                // Rebuilt from the box instead of reusing the field set by browsing, so a hand
                // edit of the relative text after browsing is what gets returned.
                _selectedSVSFilePath = System.IO.Path.Combine(_WorkspacePath, this.textBoxTrfFile.Text);
                _SelectedPlotsInfoFile = this.textBoxPlotsInfos.Text;
                _SelectedTreeDBHfile = this.textBoxTreeDBH.Text;
                // Setting DialogResult closes a modal dialog, so no explicit Close is needed on
                // success.
                this.DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// Close on a modal dialog leaves DialogResult as Cancel, so the caller gets no selection.
        /// </summary>
        private void buttonCANCEL_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Unlike the file dialogs, no starting folder is set, so the dialog does not open in the
        /// workspace.
        /// </summary>
        private void buttonBrwseDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = null;
            folderDialog = new FolderBrowserDialog();
            folderDialog.Description = "Select SVS directory";
                 
            if (folderDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The field is also updated here, but OK overwrites it again from the text box, so
                // editing the box by hand after browsing still counts.
                _selectedSVSDirectory = folderDialog.SelectedPath;
                this.textBoxDirectory.Text = _selectedSVSDirectory;
            }
            // Disposed by hand after the dialog returns, whichever button closed it.
            folderDialog.Dispose();

        }

        /// <summary>
        /// Unlike the shared openFileDialog helper, this one filters for .trf and refuses a file
        /// outside the workspace at once instead of waiting for OK.
        /// </summary>
        private void buttonBrwseTrfFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialogFile = null;
            String Fullpath = null;

            Fullpath = "";
            openFileDialogFile = new OpenFileDialog();
            openFileDialogFile.InitialDirectory = _WorkspacePath;
            openFileDialogFile.CheckFileExists = true;
            openFileDialogFile.CheckPathExists = true;
            openFileDialogFile.DefaultExt = ".txt";
            openFileDialogFile.Filter = "TRF input files (*.trf)|*.trf";
            openFileDialogFile.FilterIndex = 0;
            openFileDialogFile.Multiselect = false;
            openFileDialogFile.RestoreDirectory = true;
            openFileDialogFile.Title = "Select a file";
            if (openFileDialogFile.ShowDialog(this) == DialogResult.OK)
            {
                Fullpath = openFileDialogFile.FileName;
                // A file outside the workspace is refused and the earlier choice is kept, because
                // only the path relative to the workspace is stored in the box and it is later
                // combined with the workspace path.
                if (Fullpath.Contains(_WorkspacePath))
                {
                    this.textBoxTrfFile.Text = RelativeToWorkspace(Fullpath);
                    // The field is set here as well, but a successful OK overwrites it from the
                    // box.
                    _selectedSVSFilePath = Fullpath;
                }
                else
                { MessageBox.Show("Please select a file in the workspace : \n" + _WorkspacePath); }
            }
            openFileDialogFile.Dispose();

        }

        /// <summary>
        /// The part of a path after the workspace path in it, e.g. "sub/forms.trf" for
        /// "/data/ws/sub/forms.trf" in the workspace "/data/ws".
        /// </summary>
        private String RelativeToWorkspace(String path)
        {
            // Callers test Contains first, so IndexOf finds a match here, the first one in the
            // path. TrimStart drops the separator left after the workspace part, whether written
            // as / or \. For example, workspace "C:\ws" and path "C:\ws\a\f.trf" give index 0 plus
            // length 5, then "\a\f.trf", then "a\f.trf".
            return path.Substring(path.IndexOf(_WorkspacePath) + _WorkspacePath.Length).TrimStart('/', '\\');
        }


    }
}

/*
 * A dialog that lists the .txt files of a workspace folder and of its direct subfolders ending in
 * "_results", and lets the user check the ones to average. Files whose name starts with "$" or
 * contains "_average_tempfile" are left out. The constructor builds the controls, registers them
 * with Languages for translation, then fills the list. The list box shows paths relative to the
 * workspace, while filePaths holds the full paths at the same indexes. The OK handler uses those
 * indexes to fill selectedFiles.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GPlot
{
	/// <summary>
	/// Lists the output files (*.txt) of the workspace and of its project result folders (*_results)
	/// for the average graphs. The settings files of the workspace ($...) and the temporary files of
	/// the open average graphs (..._average_tempfile.txt) are left out.
	/// On OK, selectedFiles holds the full paths of the checked files and hasValues is true when
	/// there is at least one; on Cancel hasValues is false.
	/// </summary>
	public class MultipleFilesSelectionForm : System.Windows.Forms.Form
	{
		public bool hasValues;
		public string[] selectedFiles;

		private string workspacePath;
		/// <summary>
		/// Parallel to the list box items: item i displays filePaths[i] relative to the workspace,
		/// so both must always be appended together.
		/// </summary>
		private List<string> filePaths;

		private System.Windows.Forms.Label multiFilesSelectlbl;
		private System.Windows.Forms.CheckedListBox multiFilesChklstbx;
		private System.Windows.Forms.Button multiFilesBtnOK;
		private System.Windows.Forms.Button multiFilesBtnCancel;

		private System.ComponentModel.Container components = null;

		public MultipleFilesSelectionForm(string workspacePath)
		{
			hasValues = false;
			// Starts empty rather than null, so a caller can read Length even when the window is
			// closed without either button.
			selectedFiles = new string[0];
			this.workspacePath = workspacePath;
			InitializeComponent();
			AddComponentsToLanguageManager();
			LoadFiles();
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
			this.multiFilesSelectlbl = new System.Windows.Forms.Label();
			this.multiFilesChklstbx = new System.Windows.Forms.CheckedListBox();
			this.multiFilesBtnOK = new System.Windows.Forms.Button();
			this.multiFilesBtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// multiFilesSelectlbl
			// 
			this.multiFilesSelectlbl.AutoSize = true;
			this.multiFilesSelectlbl.Location = new System.Drawing.Point(12, 12);
			this.multiFilesSelectlbl.Name = "multiFilesSelectlbl";
			this.multiFilesSelectlbl.Size = new System.Drawing.Size(200, 13);
			this.multiFilesSelectlbl.TabIndex = 0;
			this.multiFilesSelectlbl.Text = "Select the output files to average :";
			// 
			// multiFilesChklstbx
			// 
			this.multiFilesChklstbx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.multiFilesChklstbx.CheckOnClick = true;
			this.multiFilesChklstbx.FormattingEnabled = true;
			this.multiFilesChklstbx.HorizontalScrollbar = true;
			this.multiFilesChklstbx.Location = new System.Drawing.Point(15, 32);
			this.multiFilesChklstbx.Name = "multiFilesChklstbx";
			this.multiFilesChklstbx.Size = new System.Drawing.Size(400, 244);
			this.multiFilesChklstbx.TabIndex = 1;
			// 
			// multiFilesBtnOK
			// 
			this.multiFilesBtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.multiFilesBtnOK.Location = new System.Drawing.Point(259, 290);
			this.multiFilesBtnOK.Name = "multiFilesBtnOK";
			this.multiFilesBtnOK.Size = new System.Drawing.Size(75, 23);
			this.multiFilesBtnOK.TabIndex = 2;
			this.multiFilesBtnOK.Text = "OK";
			this.multiFilesBtnOK.UseVisualStyleBackColor = true;
			this.multiFilesBtnOK.Click += new System.EventHandler(this.multiFilesBtnOK_Click);
			// 
			// multiFilesBtnCancel
			// 
			this.multiFilesBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.multiFilesBtnCancel.Location = new System.Drawing.Point(340, 290);
			this.multiFilesBtnCancel.Name = "multiFilesBtnCancel";
			this.multiFilesBtnCancel.Size = new System.Drawing.Size(75, 23);
			this.multiFilesBtnCancel.TabIndex = 3;
			this.multiFilesBtnCancel.Text = "Cancel";
			this.multiFilesBtnCancel.UseVisualStyleBackColor = true;
			this.multiFilesBtnCancel.Click += new System.EventHandler(this.multiFilesBtnCancel_Click);
			// 
			// MultipleFilesSelectionForm
			// 
			this.CancelButton = this.multiFilesBtnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(430, 325);
			this.Controls.Add(this.multiFilesBtnCancel);
			this.Controls.Add(this.multiFilesBtnOK);
			this.Controls.Add(this.multiFilesChklstbx);
			this.Controls.Add(this.multiFilesSelectlbl);
			this.MinimizeBox = false;
			this.Name = "MultipleFilesSelectionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select output files";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void AddComponentsToLanguageManager()
		{
			Languages.AddComponent(this);
			Languages.AddComponent(this.multiFilesSelectlbl);
			Languages.AddComponent(this.multiFilesBtnOK);
			Languages.AddComponent(this.multiFilesBtnCancel);
			Languages.ApplyLng();
		}

		// Fills the list with the *.txt files of the workspace and of its *_results folders.
		private void LoadFiles()
		{
			filePaths = new List<string>();
			// A null or missing workspace leaves both the list and filePaths empty, so OK can only
			// give hasValues false.
			if(workspacePath == null || !Directory.Exists(workspacePath))
				return;
			List<string> folders = new List<string>();
			folders.Add(workspacePath);
			string[] resultFolders = Directory.GetDirectories(workspacePath, "*_results");
			// The workspace's own files come first, then each result folder in sorted order, each
			// folder's files sorted too.
			Array.Sort(resultFolders);
			folders.AddRange(resultFolders);
			foreach(string folder in folders) {
				string[] files = Directory.GetFiles(folder, "*.txt");
				Array.Sort(files);
				foreach(string file in files) {
					if(Path.GetFileName(file).StartsWith("$") || Path.GetFileName(file).Contains("_average_tempfile"))
						continue;
					filePaths.Add(file);
					// The display text drops the workspace prefix and any leading separator:
					// workspace C:\ws and file C:\ws\a_results\x.txt gives "\a_results\x.txt",
					// trimmed to "a_results\x.txt".
					multiFilesChklstbx.Items.Add(file.Substring(workspacePath.Length).TrimStart('/', '\\'));
				}
			}
		}

		private void multiFilesBtnOK_Click(object sender, System.EventArgs e)
		{
			List<string> checkedFiles = new List<string>();
			foreach(int index in multiFilesChklstbx.CheckedIndices) {
				// Each checked index maps back to its full path through the parallel filePaths
				// list.
				checkedFiles.Add(filePaths[index]);
			}
			selectedFiles = checkedFiles.ToArray();
			// OK with nothing checked still reports hasValues false.
			hasValues = selectedFiles.Length > 0;
			Close();
		}

		private void multiFilesBtnCancel_Click(object sender, System.EventArgs e)
		{
			hasValues = false;
			Close();
		}
	}
}

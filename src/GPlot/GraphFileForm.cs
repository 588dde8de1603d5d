/*
 * A dialog that holds two initialization file paths, one for a line graph and one for a histogram,
 * each of which can be typed or chosen with a file picker. The caller sets both path properties,
 * shows the form, and Load copies them into the two text boxes. Each Select button opens a picker
 * and writes the chosen file into its own box. OK copies both boxes back into the properties, and
 * the HasFilePath checks then read those saved values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace GPlot
{
	/// <summary>
	/// Both paths change only when OK is pressed, so Cancel leaves the caller's
	/// SelectedFilePathLine and SelectedFilePathHist as they were.
	/// </summary>
	public class GraphFileForm : Form
	{
		/// <summary>
		/// Holds the histogram path; textBox1 holds the line path.
		/// </summary>
		private TextBox textBox2;

		private Label graphfileInitHistlbl;

		private Button graphfileBtnSelectInputHist;

		private TextBox textBox1;

		private Label graphfileInitLinelbl;

		private Button graphfileBtnSelectInputLine;

		private Button graphfileBtnCancel;

		private Button graphfileBtnOk;

		/// <summary>
		/// Reset to empty at the start of each line Select click and set only when the picker
		/// returns OK.
		/// </summary>
		private string _NewSelectedFilePathLine;

		private string _NewSelectedFilePathHist;

		/// <summary>
		/// The saved line path, which LineHasFilePath and the line picker's starting file read.
		/// </summary>
		private string _SelectedFilePathLine;

		private string _SelectedFilePathHist;

		private Container components;

		public string SelectedFilePathLine
		{
			get
			{
				return this._SelectedFilePathLine;
			}
			set
			{
				this._SelectedFilePathLine = value;
			}
		}

		public string SelectedFilePathHist
		{
			get
			{
				return this._SelectedFilePathHist;
			}
			set
			{
				this._SelectedFilePathHist = value;
			}
		}

		/// <summary>
		/// A null or empty path counts as not set, so clearing the text box and pressing OK turns
		/// this false.
		/// </summary>
		public bool LineHasFilePath
		{
			get
			{
				return !string.IsNullOrEmpty(this._SelectedFilePathLine);
			}
		}

		public bool HistHasFilePath
		{
			get
			{
				return !string.IsNullOrEmpty(this._SelectedFilePathHist);
			}
		}

		/// <summary>
		/// If setup throws, the flag stays false and the form disposes itself before the exception
		/// leaves the constructor.
		/// </summary>
		public GraphFileForm()
		{
			bool constructed = false;
			try
			{
				this.InitializeComponent();
				this.AddComponentsToLanguageManager();
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The base Dispose sits in a finally block, so it still runs if disposing the components
		/// throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					checked
					{
						if (this.components != null)
						{
							this.components.Dispose();
						}
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On finalization the child components are left alone and only the base cleanup
				// runs.
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Builds two rows of label, text box and Select button, with OK and Cancel at the bottom
		/// right. Because each of those two buttons carries a DialogResult, ShowDialog reports OK
		/// or Cancel to the caller.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox2 = new TextBox();
			this.graphfileInitHistlbl = new Label();
			this.graphfileBtnSelectInputHist = new Button();
			this.textBox1 = new TextBox();
			this.graphfileInitLinelbl = new Label();
			this.graphfileBtnSelectInputLine = new Button();
			this.graphfileBtnCancel = new Button();
			this.graphfileBtnOk = new Button();
			this.SuspendLayout();
			checked
			{
				this.textBox2.BackColor = SystemColors.Window;
				this.textBox2.Location = new Point(12, 74);
				this.textBox2.Name = "textBox2";
				this.textBox2.Size = new Size(322, 20);
				this.textBox2.TabIndex = 19;
				this.graphfileInitHistlbl.AutoSize = true;
				this.graphfileInitHistlbl.Location = new Point(9, 56);
				this.graphfileInitHistlbl.Name = "graphfileInitHistlbl";
				this.graphfileInitHistlbl.Size = new Size(136, 13);
				this.graphfileInitHistlbl.TabIndex = 18;
				this.graphfileInitHistlbl.Text = "Initialization file (Histogram):";
				this.graphfileBtnSelectInputHist.Location = new Point(337, 72);
				this.graphfileBtnSelectInputHist.Name = "graphfileBtnSelectInputHist";
				this.graphfileBtnSelectInputHist.Size = new Size(75, 23);
				this.graphfileBtnSelectInputHist.TabIndex = 20;
				this.graphfileBtnSelectInputHist.Text = "Select...";
				this.graphfileBtnSelectInputHist.Click += new EventHandler(this.btnSelectInputHist_Click);
				this.textBox1.BackColor = SystemColors.Window;
				this.textBox1.Location = new Point(12, 24);
				this.textBox1.Name = "textBox1";
				this.textBox1.Size = new Size(322, 20);
				this.textBox1.TabIndex = 16;
				this.graphfileInitLinelbl.AutoSize = true;
				this.graphfileInitLinelbl.Location = new Point(9, 6);
				this.graphfileInitLinelbl.Name = "graphfileInitLinelbl";
				this.graphfileInitLinelbl.Size = new Size(109, 13);
				this.graphfileInitLinelbl.TabIndex = 15;
				this.graphfileInitLinelbl.Text = "Initialization file (Line):";
				this.graphfileBtnSelectInputLine.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
				this.graphfileBtnSelectInputLine.Location = new Point(337, 22);
				this.graphfileBtnSelectInputLine.Name = "graphfileBtnSelectInputLine";
				this.graphfileBtnSelectInputLine.Size = new Size(75, 23);
				this.graphfileBtnSelectInputLine.TabIndex = 14;
				this.graphfileBtnSelectInputLine.Text = "Select...";
				this.graphfileBtnSelectInputLine.UseVisualStyleBackColor = true;
				this.graphfileBtnSelectInputLine.Click += new EventHandler(this.btnSelectInput_Click);
				this.graphfileBtnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
				this.graphfileBtnCancel.DialogResult = DialogResult.Cancel;
				this.graphfileBtnCancel.Location = new Point(337, 115);
				this.graphfileBtnCancel.Name = "graphfileBtnCancel";
				this.graphfileBtnCancel.Size = new Size(75, 23);
				this.graphfileBtnCancel.TabIndex = 13;
				this.graphfileBtnCancel.Text = "Cancel";
				this.graphfileBtnCancel.UseVisualStyleBackColor = true;
				this.graphfileBtnCancel.Click += new EventHandler(this.btnCancel_Click);
				this.graphfileBtnOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
				this.graphfileBtnOk.DialogResult = DialogResult.OK;
				this.graphfileBtnOk.Location = new Point(258, 115);
				this.graphfileBtnOk.Name = "graphfileBtnOk";
				this.graphfileBtnOk.Size = new Size(75, 23);
				this.graphfileBtnOk.TabIndex = 12;
				this.graphfileBtnOk.Text = "OK";
				this.graphfileBtnOk.UseVisualStyleBackColor = true;
				this.graphfileBtnOk.Click += new EventHandler(this.btnOk_Click);
				this.AutoScaleDimensions = new SizeF(6f, 13f);
				this.AutoScaleMode = AutoScaleMode.Font;
				base.ClientSize = new Size(422, 144);
				base.Controls.Add(this.textBox2);
				base.Controls.Add(this.graphfileInitHistlbl);
				base.Controls.Add(this.graphfileBtnSelectInputHist);
				base.Controls.Add(this.textBox1);
				base.Controls.Add(this.graphfileInitLinelbl);
				base.Controls.Add(this.graphfileBtnSelectInputLine);
				base.Controls.Add(this.graphfileBtnCancel);
				base.Controls.Add(this.graphfileBtnOk);
				base.Location = new Point(337, 72);
				base.Name = "GraphFileForm";
				this.Text = "Graph Files";
				base.Load += new EventHandler(this.GraphFileForm_Load);
				this.ResumeLayout(false);
				this.PerformLayout();
			}
		}

		/// <summary>
		/// Every control is registered before ApplyLng runs, so the current language reaches all of
		/// them at once.
		/// </summary>
		private void AddComponentsToLanguageManager()
		{
			// The form and its labels and buttons are registered, but the two text boxes are not,
			// so path text is never passed to the language manager.
			Languages.AddComponent(this);
			Languages.AddComponent(this.graphfileInitLinelbl);
			Languages.AddComponent(this.graphfileInitHistlbl);
			Languages.AddComponent(this.graphfileBtnSelectInputLine);
			Languages.AddComponent(this.graphfileBtnSelectInputHist);
			Languages.AddComponent(this.graphfileBtnOk);
			Languages.AddComponent(this.graphfileBtnCancel);
			Languages.ApplyLng();
		}

		private void btnSelectInput_Click(object sender, EventArgs e)
		{
			checked
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				openFileDialog.DefaultExt = ".txt";
				// The picker starts from the last path confirmed with OK, not from any unconfirmed
				// text in the box.
				openFileDialog.FileName = this.SelectedFilePathLine;
				// The filter has a single entry, so the picker lists only .txt files.
				openFileDialog.Filter = "Line graph initialization files (*.txt)|*.txt";
				openFileDialog.FilterIndex = 0;
				openFileDialog.Multiselect = false;
				// After the picker closes, the process's current directory is set back to what it
				// was, so relative paths elsewhere keep working.
				openFileDialog.RestoreDirectory = true;
				openFileDialog.Title = "Select an initialization file";
				// Cleared before the picker opens, so a cancelled pick leaves this empty rather
				// than holding an older choice.
				this._NewSelectedFilePathLine = string.Empty;
				// If the picker is cancelled, the text box keeps its previous contents.
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					this._NewSelectedFilePathLine = openFileDialog.FileName;
					this.textBox1.Text = this._NewSelectedFilePathLine;
				}
			}
		}

		private void btnSelectInputHist_Click(object sender, EventArgs e)
		{
			checked
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				openFileDialog.DefaultExt = ".txt";
				// Mirrors the line picker but reads the saved histogram path and fills textBox2.
				openFileDialog.FileName = this.SelectedFilePathHist;
				openFileDialog.Filter = "Histogram initialization files (*.txt)|*.txt";
				openFileDialog.FilterIndex = 0;
				openFileDialog.Multiselect = false;
				openFileDialog.RestoreDirectory = true;
				openFileDialog.Title = "Select an initialization file";
				this._NewSelectedFilePathHist = string.Empty;
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					this._NewSelectedFilePathHist = openFileDialog.FileName;
					this.textBox2.Text = this._NewSelectedFilePathHist;
				}
			}
		}

		/// <summary>
		/// The returned paths come from the text boxes, so typed paths count as well as picked
		/// ones.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			this.SelectedFilePathLine = this.textBox1.Text;
			this.SelectedFilePathHist = this.textBox2.Text;
			// The properties are set before Close, so a caller reading them after ShowDialog
			// returns OK sees the new values.
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// The path properties are not touched here, so they keep the values they had before
			// the form was shown.
			this.Close();
		}

		/// <summary>
		/// Callers must set both path properties before showing the form, because Load copies them
		/// into the boxes.
		/// </summary>
		private void GraphFileForm_Load(object sender, EventArgs e)
		{
			// A null property shows as an empty box, since a TextBox stores null text as an empty
			// string.
			this.textBox1.Text = this.SelectedFilePathLine;
			this.textBox2.Text = this.SelectedFilePathHist;
		}
	}
}

/*
 * A dialog that lists the stratification variables as checkboxes and the category variables in a
 * drop-down list. OK and Cancel close it through their DialogResult. The caller then reads
 * SelectedStratVars and SelectedCatVar. Texts come from LanguageString values.
 */
using Helper;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Histogram
{
	/// <summary>
	/// Asks which stratification variables to filter on and which category variable to show.
	/// </summary>
	public class HistogramDisplayParameters : Form
	{
		private static LanguageString TitleText = new LanguageString("Histogram variables", "Variables de l'histogramme");
		private static LanguageString StratText = new LanguageString("Stratification variables to filter on", "Variables de stratification à filtrer");
		private static LanguageString CatText = new LanguageString("Category variable", "Variable de catégorie");

		private Label stratLabel;
		private CheckedListBox stratList;
		private Label catLabel;
		private ComboBox catCombo;
		private Button okButton;
		private Button cancelButton;

		public HistogramDisplayParameters(List<string> possibleStrats, List<string> possibleCats)
		{
			InitializeComponent();
			foreach (string s in possibleStrats)
			{
				stratList.Items.Add(s);
			}
			foreach (string c in possibleCats)
			{
				catCombo.Items.Add(c);
			}
			// Preselects the first category when there is one; with none, SelectedCatVar is null.
			if (catCombo.Items.Count > 0)
			{
				catCombo.SelectedIndex = 0;
			}
		}

		public IEnumerable<string> SelectedStratVars
		{
			// Cast to string holds because only strings are added. The query is deferred, so it
			// reads the checked items when enumerated.
			get { return stratList.CheckedItems.Cast<string>(); }
		}

		public string SelectedCatVar
		{
			// Gives null when nothing is selected.
			get { return catCombo.SelectedItem as string; }
		}

		private void InitializeComponent()
		{
			this.stratLabel = new Label();
			this.stratList = new CheckedListBox();
			this.catLabel = new Label();
			this.catCombo = new ComboBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			// 
			// stratLabel
			// 
			this.stratLabel.Location = new Point(12, 9);
			this.stratLabel.Size = new Size(260, 20);
			this.stratLabel.Text = StratText.Value;
			// 
			// stratList
			// 
			this.stratList.CheckOnClick = true;
			this.stratList.Location = new Point(12, 32);
			this.stratList.Size = new Size(260, 94);
			// 
			// catLabel
			// 
			this.catLabel.Location = new Point(12, 135);
			this.catLabel.Size = new Size(260, 20);
			this.catLabel.Text = CatText.Value;
			// 
			// catCombo
			// 
			this.catCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.catCombo.Location = new Point(12, 158);
			this.catCombo.Size = new Size(260, 21);
			// 
			// okButton
			// 
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(56, 195);
			this.okButton.Size = new Size(75, 23);
			this.okButton.Text = LanguageString.OKText.Value;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(152, 195);
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.Text = LanguageString.CancelText.Value;
			// 
			// HistogramDisplayParameters
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(284, 230);
			this.Controls.Add(this.stratLabel);
			this.Controls.Add(this.stratList);
			this.Controls.Add(this.catLabel);
			this.Controls.Add(this.catCombo);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HistogramDisplayParameters";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = TitleText.Value;
			this.ResumeLayout(false);
		}
	}
}

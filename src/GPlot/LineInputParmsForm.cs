/*
 * Dialog that collects the settings for a line graph from an InputDataLine: a third stratifier, a
 * plot ID, a plot number and up to five entries from a species list. The selections cascade. Load
 * fills ThirdStratComboBox and selects its first entry. That handler fills Plot_idComboBox2, whose
 * handler fills comboBox1, whose handler fills checkedListBox1 and sets the year span. OK stores
 * the chosen plot number and checked entries and closes the dialog, Back sets Back2Flag, and the
 * caller reads the results through the read-only properties afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace GPlot
{
    /// <summary>
    /// Description résumée de Graphic_parms.
    /// </summary>
    public class LineInputParmsForm : System.Windows.Forms.Form
    {
        private Label linePlotIDlbl;
        private Label linePlotNmblbl;
        private ComboBox Plot_idComboBox2;
        private ComboBox comboBox1;
        private CheckedListBox plotNMBcheckedListBox;
        /// <summary>
        /// Source of every list in the dialog; each handler queries it with the strings currently
        /// selected in the boxes above it.
        /// </summary>
        private InputDataLine inputData;
        private CheckedListBox checkedListBox1;
        private Label lineCategorylbl;
        private Label lineStdDevlbl;
        private Button lineBtnOK;
        private Button lineBtnBack;
        private string thirdStratVar;
        /// <summary>
        /// Stays null until OK is pressed, then holds the Plot_idComboBox2 selection; Load resets
        /// it to null.
        /// </summary>
        private string plot_ID;
        /// <summary>
        /// Created in Load, so it is null before the form has loaded.
        /// </summary>
        private List<string> _PlotNums;
        private List<string> _speciesList;
        private GraphDetails.GraphTypeComputation typeComputation;
        private bool showErrorBars;
        /// <summary>
        /// Last year minus first year of the selected plot, as returned by GetYearList; years 1990
        /// and 2005 give 15.
        /// </summary>
        private int yrsIntrvl;
        private int errBarIntrvl;
        /// <summary>
        /// False from construction; only the Back button sets it to true, and the public setter
        /// lets the caller reset it.
        /// </summary>
        private bool back2Flag;
        private Label lineErrorBarlbl;
        private Label lineErrBarIntrvllbl;
        private Label lineThirdStratlbl;
        private ComboBox ThirdStratComboBox;
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region "Initialisation"
        /// <summary>
        /// Builds the designer controls, then the plot-number checked list in code, and registers
        /// captions with Languages. If any step throws, the half-built form is disposed before the
        /// exception is rethrown.
        /// </summary>
        public LineInputParmsForm(InputDataLine _inputData, GraphDetails.GraphTypeComputation _typeComputation)
        {
            //
            // Requis pour la prise en charge du concepteur Windows Forms
            //
            try
            {
                InitializeComponent();
                // Checked list of plot numbers for picking several replicas at once; it sits at
                // the same position as comboBox1.
                plotNMBcheckedListBox = new CheckedListBox();
                plotNMBcheckedListBox.CheckOnClick = true;
                plotNMBcheckedListBox.FormattingEnabled = true;
                plotNMBcheckedListBox.Location = new Point(39, 140);
                plotNMBcheckedListBox.Name = "plotNMBcheckedListBox";
                plotNMBcheckedListBox.Size = new Size(75, 70);
                plotNMBcheckedListBox.TabIndex = 8;
                plotNMBcheckedListBox.SelectedIndexChanged += new EventHandler(this.plotNMBcheckedListBox_SelectedIndexChanged);
                // Must follow InitializeComponent and the list creation so that the controls
                // passed to Languages already exist.
                AddComponentsToLanguageManager();
                typeComputation = _typeComputation;
                inputData = _inputData;
                back2Flag = false;
                _speciesList = new List<string>();
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }
        public string Plot_ID
        {
            get { return plot_ID; }
        }
        public bool Back2Flag
        {
            get { return back2Flag; }
            set { back2Flag = value; }
        }
        public string ThirdStrat
        {
            get { return thirdStratVar; }
        }
        public bool ShowErrorBars
        {
            get { return showErrorBars; }
        }
        public int ErrBarIntrvl
        {
            get { return errBarIntrvl; }
        }
        public int YrsIntrvl
        {
            get { return yrsIntrvl; }
        }
        /// <summary>
        /// After OK it holds one entry taken from comboBox1; the plot-number list handler instead
        /// rebuilds it with one entry per checked plot number.
        /// </summary>
        public List<string> PlotNums
        {
            get { return _PlotNums; }
        }
        public List<string> SpeciesList
        {
            get { return _speciesList; }
        }
#endregion "Initialisation"
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lineBtnOK = new System.Windows.Forms.Button();
            this.linePlotNmblbl = new System.Windows.Forms.Label();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.lineCategorylbl = new System.Windows.Forms.Label();
            this.lineBtnBack = new System.Windows.Forms.Button();
            this.linePlotIDlbl = new System.Windows.Forms.Label();
            this.Plot_idComboBox2 = new System.Windows.Forms.ComboBox();
            this.lineThirdStratlbl = new System.Windows.Forms.Label();
            this.ThirdStratComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(39, 140);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(114, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // lineBtnOK
            // 
            this.lineBtnOK.Enabled = false;
            this.lineBtnOK.Location = new System.Drawing.Point(39, 217);
            this.lineBtnOK.Name = "lineBtnOK";
            this.lineBtnOK.Size = new System.Drawing.Size(54, 22);
            this.lineBtnOK.TabIndex = 1;
            this.lineBtnOK.Text = "Ok";
            this.lineBtnOK.UseVisualStyleBackColor = true;
            this.lineBtnOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // linePlotNmblbl
            // 
            this.linePlotNmblbl.AutoSize = true;
            this.linePlotNmblbl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linePlotNmblbl.Location = new System.Drawing.Point(36, 125);
            this.linePlotNmblbl.Margin = new System.Windows.Forms.Padding(0);
            this.linePlotNmblbl.Name = "linePlotNmblbl";
            this.linePlotNmblbl.Size = new System.Drawing.Size(0, 13);
            this.linePlotNmblbl.TabIndex = 2;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(184, 25);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(134, 214);
            this.checkedListBox1.TabIndex = 3;
            this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            // 
            // lineCategorylbl
            // 
            this.lineCategorylbl.AutoSize = true;
            this.lineCategorylbl.Location = new System.Drawing.Point(181, 9);
            this.lineCategorylbl.Name = "lineCategorylbl";
            this.lineCategorylbl.Size = new System.Drawing.Size(79, 13);
            this.lineCategorylbl.TabIndex = 4;
            this.lineCategorylbl.Text = "VarCategName";
            // 
            // lineBtnBack
            // 
            this.lineBtnBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.lineBtnBack.Location = new System.Drawing.Point(99, 217);
            this.lineBtnBack.Name = "lineBtnBack";
            this.lineBtnBack.Size = new System.Drawing.Size(54, 22);
            this.lineBtnBack.TabIndex = 5;
            this.lineBtnBack.Text = "Back";
            this.lineBtnBack.UseVisualStyleBackColor = true;
            this.lineBtnBack.Click += new System.EventHandler(this.buttonBack2_Click);
            // 
            // linePlotIDlbl
            // 
            this.linePlotIDlbl.AutoSize = true;
            this.linePlotIDlbl.Location = new System.Drawing.Point(36, 68);
            this.linePlotIDlbl.Name = "linePlotIDlbl";
            this.linePlotIDlbl.Size = new System.Drawing.Size(0, 13);
            this.linePlotIDlbl.TabIndex = 7;
            // 
            // Plot_idComboBox2
            // 
            this.Plot_idComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Plot_idComboBox2.FormattingEnabled = true;
            this.Plot_idComboBox2.Location = new System.Drawing.Point(39, 84);
            this.Plot_idComboBox2.Name = "Plot_idComboBox2";
            this.Plot_idComboBox2.Size = new System.Drawing.Size(114, 21);
            this.Plot_idComboBox2.TabIndex = 6;
            this.Plot_idComboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // lineThirdStratlbl
            // 
            this.lineThirdStratlbl.AutoSize = true;
            this.lineThirdStratlbl.Location = new System.Drawing.Point(36, 19);
            this.lineThirdStratlbl.Name = "lineThirdStratlbl";
            this.lineThirdStratlbl.Size = new System.Drawing.Size(0, 13);
            this.lineThirdStratlbl.TabIndex = 9;
            // 
            // ThirdStratComboBox
            // 
            this.ThirdStratComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ThirdStratComboBox.FormattingEnabled = true;
            this.ThirdStratComboBox.Location = new System.Drawing.Point(39, 35);
            this.ThirdStratComboBox.Name = "ThirdStratComboBox";
            this.ThirdStratComboBox.Size = new System.Drawing.Size(114, 21);
            this.ThirdStratComboBox.TabIndex = 10;
            this.ThirdStratComboBox.SelectedIndexChanged += new System.EventHandler(this.ThirdStratComboBox_SelectedIndexChanged);
            // 
            // LineInputParmsForm
            // 
            this.AcceptButton = this.lineBtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.lineBtnBack;
            this.ClientSize = new System.Drawing.Size(354, 256);
            this.Controls.Add(this.ThirdStratComboBox);
            this.Controls.Add(this.lineThirdStratlbl);
            this.Controls.Add(this.linePlotNmblbl);
            this.Controls.Add(this.linePlotIDlbl);
            this.Controls.Add(this.Plot_idComboBox2);
            this.Controls.Add(this.lineBtnBack);
            this.Controls.Add(this.lineCategorylbl);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.lineBtnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(184, 25);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LineInputParmsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select";
            this.Load += new System.EventHandler(this.LineInputParmsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Registers the form and its captions with Languages, then ApplyLng applies the current
        /// language to everything registered.
        /// </summary>
        private void AddComponentsToLanguageManager()
        {
            Languages.AddComponent(this);
            Languages.AddComponent(linePlotIDlbl);
            Languages.AddComponent(linePlotNmblbl);
            Languages.AddComponent(lineCategorylbl);
            Languages.AddComponent(lineBtnOK);
            Languages.AddComponent(lineBtnBack);
            Languages.AddComponent(lineErrBarIntrvllbl);
            Languages.ApplyLng();
        }

        /// <summary>
        /// Labels the boxes, resets the outputs, sorts the data, then seeds the cascade by
        /// selecting the first third-stratifier entry.
        /// </summary>
        private void LineInputParmsForm_Load(object sender, EventArgs e)
        {
            Exception error = null;
            List<string> thirdStratList = null;
        
            try
            {
                //Obtenir les noms des variables Stratificatrices
                if (inputData.StratVarName.Count > 2)       // Présence stratificatrice 1 + ID + NMBR
                {   
                    // With three or more names, index 0 labels the third stratifier, 1 the plot ID
                    // and 2 the plot number. With two names, the number label is blanked; with
                    // one, only the stratifier label is set; with none, all labels keep their
                    // designer text.
                    lineThirdStratlbl.Text = inputData.StratVarName[0];                    
                    linePlotIDlbl.Text = inputData.StratVarName[1];
                    linePlotNmblbl.Text = inputData.StratVarName[2];
                }

                else if (inputData.StratVarName.Count > 1)  // Présence stratificatrice 2 + ID 
                {
                    lineThirdStratlbl.Text = inputData.StratVarName[0];
                    linePlotIDlbl.Text = inputData.StratVarName[1];
                    linePlotNmblbl.Text = "";
                }

                else if (inputData.StratVarName.Count > 0)
                {
                    lineThirdStratlbl.Text = inputData.StratVarName[0];
                    linePlotIDlbl.Text = "";
                    linePlotNmblbl.Text = "";
                }

                

                lineCategorylbl.Text = inputData.CategVarName;
            }
            catch (Exception ex)
            {
                // A labelling failure is shown to the user but does not stop Load; the lists below
                // are still filled.
                error = ex;
                System.Diagnostics.Debug.WriteLine(error.Message);
                MessageBox.Show(error.Message);
            }

            // Clears the outputs so each load begins with nothing chosen.
            _speciesList.Clear();
            _PlotNums = new List<string>();
            plot_ID = null;

            //Réordonner les dendro d'année en annees pour faire les courbes les unes après les autres et pas numero dendrometre année numero dendro année ...
            inputData.Sort_2();

            // comboBox1 is created in InitializeComponent but joins Controls only here. Its
            // presence on the form also lets checkedListBox1's handler enable OK when only a
            // single plot is chosen.
            this.Controls.Add(this.comboBox1);

            //Aucun tri espèce possible
            if (inputData.CategVarName == null)
            {
                // Without a category variable there is nothing to check. The list is hidden, OK is
                // enabled at once, and the width is cut to 175 so only the left column shows.
                checkedListBox1.Visible = false;
                lineBtnOK.Enabled = true;
                ClientSize = new Size(175, 256);
            }

            //Obtenir la liste des stratificatrices §
            thirdStratList = inputData.GetThirdStratList();

            ThirdStratComboBox.Items.Clear();
            foreach (string t in thirdStratList)
            {
                //Continuer la hiérarchie des stratificatrices
                ThirdStratComboBox.Items.Add(t);

            }

            // Setting SelectedIndex fires ThirdStratComboBox_SelectedIndexChanged, which starts
            // the cascade. With an empty list, every lower box stays empty.
            if (ThirdStratComboBox.Items.Count > 0)
            {
                //Définir la sélection des stratificatrices sur 0
                ThirdStratComboBox.SelectedIndex = 0;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            int i;
            List<string> plotList = null;

            thirdStratVar = ThirdStratComboBox.SelectedItem.ToString();
            plot_ID = Plot_idComboBox2.SelectedItem.ToString();

            // Repeats the query that comboBox2_SelectedIndexChanged used to fill comboBox1, so
            // comboBox1.SelectedIndex points at the same plot in this list. If the list is empty,
            // no plot or entry is recorded but the dialog still closes.
            plotList = inputData.GetPlotList(thirdStratVar, plot_ID);
            if (plotList.Count != 0)
            {
                _PlotNums.Add(plotList[comboBox1.SelectedIndex]);
                if (checkedListBox1.CheckedItems.Count != 0)
                {
                    for (i = 0; i <= checkedListBox1.CheckedItems.Count - 1; i++)
                    {
                        _speciesList.Add(checkedListBox1.CheckedItems[i].ToString()); //pour mapper sur la nature du labelbel des espèces
                    }
                }
            }

            this.Close();
        }

        /// <summary>
        /// Only sets the flag. The button's DialogResult of Cancel and its role as CancelButton
        /// close the dialog when it is shown modally.
        /// </summary>
        private void buttonBack2_Click(object sender, EventArgs e)
        {
            back2Flag = true;
        }

        /// <summary>
        /// A new plot number was chosen: reloads checkedListBox1 for the stratifier, plot ID and
        /// plot trio and recomputes yrsIntrvl.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string th = null;
            string pl_id = null;
            string pl = null;


            List<string> speciesList = null;
            Exception error = null;
            
            int y1 = 0;
            int y2 = 0;

            try
            {
                th = ThirdStratComboBox.SelectedItem.ToString();
                pl_id = Plot_idComboBox2.SelectedItem.ToString();
                pl = comboBox1.SelectedItem.ToString();
                // Cleared before the query so entries from the previous plot cannot remain if the
                // query throws.
                checkedListBox1.Items.Clear();

                speciesList = inputData.GetSpeciesList(th, pl_id, pl);
                try
                {
                    // Element 1 is treated as the end year and element 0 as the start year; a
                    // result of [1990, 2005] gives yrsIntrvl 15.
                    y2 = inputData.GetYearList(th, pl_id, comboBox1.SelectedItem.ToString())[1];
                    y1 = inputData.GetYearList(th, pl_id, comboBox1.SelectedItem.ToString())[0];
                }
                catch (Exception ex)
                {
                    // A year failure gets its own message. Whichever of y1 and y2 was not read
                    // stays 0, and the entry list below is still filled.
                    error = ex;
                    System.Diagnostics.Debug.WriteLine(error.Message);
                    MessageBox.Show("Attribution de l'intervalle d'année (yrsIntrvl) -> LineInputParmsForm::comboBox1_SelectedIndexChanged...  ");
                }
                yrsIntrvl = y2 - y1;

                if (speciesList.Count != 0)
                {
                    foreach (string s in speciesList)
                    {
                        checkedListBox1.Items.Add(s);
                    }
                    // Selecting an item fires checkedListBox1_SelectedIndexChanged. Nothing is
                    // checked yet, so OK is disabled while the list is visible.
                    checkedListBox1.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                error = ex;
                System.Diagnostics.Debug.WriteLine(error.Message);
                MessageBox.Show(error.Message);
            }
            
        }

        /// <summary>
        /// Keeps at most five entries checked and decides whether OK is enabled.
        /// </summary>
        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (checkedListBox1.CheckedItems.Count > 5)
            {
                // Unchecks the oldest checked entry unless that entry is the one just selected, in
                // which case the last checked one is dropped. For example, with A to E checked,
                // clicking F unchecks A.
                if (checkedListBox1.SelectedIndex != checkedListBox1.Items.IndexOf(checkedListBox1.CheckedItems[0]))
                {
                    checkedListBox1.SetItemCheckState(checkedListBox1.Items.IndexOf(checkedListBox1.CheckedItems[0]), CheckState.Unchecked);
                }
                else
                {
                    checkedListBox1.SetItemCheckState(checkedListBox1.Items.IndexOf(checkedListBox1.CheckedItems[checkedListBox1.CheckedItems.Count - 1]), CheckState.Unchecked);
                }
            }

            // OK needs at least one checked entry, plus either comboBox1 on the form (added in
            // Load) or more than one checked plot number.
            if ((plotNMBcheckedListBox.CheckedItems.Count > 1 || this.Controls.Contains(comboBox1)) && checkedListBox1.CheckedItems.Count > 0)
            {
                lineBtnOK.Enabled = true;
            }
            else if (checkedListBox1.Visible)
            {
                lineBtnOK.Enabled = false;
            }
        }

        /// <summary>
        /// A new plot ID was chosen: refills comboBox1 with its plots.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Exception error = null;
            List<string> plotList = null;

            string pl_id = null;
            string th = null;
            
            try
            {
                pl_id = Plot_idComboBox2.SelectedItem.ToString();
                th = ThirdStratComboBox.SelectedItem.ToString();

                
                plotList = inputData.GetPlotList(th, pl_id);

                comboBox1.Items.Clear();
                // Entries depend on the plot number, so they are cleared along with the old plots.
                checkedListBox1.Items.Clear();
                if (plotList.Count != 0)
                {
                    foreach (string p in plotList)
                    {
                        comboBox1.Items.Add(p);
                    }
                    // Fires comboBox1_SelectedIndexChanged, which loads entries for the first
                    // plot.
                    comboBox1.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                error = ex;
                System.Diagnostics.Debug.WriteLine(error.Message);
                MessageBox.Show(error.Message);
            }
            

            
        }

        /// <summary>
        /// Rebuilds _PlotNums and checkedListBox1 from every checked plot number, keeping earlier
        /// checks where the entries still exist.
        /// </summary>
        private void plotNMBcheckedListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            string pl_id = null;
            List<string> speciesList = null;
            IEnumerator selectedItemsE = null;
            List<string> selectedItems = null;
            string species = null;
            int yr, yrMax;
            
            String thirdStrat = null;


            thirdStrat = ThirdStratComboBox.SelectedItem.ToString();
            pl_id = Plot_idComboBox2.SelectedItem.ToString();

            _PlotNums.Clear();

            // Snapshot of the checked entries, taken because the list is cleared below.
            selectedItems = new List<string>();
            selectedItemsE = checkedListBox1.CheckedItems.GetEnumerator();
            try
            {
                while (selectedItemsE.MoveNext())
                {
                    species = (string)selectedItemsE.Current;
                    selectedItems.Add(species); //pour mapper sur la nature du labelbel des espèc
                }
            }
            finally
            {
                // Disposes the enumerator only when it implements IDisposable.
                if (selectedItemsE is IDisposable)
                {
                    (selectedItemsE as IDisposable).Dispose();
                }
            }
            //Traiter les espèces access
            checkedListBox1.Items.Clear();

            if (plotNMBcheckedListBox.CheckedItems.Count > 0)
            {
                // Builds the union of entries over all checked plots; the Contains test skips
                // duplicates, so plots with {A,B} and {B,C} give A, B, C.
                for (i = 0; i < plotNMBcheckedListBox.CheckedItems.Count; i++)
                {
                    //sélection multiple de plusieurs réplicas d'une parcelle
                    //Selectionner les PL_NMB que l'on désire
                    _PlotNums.Add(plotNMBcheckedListBox.CheckedItems[i].ToString()); //pour mapper sur la nature du labelbelde Plot
                
                    //Obtenir la liste des plot_numb qui correspondent à la sélection du plot_id
                    //Obtenir les espèces contenues dans chaque parcelle (liée à l'axe stratificateur ici)
                    speciesList = inputData.GetSpeciesList(thirdStrat, pl_id, plotNMBcheckedListBox.CheckedItems[i].ToString());
                    yr = inputData.GetYearList(thirdStrat, pl_id, plotNMBcheckedListBox.CheckedItems[i].ToString())[1] - inputData.GetYearList(thirdStrat, pl_id, plotNMBcheckedListBox.CheckedItems[i].ToString())[0];
                    yrMax = inputData.GetYearList(thirdStrat, pl_id, plotNMBcheckedListBox.CheckedItems[i].ToString())[1];
                    // Overwritten on every pass, so the span of the last checked plot is the one
                    // kept.
                    yrsIntrvl = yr;
                    //Ajout des espèces à checklistbox
                    foreach (string it in speciesList)
                    {
                        // si l'espèce n'est pas déjà dans la checelistbox
                        if (!checkedListBox1.Items.Contains(it))
                        {
                            // on l'ajoute
                            checkedListBox1.Items.Add(it);
                        }
                    }
                }
                // Re-checks remembered entries that are still present; entries that no longer
                // appear are dropped.
                foreach (string its in selectedItems)
                {
                    if (checkedListBox1.Items.Contains(its))
                    {
                        int index = checkedListBox1.Items.IndexOf(its);
                        checkedListBox1.SetItemChecked(index, true);
                    }
                }
            }

            // This path requires at least two checked plot numbers and one checked entry.
            if (plotNMBcheckedListBox.CheckedItems.Count > 1 && checkedListBox1.CheckedItems.Count > 0)
            {
                lineBtnOK.Enabled = true;
            }
            else
            {
                lineBtnOK.Enabled = false;
            }
        }
        /// <summary>
        /// A new third stratifier was chosen: refills the plot IDs, clears the plot and entry
        /// lists, and selects the first plot ID to continue the cascade.
        /// </summary>
        private void ThirdStratComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            Exception error = null;
            List<string> plot_IDList = null;
            string  th = null;
            
            try
            {
                th = ThirdStratComboBox.SelectedItem.ToString();
                

                plot_IDList = inputData.GetPlot_idList(th);

                Plot_idComboBox2.Items.Clear();
                comboBox1.Items.Clear();
                checkedListBox1.Items.Clear();
                if (plot_IDList.Count != 0)
                {
                    foreach (string p in plot_IDList)
                    {
                        Plot_idComboBox2.Items.Add(p);
                    }
                    Plot_idComboBox2.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                error = ex;
                System.Diagnostics.Debug.WriteLine(error.Message);
                MessageBox.Show(error.Message);
            }
        }
    }
}

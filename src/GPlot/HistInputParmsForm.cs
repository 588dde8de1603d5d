/*
 * Shows a fixed dialog for picking a plot ID, one or more plot numbers, a year and a species from
 * an InputDataHist. After OK closes it, the choices are read through read-only properties. The
 * lists cascade: Load fills the plot IDs and selects the first, which refills the plot numbers,
 * whose change rebuilds the years, whose selection rebuilds the species. The GraphTypeComputation
 * given to the constructor decides which plot-number control goes on the form: a single-choice
 * list for StatDistAverage, or a checked list plus a standard deviation box for Average. The OK
 * button is enabled or disabled each time the year list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Helper;
using System.Linq;

namespace GPlot
{
    public class HistInputParmsForm : Form
    {

        /// <summary>
        /// Source of the plot IDs, plot numbers, years, species and error values; Sort is called on
        /// it in Load before any list is read.
        /// </summary>
        InputDataHist inputDataHist;
        /// <summary>
        /// Set only by the OK handler, so it stays null when Cancel closes the form.
        /// </summary>
        string plot_ID=null;
        /// <summary>
        /// Created in the Load handler, so PlotNums is null before the form loads. In Average mode
        /// it mirrors the checked plots; in StatDistAverage the OK handler adds the one chosen
        /// plot.
        /// </summary>
        private List<int> selectedPlotNums;
        /// <summary>
        /// Stays 0 unless OK runs with a year selected and a non-empty plot list for the chosen
        /// plot ID.
        /// </summary>
        int year;
        string species;
        /// <summary>
        /// Decides which plot-number control goes on the form and how the handlers read it; modes
        /// other than Average and StatDistAverage add neither control.
        /// </summary>
        private GraphDetails.GraphTypeComputation typeComputation;

        /// <summary>
        /// Copied from the check box on OK only when that box is on the form, otherwise it stays
        /// false.
        /// </summary>
        private bool showErrorBars = false;
        public bool ShowErrorBars { get { return showErrorBars; } }

        private ComboBox comboBox4;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private Label histPlotIDlbl;
        private Label histPlotNbmlbl;
        private Label histYearlbl;
        private Label histSpecieslbl;
        private Button histBtnOK;
        private CheckBox histStdDevchb;
        private Button histBtnCancel;
        private CheckedListBox plotNMBcheckedListBox;
        private System.ComponentModel.Container components;

        public string Plot_ID
        {
            get { return plot_ID;}
        }
        public List<int> PlotNums
        {
            get { return selectedPlotNums; }
        }
        public int Year
        {
            get { return year; }
        }
        public string Species
        {
            get { return species; }
        }


        /// <summary>
        /// Builds the checked list, the Cancel button and the standard deviation box in code. Only
        /// Cancel is added to the form here; the Load handler adds the other two according to the
        /// computation type. The checked list sits at the same spot as comboBox1, since only one of
        /// them is ever added.
        /// </summary>
        public HistInputParmsForm(InputDataHist _inputDataHist,GraphDetails.GraphTypeComputation _typeComputation)
        {
            InitializeComponent();

            plotNMBcheckedListBox = new CheckedListBox();
            plotNMBcheckedListBox.CheckOnClick = true;
            plotNMBcheckedListBox.FormattingEnabled = true;
            plotNMBcheckedListBox.Location = new Point(23, 75);
            plotNMBcheckedListBox.Name = "plotNMBcheckedListBox";
            plotNMBcheckedListBox.Size = new Size(75, 70);
            plotNMBcheckedListBox.TabIndex = 8;
            // Changing the selection in the checked list rebuilds the year list through the same
            // handler that comboBox1 uses.
            plotNMBcheckedListBox.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);

            this.histBtnCancel = new System.Windows.Forms.Button();
            this.histBtnCancel.Location = new Point(190, 145);
            this.histBtnCancel.Name = "histBtnCancel";
            this.histBtnCancel.Size = new System.Drawing.Size(90, 23);
            this.histBtnCancel.TabIndex = 4;
            this.histBtnCancel.Text = "Cancel";
            this.histBtnCancel.UseVisualStyleBackColor = true;
            this.histBtnCancel.Click += new System.EventHandler(histBtnCancel_Click);
            this.Controls.Add(this.histBtnCancel);

            this.histStdDevchb = new System.Windows.Forms.CheckBox();
            this.histStdDevchb.AutoSize = true;
            this.histStdDevchb.Location = new System.Drawing.Point(124, 113);
            this.histStdDevchb.Name = "histStdDevchb";
            this.histStdDevchb.Size = new System.Drawing.Size(115, 17);
            this.histStdDevchb.TabIndex = 9;
            this.histStdDevchb.Text = "Standard deviation";
            this.histStdDevchb.UseVisualStyleBackColor = true;

            // Registers the form, its labels and the OK button with Languages, then applies the
            // current language to them.
            AddComponentsToLanguageManager();

            this.typeComputation = _typeComputation;
            this.inputDataHist = _inputDataHist;
        }


        private void DisposeComponents()
        {
            if (this.components != null)
            {
                System.IDisposable disposable = this.components;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes the component container before the base form; the finally block makes the base
        /// disposal run even if that step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Creates the fixed controls. comboBox1 is built here but is not added to the form; the
        /// Load handler adds it in StatDistAverage mode. OK starts disabled until the cascade finds
        /// years and species.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.histPlotNbmlbl = new System.Windows.Forms.Label();
            this.histYearlbl = new System.Windows.Forms.Label();
            this.histBtnOK = new System.Windows.Forms.Button();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.histSpecieslbl = new System.Windows.Forms.Label();
            this.histPlotIDlbl = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(23, 75);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(68, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(124, 31);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(68, 21);
            this.comboBox2.TabIndex = 1;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // histPlotNbmlbl
            // 
            this.histPlotNbmlbl.AutoSize = true;
            this.histPlotNbmlbl.Location = new System.Drawing.Point(20, 59);
            this.histPlotNbmlbl.Name = "histPlotNbmlbl";
            this.histPlotNbmlbl.Size = new System.Drawing.Size(69, 13);
            this.histPlotNbmlbl.TabIndex = 2;
            this.histPlotNbmlbl.Text = "Plot number: ";
            this.histPlotNbmlbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // histYearlbl
            // 
            this.histYearlbl.AutoSize = true;
            this.histYearlbl.Location = new System.Drawing.Point(121, 15);
            this.histYearlbl.Name = "histYearlbl";
            this.histYearlbl.Size = new System.Drawing.Size(35, 13);
            this.histYearlbl.TabIndex = 3;
            this.histYearlbl.Text = "Year: ";
            this.histYearlbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // histBtnOK
            // 
            this.histBtnOK.Enabled = false;
            this.histBtnOK.Location = new System.Drawing.Point(124, 145);
            this.histBtnOK.Name = "histBtnOK";
            this.histBtnOK.Size = new System.Drawing.Size(60, 23);
            this.histBtnOK.TabIndex = 4;
            this.histBtnOK.Text = "Ok";
            this.histBtnOK.UseVisualStyleBackColor = true;
            this.histBtnOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(124, 75);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(138, 21);
            this.comboBox3.TabIndex = 5;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // histSpecieslbl
            // 
            this.histSpecieslbl.AutoSize = true;
            this.histSpecieslbl.Location = new System.Drawing.Point(121, 59);
            this.histSpecieslbl.Name = "histSpecieslbl";
            this.histSpecieslbl.Size = new System.Drawing.Size(51, 13);
            this.histSpecieslbl.TabIndex = 6;
            this.histSpecieslbl.Text = "Species: ";
            this.histSpecieslbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // histPlotIDlbl
            // 
            this.histPlotIDlbl.AutoSize = true;
            this.histPlotIDlbl.Location = new System.Drawing.Point(20, 15);
            this.histPlotIDlbl.Name = "histPlotIDlbl";
            this.histPlotIDlbl.Size = new System.Drawing.Size(45, 13);
            this.histPlotIDlbl.TabIndex = 8;
            this.histPlotIDlbl.Text = "Plot ID: ";
            this.histPlotIDlbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(23, 31);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(70, 21);
            this.comboBox4.TabIndex = 7;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // HistInputParmsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(297, 180);
            this.Controls.Add(this.histPlotIDlbl);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.histSpecieslbl);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.histBtnOK);
            this.Controls.Add(this.histYearlbl);
            this.Controls.Add(this.histPlotNbmlbl);
            this.Controls.Add(this.comboBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HistInputParmsForm";
            this.ShowInTaskbar = false;
            this.Text = "Select";
            this.Load += new System.EventHandler(this.HistInputParmsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void AddComponentsToLanguageManager()
        {
            Languages.AddComponent(this);
            Languages.AddComponent(this.histPlotIDlbl);
            Languages.AddComponent(this.histPlotNbmlbl);
            Languages.AddComponent(this.histYearlbl);
            Languages.AddComponent(this.histSpecieslbl);
            Languages.AddComponent(this.histBtnOK);
            Languages.ApplyLng();
        }

        /// <summary>
        /// Reads the choices into the fields and closes the form. The plot ID is always taken. Year
        /// and species are taken only when the chosen plot ID has plot numbers and the matching
        /// list has a selection; otherwise they keep their earlier values.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            List<int> groupPlotNums = null;
            plot_ID = comboBox4.SelectedItem.ToString();
            groupPlotNums = inputDataHist.GetPlotList(plot_ID);

            // The check box is on the form in Average mode, and in StatDistAverage only after a
            // non-zero error value was found.
            if (this.Controls.Contains(histStdDevchb))
            {
                showErrorBars = histStdDevchb.Checked;
            }

            if (groupPlotNums.Count != 0)
            {

                // In Average mode selectedPlotNums has already been filled from the checked items by
                // comboBox1_SelectedIndexChanged.
                if (typeComputation == GraphDetails.GraphTypeComputation.StatDistAverage)
                {
                    // Maps the selected position back to a plot number, relying on comboBox1
                    // listing GetPlotList in the same order.
                    selectedPlotNums.Add(groupPlotNums[comboBox1.SelectedIndex]);
                }

                if (comboBox2.SelectedIndex != -1)
                {
                    year = int.Parse(comboBox2.SelectedItem.ToString());
                    
                }
                if (comboBox3.SelectedIndex != -1)
                {
                    species = comboBox3.SelectedItem.ToString();
                }
            }


            this.Close();

        }

        private void histBtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs before the form is shown. Selecting the first plot ID at the end starts the cascade
        /// that fills every other list, so GetPlot_IDList must return at least one entry.
        /// </summary>
        private void HistInputParmsForm_Load(object sender, EventArgs e)
        {
            List<string> PlotIDs = new List<string>();
            selectedPlotNums = new List<int>();
            inputDataHist.Sort();


            // Only one plot-number control is placed on the form, chosen by the computation type.
            if (typeComputation == GraphDetails.GraphTypeComputation.StatDistAverage)
            {
                this.Controls.Add(this.comboBox1);
            }
            else if (typeComputation == GraphDetails.GraphTypeComputation.Average)
            {
                this.Controls.Add(this.plotNMBcheckedListBox);
                this.Controls.Add(this.histStdDevchb);
            }

            comboBox4.Items.Clear();
            PlotIDs = inputDataHist.GetPlot_IDList();
            foreach (string plotId in PlotIDs)
            {
                comboBox4.Items.Add(plotId);
            }
            comboBox4.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the year list for the chosen plot or plots and updates the OK button. In
        /// Average mode it also refills selectedPlotNums from the checked items. The range runs
        /// from the earliest first year to the largest value stored under the plot numbers: plot 1
        /// starting at 10 and storing 20, with plot 2 starting at 15 and storing 30, gives 10 to
        /// 30.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string pl_id = null;
            // minYear starts above any year and maxYear at 0, so with nothing checked the loop
            // below adds no years.
            int maxYear = 0, minYear = int.MaxValue, yearStep;
            System.Collections.IEnumerator ienumerator = null;
            List<int> pl_num = null;

            pl_id = comboBox4.SelectedItem.ToString();
            pl_num = inputDataHist.GetPlotList(pl_id);

            // Remembers the year position so that it survives the rebuild below.
            int originalindex = 0;
            if (comboBox2.SelectedIndex != -1)
            {
                originalindex = comboBox2.SelectedIndex;
            }
            comboBox2.Items.Clear();
            

            if (typeComputation == GraphDetails.GraphTypeComputation.Average)
            {
                selectedPlotNums.Clear();
                ienumerator = plotNMBcheckedListBox.CheckedItems.GetEnumerator();
                try
                {
                    while (ienumerator.MoveNext())
                    {
                        int plot = (int) ienumerator.Current;
                        selectedPlotNums.Add(plot);
                        if (inputDataHist.getPlotsInfos()[pl_id][plot] > maxYear)
                        {
                            maxYear = inputDataHist.getPlotsInfos()[pl_id][plot];
                        }
                        if (inputDataHist.GetYearList(pl_id, plot)[0] < minYear)
                        {
                            minYear = inputDataHist.GetYearList(pl_id, plot)[0];
                        }
                    }
                }
                finally
                {
                    System.IDisposable ds = ienumerator as System.IDisposable;
                    if (ds != null)
                    {
                        ds.Dispose();
                    }
                }
            }
            else
            {
                // In StatDistAverage the range comes from the single plot chosen in comboBox1.
                maxYear = inputDataHist.getPlotsInfos()[pl_id][int.Parse(comboBox1.SelectedItem.ToString())];
                minYear = inputDataHist.GetYearList(pl_id, int.Parse(comboBox1.SelectedItem.ToString()))[0];
            }

            // The step between listed years is the plot ID's entry under key -999.
            yearStep = inputDataHist.getPlotsInfos()[pl_id][-999];
            // Years run from minYear to maxYear in steps of yearStep. Example: min 10, max 30, step 5
            // gives 10, 15, 20, 25, 30.
            for (int listedYear = minYear; listedYear <= maxYear; listedYear += yearStep)
            {
                comboBox2.Items.Add(listedYear);
            }

            // Restores the earlier year position if the new list is long enough, else selects the
            // last year. For example, position 4 with a new list of 3 years selects position 2.
            // Setting it fires the comboBox2 handler, which refills the species before the check
            // below counts them.
            if (comboBox2.Items.Count > originalindex)
            {
                comboBox2.SelectedIndex = originalindex;
            }
            else if (comboBox2.Items.Count > 0)
            {
                comboBox2.SelectedIndex = comboBox2.Items.Count - 1;
            }
            
            // Average mode needs at least two checked plots plus years and species.
            // StatDistAverage needs plot IDs, years and species.
            if ((typeComputation == GraphDetails.GraphTypeComputation.Average && plotNMBcheckedListBox.CheckedItems.Count > 1 && comboBox2.Items.Count > 0 && comboBox3.Items.Count > 0) ||
                    (typeComputation == GraphDetails.GraphTypeComputation.StatDistAverage && comboBox2.Items.Count > 0 && comboBox3.Items.Count > 0 && comboBox4.Items.Count > 0))
            {
                histBtnOK.Enabled = true;
            }
            else
            {
                histBtnOK.Enabled = false;

            }
        }

        /// <summary>
        /// Rebuilds the species list for the selected year. It keeps the earlier species by name if
        /// it is still listed, else selects the first one.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            string pl_id = null;
            string selectedSpecies = null;
            System.Collections.IEnumerator ienumerator = null;
            List<int> groupPlotNums = null;
            List<string> speciesList = null ;
            List<int> yearList = null;




            pl_id = comboBox4.SelectedItem.ToString();

            if (comboBox3.SelectedIndex != -1)
            {
                selectedSpecies = comboBox3.SelectedItem.ToString();
            }
            comboBox3.Items.Clear();
           
            // Average mode lists the union of species across all checked plots for the listed year
            // value, each name once.
            if (typeComputation == GraphDetails.GraphTypeComputation.Average)
            {
                ienumerator = plotNMBcheckedListBox.CheckedItems.GetEnumerator();
                try
                {
                    while (ienumerator.MoveNext())
                    {
                        int plot = (int) ienumerator.Current;
                        speciesList = inputDataHist.GetSpeciesList(pl_id, plot, int.Parse(comboBox2.SelectedItem.ToString()));
                        foreach (string speciesName in speciesList)
                        {
                            if (!comboBox3.Items.Contains(speciesName))
                            {
                                comboBox3.Items.Add(speciesName);
                            }
                        }
                    }
                }
                finally
                {
                    System.IDisposable ds = ienumerator as System.IDisposable;
                    if (ds != null)
                    {
                        ds.Dispose();
                    }
                }
            }
            else
            {
                groupPlotNums = inputDataHist.GetPlotList(pl_id);


                // This branch looks the year up by the position of comboBox2 in the plot's own
                // year list, not by parsing the listed value.
                yearList = inputDataHist.GetYearList(pl_id, groupPlotNums[comboBox1.SelectedIndex]);
                

                comboBox3.Items.Clear();
                speciesList = inputDataHist.GetSpeciesList(pl_id, groupPlotNums[comboBox1.SelectedIndex], yearList[comboBox2.SelectedIndex]);
                foreach (string speciesName in speciesList)
                {
                    comboBox3.Items.Add(speciesName);
                }

                    
                


            }
            if (selectedSpecies != null && comboBox3.Items.Contains(selectedSpecies))
            {
                comboBox3.SelectedIndex = comboBox3.Items.IndexOf(selectedSpecies);
            }
            else if (comboBox3.Items.Count > 0)
            {
                comboBox3.SelectedIndex = 0;
            }

        }
        /// <summary>
        /// Clears the lists that depend on the plot ID and refills the plot numbers; selecting the
        /// first entry starts the year rebuild. In Average mode this selection does not check an
        /// item, so the year list starts empty and OK stays disabled until plots are checked.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {

            List<int> groupPlotNums = null;
            string pl_id = null;


            pl_id = comboBox4.SelectedItem.ToString();
            // comboBox1 is on the form only in StatDistAverage mode.
            if (this.Controls.Contains(this.comboBox1))
            {
                comboBox1.Items.Clear();
            }
            comboBox2.Items.Clear();
            comboBox3.Items.Clear();

            groupPlotNums = inputDataHist.GetPlotList(pl_id);
            if (typeComputation == GraphDetails.GraphTypeComputation.StatDistAverage)
            {
                foreach (int plotNum in groupPlotNums)
                {
                    comboBox1.Items.Add(plotNum);
                }
                comboBox1.SelectedIndex = 0;
            }
            else if (typeComputation == GraphDetails.GraphTypeComputation.Average)
            {
                plotNMBcheckedListBox.Items.Clear();
                foreach (int plotNum in groupPlotNums)
                {
                    plotNMBcheckedListBox.Items.Add(plotNum);
                }
                plotNMBcheckedListBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// In StatDistAverage mode, adds the standard deviation box when any error value for the
        /// chosen plot, year and species is non-zero. Nothing here removes it, so once added it
        /// stays for later selections. In Average mode the Load handler has already added it.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            string plot_id = null;
            string species = null;
            double[] errlist = null;
            int k;


            if (typeComputation == GraphDetails.GraphTypeComputation.StatDistAverage)
            {
                int year;
                int plotNum;
                plot_id = comboBox4.SelectedItem.ToString();
                species = comboBox3.SelectedItem.ToString();
                plotNum = int.Parse(comboBox1.SelectedItem.ToString());
                year = int.Parse(comboBox2.SelectedItem.ToString());
                errlist = inputDataHist.GetErrList(plot_id, plotNum, year, species);
                for (k = 0; k < errlist.Length; k+=1)
                {
                    if (errlist[k] != 0)
                    {
                        this.Controls.Add(this.histStdDevchb);
                        break; 
                    }
                }
            }
        }



    }
}

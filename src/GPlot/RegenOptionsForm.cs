/*
 * Loads a tab-separated species table into PlotsInfos, keyed by plot ID and then by plot number,
 * with a list of species records for each number. The user edits each species' seed, stocking and
 * sprouting values one plot at a time. Load fills the plot ID list and selects its first entry,
 * which fills the plot number list and selects its first entry, which in turn builds one row of
 * controls per species. Each editor writes its value straight into the matching record, found
 * through the two combo boxes' current selections and the species code stored on the control. OK
 * rewrites the whole file from PlotsInfos, while Cancel closes and leaves the file as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;

using System.Windows.Forms;

namespace GPlot
{
    /// <summary>
    /// regeneration options form
    /// allow the user to set species parameters: seed, stocking and sprouting
    /// </summary>
    public partial class RegenOptionsForm : Form
    {
        /// <summary>
        /// Both combo boxes must keep a selection while rows exist, because every ValueChanged
        /// reads them again to find the record it edits.
        /// </summary>
        private System.Windows.Forms.ComboBox plotIDcmbbx;
        private System.Windows.Forms.Label regenoptionformPlotIDlbl;
        private System.Windows.Forms.ComboBox plotNMBcmbbx;
        private System.Windows.Forms.Label regenoptionformPlotNMBlbl;
        private System.Windows.Forms.Label regenoptionformSpecieslbl;
        private System.Windows.Forms.Label regenoptionformSeedlbl;
        private System.Windows.Forms.Label regenoptionformStockinglbl;
        /// <summary>
        /// speciesPnl, seedPnl, stockingPnl and sproutingPnl form four columns, rebuilt for each
        /// plot number with one control per species at the same y.
        /// </summary>
        private System.Windows.Forms.Panel speciesPnl;
        private System.Windows.Forms.Panel seedPnl;
        /// <summary>
        /// Docked to the bottom of the form, it holds the OK and Cancel buttons.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button regenoptformBtnOK;
        private System.Windows.Forms.Button regenoptformBtnCancel;
        private System.Windows.Forms.Panel sproutingPnl;
        private System.Windows.Forms.Label regenoptionformSproutinglbl;
        private System.Windows.Forms.Panel stockingPnl;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Path of the species table; Load reads it and savePlotsInfos overwrites it.
        /// </summary>
        string initPathSim = "";
        /// <summary>
        /// Passed to Languages.getSpeciesName to choose how each species label is written.
        /// </summary>
        string speciesNameType = "";
        /// <summary>
        /// Built in Load, and the combo boxes get their items only from it, so no selection handler
        /// can run before it is filled.
        /// </summary>
        Dictionary<string, Dictionary<int,List<speciesInfos>>> PlotsInfos; //dicfionnaire of Plot info : one per PlotID <= one per plotNumber <= one fon each species

        /// <summary>
        /// One record per species for a given plot and plot number; this form edits only seed,
        /// stocking and sprouting.
        /// </summary>
        public class speciesInfos               //one per species
        {
            /// <summary>
            /// Also stored as each editor's AccessibleName and used, minus one, as the record's
            /// index in its plot list.
            /// </summary>
            public int specCode;
            /// <summary>
            /// Fields not edited here are still read by Load and written by savePlotsInfos, so the
            /// rewritten file keeps them.
            /// </summary>
            public int ageMax;
            public double dmax;
            public double htmax;
            public double shapeAdjFact;
            public double growthRateCoef;
            public double ddmin;
            public double ddmax;
            public int degclass;
            public int lightclass;
            public int maxdrought;
            public int nutriclass;
            public int crownShapeCode;
            /// <summary>
            /// Shown in an editor limited to the range 0 through 100.
            /// </summary>
            public double seed;             
            public double stocking;         
            public double seedlnflZone;     
            /// <summary>
            /// Whole number; a nonzero value in any row makes Load show the sprouting column for
            /// every plot.
            /// </summary>
            public int sprouting;           
            public double stressMortProb;   
            public double natmortfact;      
            /// <summary>
            /// Read from column 21; used for the label text through Languages.getSpeciesName, and
            /// as the suffix of each control's Name.
            /// </summary>
            public string  species;
        }

        /// <summary>
        /// Only stores the arguments; the file is read later, in the Load handler.
        /// </summary>
        public RegenOptionsForm(string _initPathSim, string _speciesNameType)
        {
            initPathSim = _initPathSim;
            speciesNameType = _speciesNameType;
            InitializeComponent();
            // Registration must follow InitializeComponent, since the controls only exist after
            // it.
            AddComponentsToLanguageManager();
                     
        }

        /// <summary>
        /// Clean up any resources being used.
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


        private void AddComponentsToLanguageManager()
        {
            // The form itself is registered along with its static labels and buttons; the
            // per-species labels built later take their text from Languages.getSpeciesName
            // instead.
            Languages.AddComponent(this);

            Languages.AddComponent(regenoptionformPlotIDlbl);
            Languages.AddComponent(regenoptionformPlotNMBlbl);
            Languages.AddComponent(regenoptionformSpecieslbl);
            Languages.AddComponent(regenoptionformSeedlbl);
            Languages.AddComponent(regenoptionformStockinglbl);
            Languages.AddComponent(regenoptformBtnOK);
            Languages.AddComponent(regenoptformBtnCancel);
			Languages.AddComponent(regenoptionformSproutinglbl);


            // Applied once, after every control is registered, so all of them get the current
            // language.
            Languages.ApplyLng();
        }

        private void plotNMBcmbbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Upper bound for seed values; stocking and sprouting are given no practical upper
            // limit.
            int seedMax = 100;
            // Every panel is emptied before the rows are rebuilt, so a new plot number never shows
            // rows from the previous one; disposing a control also removes it from its panel.
            foreach (Panel pnl in new Panel[] { speciesPnl, seedPnl, stockingPnl, sproutingPnl })
            {
                while (pnl.Controls.Count > 0) pnl.Controls[0].Dispose();
            }

            // Declared once and reassigned for each species; each new control belongs to the panel
            // it is added to.
            Label specLbl=null;
            NumericUpDown seedNumericUp=null;
            NumericUpDown stockNumericUp=null;
            NumericUpDown sproutingNumericUp=null;

            int i = 0;
            int posY;

            // Both combo boxes need a selection here; an empty SelectedItem throws. The plot
            // number text must parse as an int key.
            foreach (speciesInfos speciesInfo in PlotsInfos[plotIDcmbbx.SelectedItem.ToString()][int.Parse(plotNMBcmbbx.SelectedItem.ToString())] )
            {
                // All column panels use the same 25 px row pitch, so row i lines up across
                // columns, e.g. the fourth species (i = 3) sits at y = 75 in every panel.
                posY = i * 25;
                //create label for species
                specLbl = new Label();
                specLbl.Text = Languages.getSpeciesName(speciesInfo.species, this.speciesNameType);
                specLbl.Location = new Point(1, posY);
                specLbl.TextAlign = ContentAlignment.MiddleLeft;
                // 134 px wide, just inside the 140 px species panel.
                specLbl.Size = new System.Drawing.Size(134, 13);
                // Label names are not used for lookup; records are found through the editors'
                // AccessibleName.
                specLbl.Name = "speciesName" + speciesInfo.species;

                //create NumericUpDown for seed                
                seedNumericUp = new NumericUpDown();
                seedNumericUp.DecimalPlaces = 2;
                // This decimal is 1 with a scale of 2 in the flags word, so each arrow click steps
                // by 0.01.
                seedNumericUp.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
                // Coordinates are relative to seedPnl, so x = 1 puts every seed editor at its
                // column's left edge.
                seedNumericUp.Location = new System.Drawing.Point(1, posY);
                seedNumericUp.Maximum = seedMax;
                // The species code doubles as the key back into the plot's species list, so
                // ValueChanged can find the record this control edits.
                seedNumericUp.AccessibleName = Convert.ToString(speciesInfo.specCode);
                // The "seedValue" prefix is what numericUpDown_ValueChanged tests for when it
                // writes into seed.
                seedNumericUp.Name = "seedValue" + speciesInfo.species;
                seedNumericUp.Size = new System.Drawing.Size(58, 13);
                seedNumericUp.TextAlign = HorizontalAlignment.Right;
                // Value is set before the handlers below are attached, so building the rows never
                // writes back into PlotsInfos. Setting it throws if the stored seed is above
                // Maximum (100) or below the default Minimum of 0.
                seedNumericUp.Value = new decimal(speciesInfo.seed);

                seedNumericUp.Enter += new System.EventHandler(this.numericUpDown_Enter);
                seedNumericUp.MouseUp += new System.Windows.Forms.MouseEventHandler(numericUpDown_MouseUp);
                seedNumericUp.ValueChanged += new System.EventHandler(numericUpDown_ValueChanged);

                //create NumericUpDown for stocking
                stockNumericUp = new NumericUpDown();
                stockNumericUp.DecimalPlaces = 2;
                stockNumericUp.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
                stockNumericUp.Location = new System.Drawing.Point(1, posY);
                // Minimum stays at its default of 0, so a negative stored stocking throws when
                // Value is set below.
                stockNumericUp.Maximum = decimal.MaxValue; 
                stockNumericUp.AccessibleName = Convert.ToString(speciesInfo.specCode);

                stockNumericUp.Name = "stockingValue" + speciesInfo.species;
                stockNumericUp.Size = new System.Drawing.Size(65, 13);
                stockNumericUp.TextAlign = HorizontalAlignment.Right;
                stockNumericUp.Value = new decimal(speciesInfo.stocking);

                stockNumericUp.Enter += new System.EventHandler(this.numericUpDown_Enter);
                stockNumericUp.MouseUp += new System.Windows.Forms.MouseEventHandler(numericUpDown_MouseUp);
                stockNumericUp.ValueChanged += new System.EventHandler(numericUpDown_ValueChanged);


                //if regeneration with sprouting, create NumericUpDown for sprouting
                if( sproutingPnl.Visible )
                {
                    // Built only while sproutingPnl reports itself visible, which Load sets from
                    // whether any row has nonzero sprouting; otherwise no sprouting editor exists
                    // and the field keeps its file value.
                    sproutingNumericUp = new NumericUpDown();
                    sproutingNumericUp.DecimalPlaces = 0;
                    // This is 100 with a scale of 2, that is 1.00, so sprouting steps by whole
                    // units to match DecimalPlaces 0.
                    sproutingNumericUp.Increment = new decimal(new int[] { 100, 0, 0, 131072 });
                    sproutingNumericUp.Location = new System.Drawing.Point(1, posY);
                    sproutingNumericUp.Maximum = decimal.MaxValue;
                    sproutingNumericUp.AccessibleName = Convert.ToString(speciesInfo.specCode);
                    sproutingNumericUp.Name = "sproutingValue" + speciesInfo.species;

                    sproutingNumericUp.Size = new System.Drawing.Size(65, 13);
                    sproutingNumericUp.TextAlign = HorizontalAlignment.Right;
                    // The int field converts to decimal exactly; the default Minimum of 0 again
                    // makes a negative stored value throw.
                    sproutingNumericUp.Value = new decimal(speciesInfo.sprouting);

                    sproutingNumericUp.Enter += new System.EventHandler(this.numericUpDown_Enter);
                    sproutingNumericUp.MouseUp += new System.Windows.Forms.MouseEventHandler(numericUpDown_MouseUp);
                    sproutingNumericUp.ValueChanged += new System.EventHandler(numericUpDown_ValueChanged);

                    // Added inside the branch, so sproutingPnl stays empty when the column is
                    // hidden.
                    sproutingPnl.Controls.Add(sproutingNumericUp);
                }

                // Each control is added only after its value and handlers are set, one per column
                // for this row.
                speciesPnl.Controls.Add(specLbl);
                seedPnl.Controls.Add(seedNumericUp);
                stockingPnl.Controls.Add(stockNumericUp);

                // Counts only species rows, so with n species the last row sits at y = 25 × (n −
                // 1); for 8 species that is 175.
                i++;
            }  
        }

        /// <summary>
        /// Edits are already written into PlotsInfos as values change; OK saves them before
        /// closing, Cancel closes without saving.
        /// </summary>
        private void regenoptformBtnOK_Click(object sender, EventArgs e)
        {
            // If saving throws, Close is not reached and the form stays open.
            savePlotsInfos();
            this.Close();
        }

        private void regenoptformBtnCancel_Click(object sender, EventArgs e)
        {
            // Also reached by Escape, since this button is the form's CancelButton.
            this.Close();
        }        
        
        private void numericUpDown_Enter(object sender, EventArgs e)
        {
            // The handler is attached only to NumericUpDown controls, so the cast does not yield
            // null here.
            NumericUpDown numericUpDown = sender as NumericUpDown;
            // Selecting the text lets typing replace the whole value instead of inserting into it.
            numericUpDown.Select(0, numericUpDown.ToString().Length);
        }

        private void numericUpDown_MouseUp(object sender, MouseEventArgs e)
        {
            // A click puts the caret at the pointer and undoes the selection made on Enter, so it
            // is made again.
            numericUpDown_Enter(sender, e);
        }

        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown numericUpDown = sender as NumericUpDown;
            // This assumes the list for a plot number holds species in specCode order starting at
            // 1, so that code n sits at index n-1. A gap or a different order updates the wrong
            // species or throws.
            speciesInfos speciesInf = PlotsInfos[plotIDcmbbx.SelectedItem.ToString()][int.Parse(plotNMBcmbbx.SelectedItem.ToString())][int.Parse(numericUpDown.AccessibleName) - 1];
            // The field to update is chosen by the prefix given to the control's Name when it was
            // built.
            if (numericUpDown.Name.Contains("seed"))
            {
                // Written at once into the shared record, so an edit survives switching to another
                // plot number and is saved with the rest on OK.
                speciesInf.seed = (double)numericUpDown.Value;
            }
            else if (numericUpDown.Name.Contains("stocking"))
            {
                speciesInf.stocking = (double)numericUpDown.Value;
            }
            else if (numericUpDown.Name.Contains("sprouting"))
            {
                // The decimal is truncated into the int field; with no decimal places shown it
                // holds whole numbers.
                speciesInf.sprouting = (int)numericUpDown.Value;
            }
        }


        /// <summary>
        /// Reads the species table named by initPathSim: a header line, then one tab-separated row
        /// per Plot_ID, plot number and species, "Plot_ID Plot" followed by the speciesInfos fields
        /// in declaration order, numbers with '.' decimals. The rows of a plot must come in
        /// specCode order from 1 without gaps, since the editors find their species at index
        /// specCode - 1. The sprouting column is shown when a species has a sprouting value.
        /// </summary>
        private void RegenOptionsForm_Load(object sender, EventArgs e)
        {
            // Set by any row in the whole file, not per plot.
            bool withSprouting = false;
            // A fresh dictionary each time, so opening the form again rereads the file.
            PlotsInfos = new Dictionary<string, Dictionary<int, List<speciesInfos>>>();
            using (StreamReader myfile = new StreamReader(initPathSim))
            {
                // The header row is read and discarded without checking its content; on an empty
                // file both reads return null and the table stays empty.
                string line = myfile.ReadLine();
                while ((line = myfile.ReadLine()) != null)
                {
                    // Blank or whitespace-only lines are skipped rather than parsed.
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    // A row needs at least 22 columns; with fewer, a column index throws, and any
                    // extra columns are ignored.
                    string[] col = line.Split('\t');
                    speciesInfos speciesInfo = new speciesInfos();
                    // Columns 0 and 1, the plot ID and plot number, are used below as the
                    // dictionary keys.
                    speciesInfo.specCode = int.Parse(col[2], CultureInfo.InvariantCulture);
                    speciesInfo.ageMax = int.Parse(col[3], CultureInfo.InvariantCulture);
                    speciesInfo.dmax = double.Parse(col[4], CultureInfo.InvariantCulture);
                    speciesInfo.htmax = double.Parse(col[5], CultureInfo.InvariantCulture);
                    speciesInfo.shapeAdjFact = double.Parse(col[6], CultureInfo.InvariantCulture);
                    speciesInfo.growthRateCoef = double.Parse(col[7], CultureInfo.InvariantCulture);
                    speciesInfo.ddmin = double.Parse(col[8], CultureInfo.InvariantCulture);
                    speciesInfo.ddmax = double.Parse(col[9], CultureInfo.InvariantCulture);
                    speciesInfo.degclass = int.Parse(col[10], CultureInfo.InvariantCulture);
                    speciesInfo.lightclass = int.Parse(col[11], CultureInfo.InvariantCulture);
                    speciesInfo.maxdrought = int.Parse(col[12], CultureInfo.InvariantCulture);
                    speciesInfo.nutriclass = int.Parse(col[13], CultureInfo.InvariantCulture);
                    speciesInfo.crownShapeCode = int.Parse(col[14], CultureInfo.InvariantCulture);
                    speciesInfo.seed = double.Parse(col[15], CultureInfo.InvariantCulture);
                    speciesInfo.stocking = double.Parse(col[16], CultureInfo.InvariantCulture);
                    speciesInfo.seedlnflZone = double.Parse(col[17], CultureInfo.InvariantCulture);
                    speciesInfo.sprouting = int.Parse(col[18], CultureInfo.InvariantCulture);
                    speciesInfo.stressMortProb = double.Parse(col[19], CultureInfo.InvariantCulture);
                    speciesInfo.natmortfact = double.Parse(col[20], CultureInfo.InvariantCulture);
                    speciesInfo.species = col[21];
                    // Plot IDs are kept as exact text, so IDs that differ only in case or spacing
                    // become separate entries.
                    if (!PlotsInfos.ContainsKey(col[0]))
                    {
                        PlotsInfos.Add(col[0], new Dictionary<int, List<speciesInfos>>());
                    }
                    int plotNmb = int.Parse(col[1], CultureInfo.InvariantCulture);
                    if (!PlotsInfos[col[0]].ContainsKey(plotNmb))
                    {
                        PlotsInfos[col[0]].Add(plotNmb, new List<speciesInfos>());
                    }
                    // Rows are appended in file order, the order on which the species-code index
                    // lookup depends.
                    PlotsInfos[col[0]][plotNmb].Add(speciesInfo);
                    if (speciesInfo.sprouting != 0)
                    {
                        withSprouting = true;
                    }
                }
            }
            // The panel and its header label follow the same flag.
            sproutingPnl.Visible = withSprouting;
            regenoptionformSproutinglbl.Visible = withSprouting;

            // With no data rows, the list stays empty, nothing is selected and no species rows are
            // built.
            plotIDcmbbx.Items.Clear();
            // IDs appear in the dictionary's enumeration order.
            foreach (string plotID in PlotsInfos.Keys)
            {
                plotIDcmbbx.Items.Add(plotID);
            }
            // Selecting the first ID chains into filling the plot numbers and then the rows.
            if (plotIDcmbbx.Items.Count > 0)
            {
                plotIDcmbbx.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Runs on every plot ID change and replaces the plot number list with that ID's numbers.
        /// </summary>
        private void plotIDcmbbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            plotNMBcmbbx.Items.Clear();
            foreach (int plotNmb in PlotsInfos[plotIDcmbbx.SelectedItem.ToString()].Keys)
            {
                // Items are boxed ints; the handlers turn them back into keys with ToString and
                // int.Parse.
                plotNMBcmbbx.Items.Add(plotNmb);
            }
            if (plotNMBcmbbx.Items.Count > 0)
            {
                // Selecting the first number rebuilds the species rows for the newly chosen ID.
                plotNMBcmbbx.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes PlotsInfos back to initPathSim in the layout Load reads.
        /// </summary>
        private void savePlotsInfos()
        {
            // Opening the writer replaces the file's contents, so every plot, not only the one on
            // screen, is written out from PlotsInfos.
            using (StreamWriter file = new StreamWriter(initPathSim))
            {
                // Column order matches the indices Load parses; Load skips this line without
                // reading it.
                file.WriteLine("Plot_ID\tPlot\tspecCode\tageMax\tdmax\thtmax\tshapeAdjFact\tgrowthRateCoef\tddmin\tddmax\tdegclass\tlightclass\tmaxdrought\tnutriclass\tcrownShapeCode\tseed\tstocking\tseedlnflZone\tsprouting\tstressMortProb\tnatmortfact\tspecies");
                foreach (KeyValuePair<string, Dictionary<int, List<speciesInfos>>> plotID in PlotsInfos)
                {
                    foreach (KeyValuePair<int, List<speciesInfos>> plotNmb in plotID.Value)
                    {
                        foreach (speciesInfos speciesInfo in plotNmb.Value)
                        {
                            object[] values = new object[] { plotID.Key, plotNmb.Key, speciesInfo.specCode, speciesInfo.ageMax, speciesInfo.dmax, speciesInfo.htmax, speciesInfo.shapeAdjFact, speciesInfo.growthRateCoef, speciesInfo.ddmin, speciesInfo.ddmax, speciesInfo.degclass, speciesInfo.lightclass, speciesInfo.maxdrought, speciesInfo.nutriclass, speciesInfo.crownShapeCode, speciesInfo.seed, speciesInfo.stocking, speciesInfo.seedlnflZone, speciesInfo.sprouting, speciesInfo.stressMortProb, speciesInfo.natmortfact, speciesInfo.species };
                            // Invariant culture keeps '.' as the decimal separator, so Load's
                            // invariant parsing reads the file back.
                            file.WriteLine(string.Join("\t", Array.ConvertAll(values, v => Convert.ToString(v, CultureInfo.InvariantCulture))));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Creates the static controls: the two combo boxes, the column headers at y = 60, the four
        /// column panels at y = 82 and x = 12, 158, 252 and 346, and the button panel. The
        /// sprouting panel and its header start hidden, and OK and Cancel are set as the form's
        /// Accept and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.plotIDcmbbx = new System.Windows.Forms.ComboBox();
            this.regenoptionformPlotIDlbl = new System.Windows.Forms.Label();
            this.plotNMBcmbbx = new System.Windows.Forms.ComboBox();
            this.regenoptionformPlotNMBlbl = new System.Windows.Forms.Label();
            this.regenoptionformSpecieslbl = new System.Windows.Forms.Label();
            this.regenoptionformSeedlbl = new System.Windows.Forms.Label();
            this.regenoptionformStockinglbl = new System.Windows.Forms.Label();
            this.speciesPnl = new System.Windows.Forms.Panel();
            this.seedPnl = new System.Windows.Forms.Panel();
            this.stockingPnl = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.regenoptformBtnOK = new System.Windows.Forms.Button();
            this.regenoptformBtnCancel = new System.Windows.Forms.Button();
            this.sproutingPnl = new System.Windows.Forms.Panel();
            this.regenoptionformSproutinglbl = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // plotIDcmbbx
            // 
            this.plotIDcmbbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.plotIDcmbbx.FormattingEnabled = true;
            this.plotIDcmbbx.Location = new System.Drawing.Point(12, 24);
            this.plotIDcmbbx.Name = "plotIDcmbbx";
            this.plotIDcmbbx.Size = new System.Drawing.Size(121, 21);
            this.plotIDcmbbx.TabIndex = 0;
            this.plotIDcmbbx.SelectedIndexChanged += new System.EventHandler(this.plotIDcmbbx_SelectedIndexChanged);
            // 
            // regenoptionformPlotIDlbl
            // 
            this.regenoptionformPlotIDlbl.AutoSize = true;
            this.regenoptionformPlotIDlbl.Location = new System.Drawing.Point(9, 8);
            this.regenoptionformPlotIDlbl.Name = "regenoptionformPlotIDlbl";
            this.regenoptionformPlotIDlbl.Size = new System.Drawing.Size(42, 13);
            this.regenoptionformPlotIDlbl.TabIndex = 1;
            this.regenoptionformPlotIDlbl.Text = "Plot ID:";
            // 
            // plotNMBcmbbx
            // 
            this.plotNMBcmbbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.plotNMBcmbbx.FormattingEnabled = true;
            this.plotNMBcmbbx.Location = new System.Drawing.Point(139, 24);
            this.plotNMBcmbbx.Name = "plotNMBcmbbx";
            this.plotNMBcmbbx.Size = new System.Drawing.Size(89, 21);
            this.plotNMBcmbbx.TabIndex = 2;
            this.plotNMBcmbbx.SelectedIndexChanged += new System.EventHandler(this.plotNMBcmbbx_SelectedIndexChanged);
            // 
            // regenoptionformPlotNMBlbl
            // 
            this.regenoptionformPlotNMBlbl.AutoSize = true;
            this.regenoptionformPlotNMBlbl.Location = new System.Drawing.Point(136, 8);
            this.regenoptionformPlotNMBlbl.Name = "regenoptionformPlotNMBlbl";
            this.regenoptionformPlotNMBlbl.Size = new System.Drawing.Size(66, 13);
            this.regenoptionformPlotNMBlbl.TabIndex = 3;
            this.regenoptionformPlotNMBlbl.Text = "Plot number:";
            // 
            // regenoptionformSpecieslbl
            // 
            this.regenoptionformSpecieslbl.AutoSize = true;
            this.regenoptionformSpecieslbl.Location = new System.Drawing.Point(9, 60);
            this.regenoptionformSpecieslbl.Name = "regenoptionformSpecieslbl";
            this.regenoptionformSpecieslbl.Size = new System.Drawing.Size(82, 13);
            this.regenoptionformSpecieslbl.TabIndex = 4;
            this.regenoptionformSpecieslbl.Text = "Species names:";
            // 
            // regenoptionformSeedlbl
            // 
            this.regenoptionformSeedlbl.AutoSize = true;
            this.regenoptionformSeedlbl.Location = new System.Drawing.Point(155, 60);
            this.regenoptionformSeedlbl.Name = "regenoptionformSeedlbl";
            this.regenoptionformSeedlbl.Size = new System.Drawing.Size(35, 13);
            this.regenoptionformSeedlbl.TabIndex = 5;
            this.regenoptionformSeedlbl.Text = "Seed:";
            // 
            // regenoptionformStockinglbl
            // 
            this.regenoptionformStockinglbl.AutoSize = true;
            this.regenoptionformStockinglbl.Location = new System.Drawing.Point(249, 60);
            this.regenoptionformStockinglbl.Name = "regenoptionformStockinglbl";
            this.regenoptionformStockinglbl.Size = new System.Drawing.Size(52, 13);
            this.regenoptionformStockinglbl.TabIndex = 6;
            this.regenoptionformStockinglbl.Text = "Stocking:";
            // 
            // speciesPnl
            // 
            this.speciesPnl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.speciesPnl.AutoSize = true;
            this.speciesPnl.Location = new System.Drawing.Point(12, 82);
            this.speciesPnl.Name = "speciesPnl";
            this.speciesPnl.Size = new System.Drawing.Size(140, 254);
            this.speciesPnl.TabIndex = 7;
            // 
            // seedPnl
            // 
            this.seedPnl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.seedPnl.AutoSize = true;
            this.seedPnl.Location = new System.Drawing.Point(158, 82);
            this.seedPnl.Name = "seedPnl";
            this.seedPnl.Size = new System.Drawing.Size(88, 254);
            this.seedPnl.TabIndex = 8;
            // 
            // stockingPnl
            // 
            this.stockingPnl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.stockingPnl.AutoSize = true;
            this.stockingPnl.Location = new System.Drawing.Point(252, 82);
            this.stockingPnl.Name = "stockingPnl";
            this.stockingPnl.Size = new System.Drawing.Size(88, 254);
            this.stockingPnl.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.regenoptformBtnOK);
            this.panel1.Controls.Add(this.regenoptformBtnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 342);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(345, 43);
            this.panel1.TabIndex = 10;
            // 
            // regenoptformBtnOK
            // 
            this.regenoptformBtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.regenoptformBtnOK.Location = new System.Drawing.Point(177, 7);
            this.regenoptformBtnOK.Name = "regenoptformBtnOK";
            this.regenoptformBtnOK.Size = new System.Drawing.Size(75, 23);
            this.regenoptformBtnOK.TabIndex = 1;
            this.regenoptformBtnOK.Text = "&OK";
            this.regenoptformBtnOK.UseVisualStyleBackColor = true;
            this.regenoptformBtnOK.Click += new System.EventHandler(this.regenoptformBtnOK_Click);
            // 
            // regenoptformBtnCancel
            // 
            this.regenoptformBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.regenoptformBtnCancel.AutoSize = true;
            this.regenoptformBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.regenoptformBtnCancel.Location = new System.Drawing.Point(258, 7);
            this.regenoptformBtnCancel.Name = "regenoptformBtnCancel";
            this.regenoptformBtnCancel.Size = new System.Drawing.Size(75, 23);
            this.regenoptformBtnCancel.TabIndex = 0;
            this.regenoptformBtnCancel.Text = "&Cancel";
            this.regenoptformBtnCancel.UseVisualStyleBackColor = true;
            this.regenoptformBtnCancel.Click += new System.EventHandler(this.regenoptformBtnCancel_Click);
            // 
            // sproutingPnl
            // 
            this.sproutingPnl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.sproutingPnl.AutoSize = true;
            this.sproutingPnl.Location = new System.Drawing.Point(346, 82);
            this.sproutingPnl.Name = "sproutingPnl";
            this.sproutingPnl.Size = new System.Drawing.Size(92, 254);
            this.sproutingPnl.TabIndex = 11;
            this.sproutingPnl.Visible = false;
            // 
            // regenoptionformSproutinglbl
            // 
            this.regenoptionformSproutinglbl.AutoSize = true;
            this.regenoptionformSproutinglbl.Location = new System.Drawing.Point(343, 60);
            this.regenoptionformSproutinglbl.Name = "regenoptionformSproutinglbl";
            this.regenoptionformSproutinglbl.Size = new System.Drawing.Size(55, 13);
            this.regenoptionformSproutinglbl.TabIndex = 12;
            this.regenoptionformSproutinglbl.Text = "Sprouting:";
            this.regenoptionformSproutinglbl.Visible = false;

            // 
            // RegenOptionsForm
            // 
            this.AcceptButton = this.regenoptformBtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.regenoptformBtnCancel;
            this.ClientSize = new System.Drawing.Size(345, 385);
            this.Controls.Add(this.regenoptionformSproutinglbl);
            this.Controls.Add(this.sproutingPnl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.stockingPnl);
            this.Controls.Add(this.seedPnl);
            this.Controls.Add(this.speciesPnl);
            this.Controls.Add(this.regenoptionformStockinglbl);
            this.Controls.Add(this.regenoptionformSeedlbl);
            this.Controls.Add(this.regenoptionformSpecieslbl);
            this.Controls.Add(this.regenoptionformPlotNMBlbl);
            this.Controls.Add(this.plotNMBcmbbx);
            this.Controls.Add(this.regenoptionformPlotIDlbl);
            this.Controls.Add(this.plotIDcmbbx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegenOptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Regeneration Options";
            this.Load += new System.EventHandler(this.RegenOptionsForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }




  
    }

}

/*
 * A dialog that picks a plot ID, a plot number and a set of years from the tree data in `trs`, and
 * writes the choice into the shared `infoTrees` object. On load, `RefreshTrees` lists the IDs from
 * `getPlotsInfos()` and selects the first. That selection sets off a chain: the ID list fills the
 * plot-number list, and the plot number fills the year checklist and the quick-select list. OK
 * copies the ticked years back into `infoTrees` and closes only when at least one year is set;
 * Cancel leaves `infoTrees` unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace GPlot
{
    public class SVSSetup : Form
    {
        /// <summary>
        /// Holds the dialog's result; the caller passes it in and reads it back, so choices carry
        /// over between openings. A `Plot` of -1 and an empty `Plot_ID` mark that nothing has been
        /// chosen yet.
        /// </summary>
        public class InfoTrees
        {
            public string Plot_ID;
            public int Plot;
            public List<int> YearList;
            public InfoTrees()
            {
                YearList = new List<int>();
                Plot = -1; Plot_ID = "";
            }
        }
        private Button svsBtnOk;
        private Button svsBtnCancel;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private CheckedListBox checkedListBox1;
        private Label svsSelectlbl;
        private Label svsPlotNmblbl;
        private Label svsYearslbl;
        private Label svsPlotIDlbl;
        private Container components = null;
        Trees trs;
        public InfoTrees infoTrees;
        #region SVS Setup
        /// <summary>
        /// If building the controls or registering them for translation throws, the form is
        /// disposed before the exception is rethrown, so a half-built window is not left open.
        /// </summary>
        public SVSSetup(Trees _trs, InfoTrees _infoTrees)
        {
            try
            {
                InitializeComponent();
                // Runs after `InitializeComponent` because the labels and buttons must already
                // exist to be registered.
                AddComponentsToLanguageManager();
                trs = _trs;
                infoTrees = _infoTrees;
            }
            catch { Dispose(); throw; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.svsBtnOk = new Button();
            this.svsBtnCancel = new Button();
            this.svsPlotNmblbl = new Label();
            this.comboBox1 = new ComboBox();
            this.checkedListBox1 = new CheckedListBox();
            this.svsYearslbl = new Label();
            this.svsSelectlbl = new Label();
            this.comboBox2 = new ComboBox();
            this.svsPlotIDlbl = new Label();
            this.comboBox3 = new ComboBox();
            this.SuspendLayout();
            // 
            // svsBtnOk
            // 
            this.svsBtnOk.Anchor = AnchorStyles.Bottom;
            this.svsBtnOk.Location = new Point(257, 161);
            this.svsBtnOk.Name = "svsBtnOk";
            this.svsBtnOk.Size = new Size(75, 23);
            this.svsBtnOk.TabIndex = 1;
            this.svsBtnOk.Text = "OK";
            this.svsBtnOk.UseVisualStyleBackColor = true;
            this.svsBtnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // svsBtnCancel
            // 
            this.svsBtnCancel.Anchor = AnchorStyles.Bottom;
            this.svsBtnCancel.DialogResult = DialogResult.Cancel;
            this.svsBtnCancel.Location = new Point(336, 161);
            this.svsBtnCancel.Name = "svsBtnCancel";
            this.svsBtnCancel.Size = new Size(75, 23);
            this.svsBtnCancel.TabIndex = 2;
            this.svsBtnCancel.Text = "Cancel";
            this.svsBtnCancel.UseVisualStyleBackColor = true;
            this.svsBtnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // svsPlotNmblbl
            // 
            this.svsPlotNmblbl.Anchor = AnchorStyles.Bottom;
            this.svsPlotNmblbl.AutoSize = true;
            this.svsPlotNmblbl.Location = new Point(9, 65);
            this.svsPlotNmblbl.Name = "svsPlotNmblbl";
            this.svsPlotNmblbl.Size = new Size(71, 13);
            this.svsPlotNmblbl.TabIndex = 14;
            this.svsPlotNmblbl.Text = "Plot Number: ";
            this.svsPlotNmblbl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = AnchorStyles.Bottom;
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(12, 83);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(101, 21);
            this.comboBox1.Sorted = true;
            this.comboBox1.TabIndex = 12;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Anchor = AnchorStyles.Bottom;
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new Point(138, 30);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(108, 154);
            this.checkedListBox1.TabIndex = 16;
            // 
            // svsYearslbl
            // 
            this.svsYearslbl.Anchor = AnchorStyles.Bottom;
            this.svsYearslbl.AutoSize = true;
            this.svsYearslbl.Location = new Point(135, 14);
            this.svsYearslbl.Name = "svsYearslbl";
            this.svsYearslbl.Size = new Size(40, 13);
            this.svsYearslbl.TabIndex = 17;
            this.svsYearslbl.Text = "Years: ";
            this.svsYearslbl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // svsSelectlbl
            // 
            this.svsSelectlbl.Anchor = AnchorStyles.Bottom;
            this.svsSelectlbl.AutoSize = true;
            this.svsSelectlbl.Location = new Point(254, 14);
            this.svsSelectlbl.Name = "svsSelectlbl";
            this.svsSelectlbl.Size = new Size(40, 13);
            this.svsSelectlbl.TabIndex = 19;
            this.svsSelectlbl.Text = "Select:";
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = AnchorStyles.Bottom;
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new Point(257, 30);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(152, 21);
            this.comboBox2.TabIndex = 18;
            this.comboBox2.SelectedIndexChanged += new EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // svsPlotIDlbl
            // 
            this.svsPlotIDlbl.Anchor = AnchorStyles.Bottom;
            this.svsPlotIDlbl.AutoSize = true;
            this.svsPlotIDlbl.Location = new Point(9, 10);
            this.svsPlotIDlbl.Name = "svsPlotIDlbl";
            this.svsPlotIDlbl.Size = new Size(42, 13);
            this.svsPlotIDlbl.TabIndex = 21;
            this.svsPlotIDlbl.Text = "Plot ID:";
            this.svsPlotIDlbl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBox3
            // 
            this.comboBox3.Anchor = AnchorStyles.Bottom;
            this.comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new Point(12, 30);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new Size(101, 21);
            this.comboBox3.TabIndex = 20;
            this.comboBox3.SelectedIndexChanged += new EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // SVSSetup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(421, 201);
            this.Controls.Add(this.svsPlotIDlbl);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.svsSelectlbl);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.svsYearslbl);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.svsPlotNmblbl);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.svsBtnCancel);
            this.Controls.Add(this.svsBtnOk);
            this.Name = "SVSSetup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SVS Setup";
            this.Load += new EventHandler(this.SVSSetup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AddComponentsToLanguageManager()
        {
            Languages.AddComponent(this);
            Languages.AddComponent(svsPlotIDlbl);
            Languages.AddComponent(svsPlotNmblbl);
            Languages.AddComponent(svsYearslbl);
            Languages.AddComponent(svsSelectlbl);
            Languages.AddComponent(svsBtnOk);
            Languages.AddComponent(svsBtnCancel);
            // Applies the current language to everything just registered, replacing the English
            // texts set in `InitializeComponent`.
            Languages.ApplyLng();
        }
        #endregion

        private void SVSSetup_Load(object sender, EventArgs e)
        {
            // The lists are filled first so the saved ID can be selected when it is still listed;
            // setting it fires the same chain for that ID.
            RefreshTrees();                    
            if (infoTrees.Plot_ID != "" && comboBox3.Items.Contains(infoTrees.Plot_ID))
            {
                comboBox3.SelectedItem = infoTrees.Plot_ID;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
         
        int i;
        string ID = null;
        int pltNnmbr;
        
        // For example, with years 0 and 10 ticked on a plot whose last year is 30, the loop below
        // rebuilds `YearList` as [0, 10] in ascending order.
        if (trs != null && comboBox1.SelectedItem != null)
        {
            //SVS PLot configuration
            ID = comboBox3.SelectedItem.ToString();
            // A number that does not parse leaves `pltNnmbr` at 0.
            int.TryParse(comboBox1.SelectedItem.ToString(),out pltNnmbr);
                infoTrees.Plot = pltNnmbr;
                infoTrees.Plot_ID = ID;

            Dictionary<string, Dictionary<int, int>> plots = trs.getPlotsInfos();

                infoTrees.YearList.Clear();
                for (i = 0; i <= plots[ID][pltNnmbr]; i++)
                {
                    // The checklist holds boxed ints, so `Contains` matches by value.
                    if(checkedListBox1.CheckedItems.Contains(i))
                    infoTrees.YearList.Add(i);                    
                }
        }
            // With no tree data, or no plot ID and number to choose, the year list is left
            // untouched, so OK can still pass on a list saved earlier.
            if (infoTrees.YearList.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else { MessageBox.Show("Please select one or more year."); }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            int nbrInc, nbYears;
            string ID = null;
            int pltNnmbr;
            int.TryParse(comboBox1.SelectedItem.ToString(), out pltNnmbr);
            ID = comboBox3.SelectedItem.ToString();
            // The entry for the plot number gives the last year listed, and the entry under key
            // -999 gives the step between listed years.
            nbYears = trs.getPlotsInfos()[ID][pltNnmbr];
            nbrInc = trs.getPlotsInfos()[ID][-999];

            checkedListBox1.Items.Clear();
            
            // For example, 100 years with a step of 2 lists 0, 2, …, 100, which is 51 items.
            for (i = 0; i <= nbYears; i = i + nbrInc)
            {
                checkedListBox1.Items.Add(i);
            }

            comboBox2.Items.Clear();
            comboBox2.Items.Add("All");
            comboBox2.Items.Add("None");
            // In the same example, `interval` is 100 / 10 = 10, so the options "every 4", "every
            // 6", "every 8" and "every 10-year interval" are offered. With 30 years and a step of
            // 5, none are added, because 10 > 3.
            int interval = nbYears / 10;
            for (i = nbrInc*2; i <= interval; i = i + nbrInc)
            {
                comboBox2.Items.Add("every " + i + "-year interval");
            }

            // Earlier checks are restored only for the same plot ID and number, and years past the
            // plot's range or off its step grid are skipped.
            if (ID == infoTrees.Plot_ID && pltNnmbr == infoTrees.Plot
                && infoTrees.YearList.Count != 0)
            {
                foreach (int year in infoTrees.YearList)
                {                   
                    if(year<= nbYears && checkedListBox1.Items.IndexOf(year) >= 0)
                    checkedListBox1.SetItemChecked(
                        checkedListBox1.Items.IndexOf(year), true);
                }
            }
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            int d;
            string ID = null;
            int pltNnmbr;
            int.TryParse(comboBox1.SelectedItem.ToString(), out pltNnmbr);
            ID = comboBox3.SelectedItem.ToString(); 
            
           
            // Entries 0 and 1 are always "All" and "None", which `comboBox1_SelectedIndexChanged`
            // adds first.
            int nb = comboBox2.SelectedIndex;
            switch (nb)
            {
                case 0:
                    for (d = 0; d < checkedListBox1.Items.Count; d++)
                    {
                        checkedListBox1.SetItemChecked(d, true);
                    }
                    break;
                case 1:
                    //For none
                    for (d = 0; d < checkedListBox1.Items.Count; d++)
                    {
                        checkedListBox1.SetItemChecked(d, false);
                    }
                    break;
                // Clears every box, then ticks the items whose position is a multiple of the
                // selected index. For example, index 2 ticks items 0, 2, 4 and so on, counted by
                // position in the checklist rather than by year value.
                default:
                    for (d = 0; d < checkedListBox1.Items.Count; d++)
                    {
                        checkedListBox1.SetItemChecked(d, false);
                    }
                    for (i = 0; i < checkedListBox1.Items.Count; i = i + comboBox2.SelectedIndex)
                    {
                        checkedListBox1.SetItemChecked(i, true);
                    }
                    break;
            }
            
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            string ID = null;
            
            ID = comboBox3.SelectedItem.ToString();
            // The inner dictionary's keys are the plot numbers; the -999 key is left out below
            // because `comboBox1_SelectedIndexChanged` reads it as the year step.
            Dictionary<int, int>.KeyCollection plotNumbers = trs.getPlotsInfos()[ID].Keys;

            comboBox1.Items.Clear();

            foreach (int pltNmbr in plotNumbers)
            {
                if (pltNmbr != -999)
                comboBox1.Items.Add(pltNmbr);
            }


            if (comboBox1.Items.Count > 0)
            {
                // After `Clear` the index is -1, so setting it to 0 always fires
                // `comboBox1_SelectedIndexChanged` and rebuilds the year lists. Because `Sorted`
                // orders by text, "10" comes before "2".
                comboBox1.SelectedIndex = 0;
            }
        }
    
        //Rafresh SVS Setup infos
        public void RefreshTrees ()
        {
            Dictionary<string, Dictionary<int, int>>.KeyCollection trees_IDs = null;

            // When there is no tree data, the ID list is left as it was and no selection chain
            // runs.
            if (trs != null)
            {
                trees_IDs = trs.getPlotsInfos().Keys;
            
            comboBox3.Items.Clear();
            foreach (string _ID in trees_IDs)
            {
                comboBox3.Items.Add(_ID);
            }
            if (comboBox3.Items.Count > 0)
            {
                // This fires `comboBox3_SelectedIndexChanged`, which in turn fills the plot
                // numbers and the years.
                comboBox3.SelectedIndex = 0;
            }
            }
        }

    }
}

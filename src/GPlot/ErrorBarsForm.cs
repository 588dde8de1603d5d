/*
 * Shows a dialog that lists a plot's time points as checkable years and writes the years the user
 * checks back into the GraphData passed to the constructor. On load, the year list is built from
 * YearMin, YearMax and YrsIntrvls, and the years already in ErrorBarsYear are re-checked. The
 * combo box applies predefined patterns by position in that list. OK converts the checked items
 * back to ints and replaces ErrorBarsYear, while Cancel closes without touching GraphData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace GPlot
{
    public class ErrorBarsForm : Form
    {
        

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckedListBox clbEB;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.Label lblSelection;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Shared with the caller: the load handler reads the year range and current selection from
        /// it, and the OK handler writes the new selection into it.
        /// </summary>
        private GraphData graphData = null;
        
        public ErrorBarsForm(ref GraphData _graphData)
        {
            graphData= _graphData;
            
                  InitializeComponent();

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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.clbEB = new System.Windows.Forms.CheckedListBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblSelection = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(217, 156);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(12, 156);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_click);
            // 
            // clbEB
            // 
            this.clbEB.FormattingEnabled = true;
            this.clbEB.Location = new System.Drawing.Point(12, 28);
            this.clbEB.Name = "clbEB";
            this.clbEB.Size = new System.Drawing.Size(120, 109);
            this.clbEB.TabIndex = 9;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(157, 28);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(135, 21);
            this.comboBox1.TabIndex = 10;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(13, 9);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(29, 13);
            this.lblYear.TabIndex = 11;
            this.lblYear.Text = "Year";
            // 
            // lblSelection
            // 
            this.lblSelection.AutoSize = true;
            this.lblSelection.Location = new System.Drawing.Point(157, 9);
            this.lblSelection.Name = "lblSelection";
            this.lblSelection.Size = new System.Drawing.Size(109, 13);
            this.lblSelection.TabIndex = 12;
            this.lblSelection.Text = "Predefined selection :";
            // 
            // ErrorBarsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 194);
            this.Controls.Add(this.lblSelection);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.clbEB);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "ErrorBarsForm";
            this.Text = "Error Bars";
            this.Load += new System.EventHandler(this.ErrorBarsForm_load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        // Store the selected years in the GraphData class
        private void btnOK_click(object sender, EventArgs e)
        {
           
                List<int> checkedYears = null;
                System.Collections.IEnumerator enumerator1;
                enumerator1 = null;
                object checkedItem = null;
               

                checkedYears = new List<int>();

              
                // ShowErrorBars is only set here, and only when at least one year is checked.
                if (clbEB.CheckedItems.Count > 0)
                {
                    graphData.ShowErrorBars = true;
                }

                for (enumerator1 = clbEB.CheckedItems.GetEnumerator();
                    enumerator1.MoveNext();)
                {
                    checkedItem = enumerator1.Current;
                    int year = 0;

                    // Items were added as ints, so ToString gives the plain number back, e.g. 2010
                    // becomes "2010" and then 2010 again. If an item failed to parse, TryParse
                    // would leave year at 0, and 0 would be stored.
                    int.TryParse(checkedItem.ToString(), out year);
                    checkedYears.Add(year);

                }

                // The previous list is emptied before its reference is replaced by the new list
                // built above.
                graphData.ErrorBarsYear.Clear();
                graphData.ErrorBarsYear = checkedYears;
                Close();



            
        }

       

        private void btnCancel_click(object sender, EventArgs e)
        {
            Close();
        }

        private void ErrorBarsForm_load(object sender, EventArgs e)
        {
            // Any language other than "English" gets the French texts. Both branches add the
            // preset entries in the same order, so the SelectedIndex values handled in
            // comboBox1_SelectedIndexChanged mean the same thing in either language.
            if (Languages.getInitLng() == "English")
            {
                Debug.WriteLine("Action:Manage error bars called");
                this.Text = "Error Bars";
                lblYear.Text = "Time Cycle";
                lblSelection.Text = "Predefined selection :";
                

                comboBox1.Items.AddRange(new object[] {
                "None", "All", "1 out of 2", "1 out of 3", "1 out of 4", "1 out of 5", "1 out of 10"});

            }
            else
            {
                Debug.WriteLine("Action:Gérer les barres d'erreur est appelé");
                this.Text = "Barres d'erreur";
                lblYear.Text = "Cycle de temps";
                lblSelection.Text = "Sélection prédéfinie :";
                this.btnCancel.Text = "Annuler";
                comboBox1.Items.AddRange(new object[] {
                "Aucun", "Tous", "1 sur 2", "1 sur 3", "1 sur 4", "1 sur 5", "1 sur 10"});
            }

            List<int> listedYears =null;
            listedYears = new List<int>();
            int count = 0;
            // Lists every point from YearMin up to and including YearMax in steps of YrsIntrvls;
            // e.g. 2000, 2030, step 10 gives 2000, 2010, 2020, 2030. A step of zero or less (a plot
            // with a single year) and YearMin above YearMax leave the list empty.
            while (graphData.YrsIntrvls > 0 && graphData.YearMin + (count * graphData.YrsIntrvls) <= graphData.YearMax)
            {
               listedYears.Add(graphData.YearMin + (count * graphData.YrsIntrvls));
                count++;
            }	
            System.Collections.Generic.List<int>.Enumerator listedYearEnumerator;

            for (listedYearEnumerator = listedYears.GetEnumerator();
            listedYearEnumerator.MoveNext();)
            {
                int item = listedYearEnumerator.Current;
                clbEB.Items.Add(item);
            }
            // Restores the earlier selection by value. Contains and IndexOf compare the boxed ints
            // with Equals, so 2010 matches the item 2010. Stored years that are not on the current
            // grid, such as 2015 with a step of 10, are ignored.
            System.Collections.Generic.List<int>.Enumerator enumerator;

            for (enumerator= graphData.ErrorBarsYear.GetEnumerator();
            enumerator.MoveNext();)
            {
                int chosenYear = enumerator.Current;
                if (clbEB.Items.Contains(chosenYear))
                {
                    clbEB.SetItemChecked(clbEB.Items.IndexOf(chosenYear), true);
                }
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 clears every box and index 1 checks every box. Indexes 2 to 6 check every
            // nth position, where n is 2, 3, 4, 5 or 10, counting from the first item, and uncheck
            // the rest. An index of -1, meaning nothing is selected, matches no case and changes
            // nothing.
            switch (comboBox1.SelectedIndex)
            {
                case  0:
                    for (int i = 0; i < clbEB.Items.Count; i++)
                    {
                        clbEB.SetItemChecked(i, false);
                    }
                    break;
                case 1:
                    for (int i = 0; i < clbEB.Items.Count; i++)
                    {
                        clbEB.SetItemChecked(i, true);
                    }
                    
                    break;
                case 2:
                    for (int i = 0; i < clbEB.Items.Count; i++)
                    {
                        // Position-based, not year-based: with items 2000, 2010, 2020, 2030, "1
                        // out of 2" checks indexes 0 and 2, which are 2000 and 2020.
                        if (i % 2 == 0)
                        {
                            clbEB.SetItemChecked(i, true);
                        }
                        else
                        {
                            clbEB.SetItemChecked(i, false);
                        }
                    }
                    
                    break;
                case 3:
                    for (int i = 0; i < clbEB.Items.Count; i++)
                    {
                        if (i % 3 == 0)
                        {
                            clbEB.SetItemChecked(i, true);
                        }
                        else
                        {
                            clbEB.SetItemChecked(i, false);
                        }
                    }
                    
                    break;
                case 4:
                    for (int i = 0; i < clbEB.Items.Count; i++)
                    {
                        if (i % 4 == 0)
                        {
                            clbEB.SetItemChecked(i, true);
                        }
                        else
                        {
                            clbEB.SetItemChecked(i, false);
                        }
                    }
                    break;
                case 5:
                    for (int i = 0; i < clbEB.Items.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            clbEB.SetItemChecked(i, true);
                        }
                        else
                        {
                            clbEB.SetItemChecked(i, false);
                        }
                        
                    }
                     
                    break;
                case 6:
                    for (int i = 0; i < clbEB.Items.Count; i++)
                    {
                        // With 25 items, "1 out of 10" checks indexes 0, 10 and 20. With 10 items
                        // or fewer, only the first item is checked.
                        if (i % 10 == 0)
                        {
                            clbEB.SetItemChecked(i, true);
                        }
                        else
                        {
                            clbEB.SetItemChecked(i, false);
                        }
                        
                    }
                    break;
            }

        }
    }
}

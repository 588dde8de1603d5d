/*
 * Dialog that lets the user pick graph variables from up to three lists given by the caller. List
 * 0 fills the available-variable box, list 1 the category combo box and list 2 the output
 * checklist. The graph type passed at construction decides, in the Load handler, which controls
 * appear, whether the data file names are listed and how many items may be picked. The add,
 * remove, check and title handlers switch the OK button on and off as the title and selections
 * change. OK maps the chosen names back to ModelVariable objects, with one result list per input
 * list, stores the title and closes with DialogResult.OK; Back sets a flag instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using static GPlot.GraphDetails;
using System.IO;
using static GPlot.GraphDataFile;
using System.Runtime.InteropServices;

namespace GPlot
{
    /// <summary>
    /// This form handle variable selection for graph making.
    /// </summary>
    public partial class SelectVariableForm : Form
    {
        /// <summary>
        /// Contain M1/M2/...Variable list.
        /// </summary>
        private List<List<ModelVariable>> inputData;
        /// <summary>
        /// Contain selected categorization List for output.
        /// </summary>
        private List<List<ModelVariable>> _comboBoxSelectedLList;
        /// <summary>
        /// Contain selected stratified list for output.
        /// </summary>
        private List<ModelVariable> _listBoxSelectedList;
        /// <summary>
        /// Contain the graph parameter.
        /// </summary>
        private GraphTypeParameter graphParam;
        /// <summary>
        /// Contain selected file for tmp or stratified graph
        /// </summary>
        private List<string> dataList;
        /// <summary>
        /// Contain the selected graphic title
        /// </summary>
        private string _graphicTitle;
        private bool errorbar;
        private int nbroferrorbar;
        /// <summary>
        /// Contain a flag to execute the back instruction
        /// </summary>
        public bool _backFlag = false;

        /// <summary>
        /// This overload also takes the data file paths; Load lists their file names when there is
        /// more than one file and the graph type is tmpgraph or stratifiedGraph.
        /// InitializeComponent runs first because the lines after it and the language registration
        /// touch the designer controls.
        /// </summary>
        public SelectVariableForm(List<List<ModelVariable>> _inputData, GraphTypeParameter _graphParam, string fileName, List<String> _dataList)
        {
            try
            {
                this.InitializeComponent();
                this.dataList = _dataList;
                this.Text = "";
                this.inputData = _inputData;
                this.graphParam = _graphParam;
                this.stratVarListBox.FormattingEnabled = true;
                this.AddComponentsToLanguageManager();
            }
            catch (Exception exception)
            {
                // Releases the controls InitializeComponent has already created before passing the
                // failure on, since the half-built form never reaches the caller.
                this.Dispose(true);
                throw exception;
            }
        }

        /// <summary>
        /// Same as the other constructor but with an empty file list. Both dataList.Count &gt; 1
        /// tests in Load are false, so no file names are ever shown.
        /// </summary>
        public SelectVariableForm(List<List<ModelVariable>> _inputData, GraphTypeParameter _graphParam, string fileName)
        {
            try
            {
                this.InitializeComponent();
                this.dataList = new List<string>();
                this.Text = "";
                this.inputData = _inputData;
                this.graphParam = _graphParam;
                this.stratVarListBox.FormattingEnabled = true;
                this.AddComponentsToLanguageManager();
            }
            catch (Exception exception)
            {
                this.Dispose(true);
                throw exception;
            }
        }

        /// <summary>
        /// Return selected categorization List variable.
        /// </summary>
        public List<List<ModelVariable>> GetComboBoxSelected
        {
            // After OK this holds one list for each of the first three input lists. Index 0 has
            // the picked stratified variables in selection order, index 1 the category variable or
            // nothing, and index 2 the checked output variables. It stays null until the OK
            // handler has run.
            get
            {
                return _comboBoxSelectedLList;
            }
        }

        /// <summary>
        /// return the final graphic title
        /// </summary>
        public string GetGraphicTitle
        {
            // Copied from the title box when OK is pressed; null before that.
            get
            {
                return _graphicTitle;
            }
        }

        /// <summary>
        /// Return selected stratified variable list.
        /// </summary>
        public List<ModelVariable> GetListBoxSelected
        {
            get
            {
                return _listBoxSelectedList;
            }
        }

        /// <summary>
        /// Return back flag true if the back button was pressed.
        /// </summary>
        public bool Back
        {
            // The getter's bool is marshaled as a one-byte value when it crosses to unmanaged
            // code.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Set only by the Back handler and never reset, so the caller reads it after the
                // dialog has closed.
                return _backFlag;
            }
        }

        /// <summary>
        /// Add all components to the LanguageManager for the multilanguage support.
        /// </summary>
        private void AddComponentsToLanguageManager()
        {
            // The form and the labels and Remove/Back buttons listed here are registered. The OK
            // button and the two selected-files labels are not, and Load sets the selected-files
            // title text itself for each language.
            Languages.AddComponent(this);
            Languages.AddComponent(AvailableVariable);
            Languages.AddComponent(SelectedVariable);
            Languages.AddComponent(StratVarSelectToRemoveButton);
            Languages.AddComponent(lineBtnBack);
            Languages.AddComponent(variableType);
            Languages.AddComponent(labelCateg);
            Languages.AddComponent(labelOutput);
            Languages.AddComponent(labelGraphicTitle);
            Languages.ApplyLng();
        }

        /// <summary>
        /// Form Load event
        /// Fill comboBox with categorization variable possibility.
        /// Fill ListBox with stratified variable possibility.
        /// </summary>
        private void SelectVariableForm_Load(object sender, EventArgs e)
        {
            //Change Size and Position
            Point newPos, newPos2, newPos3, newPos4;
            Size newMinMax, newMinMax2;

            GraphDataFile.ModelVariable variable = null;
            String strvar;
            int i, d, listIndex;

            //Language modification

            if (this.graphParam == GraphDetails.GraphTypeParameter.tmpgraph)
            {
                // Only "English" and "Français" are handled here; under any other language these
                // two labels keep their current text.
                if (Languages.getInitLng() == "English")
                {

                    variableType.Text = "State variables";
                    // labelCateg is reused as the heading of the file list, which the designer
                    // places where the combo box and checklist sit.
                    labelCateg.Text = "Selected files";

                }
                else if (Languages.getInitLng() == "Français")
                {
                    variableType.Text = "Variables d'état";
                    labelCateg.Text = "Fichiers sélectionés";
                }
                
                //Hide the selectedfiles labels
                labelCateg.Visible = false;
                // State graphs use no category or output variable, so these controls are hidden.
                // They are still filled below when input lists 1 and 2 exist.
                labelOutput.Visible = false;
                categVarComboBox.Visible = false;
                outputVarCheckListBox.Visible = false;

                // Only with more than one file does the reused heading reappear and the file label
                // show. Each path adds its file name without folder plus a newline, so two paths
                // give two lines.
                if (this.dataList.Count > 1)
                {
                    labelCateg.Visible = true;
                    foreach (string file in this.dataList)
                    {
                        lblSelectedFiles.Text = lblSelectedFiles.Text + Path.GetFileName(file.ToString()) + "\n";

                    }
                    lblSelectedFiles.Visible = true;
                }
            }

            else if (this.graphParam == GraphDetails.GraphTypeParameter.stratGraphNOcateg)
            {
                // Without a category only the output checklist shows, and the ItemCheck handler
                // allows at most five checks there.
                labelCateg.Visible = false;
                categVarComboBox.Visible = false;
                labelOutput.Visible = true;
                outputVarCheckListBox.Visible = true;
            }

            else if (this.graphParam == GraphDetails.GraphTypeParameter.stratifiedGraph)
            {
                // With several files the form is fixed at 640x300, because minimum equals maximum.
                // The file list then fits right of the output checklist, which ends at x = 467,
                // and Back and OK move down and right. With one file the designer layout stays,
                // with combo and checklist visible.
                if (this.dataList.Count > 1)
                {
                    //Change size and position
                    newMinMax = new Size(640, 300);
                    this.MaximumSize = newMinMax;

                    newMinMax2 = new Size(640, 300);
                    this.MinimumSize = newMinMax2;

                    //LabelPosition selected file
                    newPos = new System.Drawing.Point(487, 45);
                    this.lblSelectedFiles.Location = newPos;
                    this.lblSelectedFiles.Visible = true;

                    //LabelPosition Title selected file
                    newPos2 = new Point(505, 28);
                    this.lblSelectedFilesTitle.Location = newPos2;
                    this.lblSelectedFilesTitle.Visible = true;

                    if (Languages.getInitLng() == "English")
                    {
                        lblSelectedFilesTitle.Text = "Selected Files";
                    }
                    else if (Languages.getInitLng() == "Français")
                    {
                        lblSelectedFilesTitle.Text = "Fichiers sélectionnés";
                    }

                    //New back & OK button position
                    newPos3 = new Point(431, 224);
                    this.lineBtnBack.Location = newPos3;
                    newPos4 = new Point(526, 224);
                    this.lineBtnOK.Location = newPos4;
                    foreach (String fichier in this.dataList)
                    {

                        lblSelectedFiles.Text = lblSelectedFiles.Text + Path.GetFileName(fichier.ToString()) + "\n";

                    }

                }

            }

            // Input lists are routed by position and any list past index 2 is ignored. Only names
            // go into the controls, so the OK handler has to map them back to ModelVariable
            // objects by name.
            listIndex = 0;
            foreach (List<GraphDataFile.ModelVariable> liste in inputData)
            {
                i = 0;
                strvar = string.Empty;
                d = liste.Count;

                switch (listIndex)
                {
                    case 0:
                        for (i = 0; i < d; i++)
                        {
                            variable = liste[i];
                            this.stratVarListBox.Items.Add(variable.Name);
                        }
                        break;
                    case 1:
                        for (i = 0; i < d; i++)
                        {
                            variable = liste[i];
                            this.categVarComboBox.Items.Add(variable.Name);
                        }
                        break;
                    case 2:
                        for (i = 0; i < d; i++)
                        {
                            variable = liste[i];
                            this.outputVarCheckListBox.Items.Add(variable.Name);
                        }
                        break;
                }
                listIndex++;
            }
            // The first category and the first available variable are preselected, so OK can read
            // a category and the > button works without a click first.
            if (this.categVarComboBox.Items.Count > 0)
            {
                this.categVarComboBox.SelectedItem = this.categVarComboBox.Items[0];
            }
            if (this.stratVarListBox.Items.Count > 0)
            {
                this.stratVarListBox.SelectedIndex = 0;
            }

            
        }

        /// <summary>
        /// Ok button event handle:
        /// generate ListBoxSelected variable list.
        /// generate ComboBoxSelected variable list.        
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Names are collected in three groups in the order stratified, category, output, then
            // matched against inputData by the same index.
            var selectedNames = new List<List<string>>();

            try
            {
                _comboBoxSelectedLList = new List<List<ModelVariable>>();
                _graphicTitle = graphicTitleBox.Text;
                //ListBox Array generate
                var stratNames = new List<string>();
                // Stratified names longer than 20 characters keep their last 20; a 25-character
                // name keeps characters 5 to 24. The warning shows only under English or Français,
                // but the cut happens under any language.
                foreach (object item in this.stratVarSelectListBox.Items)
                {
                    var nameLength = item.ToString().Length;
                    if (nameLength > 20)
                    {
                        if (Languages.getInitLng() == "English")
                        {
                            MessageBox.Show("Oops the variable : " + item.ToString() + "\n" + "has reached the limit of 20 character, she will be shortcut");
                        }
                        else if (Languages.getInitLng() == "Français")
                        {
                            MessageBox.Show("Attention la variable : " + item.ToString() + "\n" + "à atteint la limite de 20 caratère, elle sera racourci.");
                        }
                        stratNames.Add(item.ToString().Substring(nameLength-20,20));
                    }
                    else
                    {
                        stratNames.Add(item.ToString());
                    }
                }
                

                selectedNames.Add(stratNames);

                //ComboBox Text Generate
                var categNames = new List<string>();
                // This tests only whether the combo box is visible; when it is hidden categNames
                // stays empty and the category result is an empty list.
                if (this.categVarComboBox.Visible)
                {
                    // The category name gets a warning but is not shortened, so later it is
                    // compared with the full variable name. With an empty combo box there is no
                    // selected item; the exception is reported by the catch below and the form
                    // stays open.
                    if (categVarComboBox.SelectedItem.ToString().Length > 20)
                    {
                        if (Languages.getInitLng() == "English")
                        {
                            MessageBox.Show("Oops the variable : " + categVarComboBox.SelectedItem.ToString() + "\n" + "has reached the limit of 20 character, she will be shortcut");
                        }
                        else if (Languages.getInitLng() == "Français")
                        {
                            MessageBox.Show("Attention la variable : " + categVarComboBox.SelectedItem.ToString() + "\n" + "à atteint la limite de 20 caratère, elle sera racourci.");
                        }
                    }
                    categNames.Add(this.categVarComboBox.SelectedItem.ToString());
                }
                selectedNames.Add(categNames);

                var outputNames = new List<string>();

                //checkboxlist text generation
                foreach (object item in outputVarCheckListBox.CheckedItems)
                {
                    // Output names longer than 20 characters keep their first 20, where stratified
                    // names keep their last 20; a 25-character name keeps characters 0 to 19.
                    var nameLength = item.ToString().Length;
                    if (nameLength > 20)
                    {
                        if (Languages.getInitLng() == "English")
                        {
                            MessageBox.Show("Oops the variable : " + item.ToString() + "\n" + "has reached the limit of 20 character, it will be shortcut");
                        }
                        else if (Languages.getInitLng() == "Français")
                        {
                            MessageBox.Show("Attention la variable : " + item.ToString() + "\n" + "à atteint la limite de 20 caratère, elle sera racourci.");
                        }
                        outputNames.Add(item.ToString().Substring(0, 20));
                    }
                    else
                    {
                        outputNames.Add(item.ToString());
                    }
                }
                selectedNames.Add(outputNames);

                var i = 0;
                // The inputData lists must stay in the order stratified, category, output: index 0
                // matches selectedNames[0], index 1 matches selectedNames[1] and index 2 matches
                // selectedNames[2]. Lists past index 2 are skipped.
                foreach (List<ModelVariable> liste in inputData)
                {
                    var i2 = 0;
                    var count = 0;
                    var i3 = 0;
                    switch (i)
                    {
                        //ListBox selected output
                        case 0:
                            // The outer loop runs over the chosen names, so the result follows
                            // selection order. Each name takes the first variable whose name,
                            // shortened the same last-20 way, matches it, and the break stops a
                            // repeated name in the input list from being added twice.
                            count = selectedNames[0].Count;
                            var stratVariables = new List<ModelVariable>();
                            for (i2 = 0; i2 < count; i2++)
                            {
                                foreach (ModelVariable variable in liste)
                                {
                                    string shortName = variable.Name.Length > 20 ? variable.Name.Substring(variable.Name.Length - 20, 20) : variable.Name;
                                    if (shortName == selectedNames[0].ToArray()[i2])
                                    {
                                        stratVariables.Add(variable);
                                        break;
                                    }
                                }
                            }
                            _comboBoxSelectedLList.Add(stratVariables);
                            break;
                        //ComboBox selected output
                        case 1:
                            // This takes the first variable whose full name equals the chosen
                            // category. When no category was chosen because the combo box is
                            // hidden, the loop breaks at once and an empty list is stored.
                            var categVariables = new List<ModelVariable>();
                            foreach (ModelVariable variable in liste)
                            {
                                if (selectedNames[1].ToArray().Length > 0)
                                {
                                    if (variable.Name == selectedNames[1].ToArray()[0])
                                    {
                                        categVariables.Add(variable);
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                                
                            }
                            _comboBoxSelectedLList.Add(categVariables);
                            break;
                        //checkboxlist selected output
                        case 2:
                            // There is no break here, so every variable whose first 20 characters,
                            // or whole name if shorter, match is added. Two long names that share
                            // their first 20 characters both end up in the result. A name of
                            // exactly 20 characters gives the same result on either branch.
                            count = selectedNames[2].Count;
                            var outputVariables = new List<ModelVariable>();
                            for (i3 = 0; i3 < count; i3++)
                            {
                               
                                foreach (ModelVariable variable in liste)
                                {
                                    if (variable.Name.Length >= 20)
                                    {
                                        if (variable.Name.Substring(0,20) == selectedNames[2].ToArray()[i3])
                                        {
                                            outputVariables.Add(variable);
                                        }
                                    }
                                    else
                                    {
                                        if (variable.Name == selectedNames[2].ToArray()[i3])
                                        {
                                            outputVariables.Add(variable);
                                        }
                                    }
                                }
                            }
                            _comboBoxSelectedLList.Add(outputVariables);
                            break;
                    }
                    i++;
                }

                // This line is reached only when nothing threw, and setting DialogResult closes
                // the modal dialog. A failure leaves the form open with a partly filled result
                // list.
                this.DialogResult = DialogResult.OK;

            }
            catch (Exception exception)
            {
                System.Diagnostics.Debug.WriteLine(exception.Message);
                MessageBox.Show(exception.Message);
                return;
            }
           
        }

        /// <summary>
        /// buttonBack event handle.
        /// return to previous latestgraphform.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.Cancel, which closes the dialog. This
            // flag is what tells a Back from other ways of closing.
            _backFlag = true;
        }

        /// <summary>
        /// The event hadle when user chek or uncheck an item from output category list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            CheckedListBox ChckList = null; 
            ChckList = (CheckedListBox)sender;
            // ItemCheck fires before the state changes, so CheckedItems.Count still counts the
            // items from before this click. A check enables OK if a title and at least one
            // stratified variable exist. Unchecking the only checked item, with a count of 1
            // before the change, disables it.
            if (e.NewValue == CheckState.Checked && stratVarSelectListBox.Items.Count > 0 && graphicTitleBox.Text.Length > 0)
            {
                this.lineBtnOK.Enabled = true;
            }
            else if (e.NewValue == CheckState.Unchecked && ChckList.CheckedItems.Count == 1)
            {
                this.lineBtnOK.Enabled = false;
            }

            // Caps depend on graph type. Without a category, five already checked makes any
            // further check revert, so at most five are allowed. For a stratified graph one
            // checked item blocks any other, so it must be unchecked before picking another.
            // Forcing Unchecked on an uncheck changes nothing.
            if (graphParam == GraphDetails.GraphTypeParameter.stratGraphNOcateg && ChckList.CheckedItems.Count > 4)
            {
                e.NewValue = CheckState.Unchecked;
            }
            else if (graphParam == GraphDetails.GraphTypeParameter.stratifiedGraph && ChckList.CheckedItems.Count > 0)
            {
                e.NewValue = CheckState.Unchecked;
            }
            
        }

        /// <summary>
        /// Used to add variable to the selected stratify selection.
        /// </summary>
        private void StartVarAvToSelectButton_Click(object sender, EventArgs e)
        {
            Exception exception = null;
            // The stratified selection cap is 3 for both stratified types and 5 for state graphs.
            // Any other graph type keeps 0, so nothing can be added.
            int maxSelected = 0;
            try
            {
                //To manage different number of variable when selecting variable for each type of graph
                if (graphParam == GraphDetails.GraphTypeParameter.stratifiedGraph || graphParam == GraphDetails.GraphTypeParameter.stratGraphNOcateg)
                {
                    maxSelected = 3;
                }
                if (graphParam == GraphDetails.GraphTypeParameter.tmpgraph)
                {
                    maxSelected = 5;
                }

                //Condition that allow the function
                if (stratVarListBox.SelectedIndex == -1)
                {
                    return;
                }
                // A name is added only if it is not already selected and the cap is not reached.
                // The available selection then moves to the next item, unless it is already the
                // last, so repeated clicks add consecutive variables.
                if (!this.stratVarSelectListBox.Items.Contains(this.stratVarListBox.SelectedItem.ToString()) & this.stratVarListBox.SelectedIndex != -1 && this.stratVarSelectListBox.Items.Count < maxSelected)
                {
                    this.stratVarSelectListBox.Items.Add(this.stratVarListBox.SelectedItem.ToString());

                    //Select async if necessary
                    if (this.stratVarListBox.SelectedIndex < this.stratVarListBox.Items.Count - 1)
                    {
                        this.stratVarListBox.SelectedIndex = this.stratVarListBox.SelectedIndex + 1;
                    }

                    //To set the ok button enable
                    if (graphicTitleBox.Text.Length > 0 && (graphParam == GraphDetails.GraphTypeParameter.tmpgraph || outputVarCheckListBox.CheckedItems.Count > 0))
                    {
                        // Apart from state graphs, OK also needs at least one checked output
                        // variable here, besides a title.
                        lineBtnOK.Enabled = true;
                    }
                }
                return;
            }
            catch (Exception exception2)
            {
                exception = exception2;
                System.Diagnostics.Debug.WriteLine(exception.Message);
                MessageBox.Show(exception.Message);
                return;
            }
        }

        /// <summary>
        /// used to remove element in the selected stratify list.
        /// </summary>
        private void StratVarSelectToRemoveButton_Click(object sender, EventArgs e)
        {
            Exception exception = null;
            try
            {
                //To remove and select async if necessary
                int i = this.stratVarSelectListBox.SelectedIndex;
                // The index is read before removal only to know whether anything was selected.
                // After removal the first remaining item is selected, not the neighbour of the
                // removed one.
                this.stratVarSelectListBox.Items.Remove(this.stratVarSelectListBox.SelectedItem);
                if (this.stratVarSelectListBox.Items.Count > 0 && i >= 0)
                {
                    this.stratVarSelectListBox.SelectedIndex = 0;
                }
                //If the previously select item list are empty, set the button ok to disable
                if (this.stratVarSelectListBox.Items.Count == 0)
                {
                    // With no stratified variable left, OK is disabled whatever the title or
                    // output checks are.
                    this.lineBtnOK.Enabled = false;
                }
                
            }
            catch (Exception exception2)
            {
                exception = exception2;
                System.Diagnostics.Debug.WriteLine(exception.Message);
                MessageBox.Show(exception.Message);
                return;
            }

        }

        /// <summary>
        /// Activate okbutton when graphic title is written
        /// </summary>
        private void OnTitleChanged(object sender, System.EventArgs e)
        {
            //Désactive le bouton si le titre est vide
            if (graphicTitleBox.Text.Length == 0)
            {
                lineBtnOK.Enabled = false;
            }
            //Si titre n'est pas vide je reactive le bouton
            else if (stratVarSelectListBox.Items.Count > 0)
            {
                // With a title and at least one stratified variable, a stratified graph without
                // category also needs a checked output variable. Every other type enables OK here
                // without looking at the output list. With a title but no stratified variable, the
                // button keeps its state.
                if (graphParam == GraphDetails.GraphTypeParameter.stratGraphNOcateg)
                {
                    if (outputVarCheckListBox.CheckedItems.Count > 0)
                    {
                        lineBtnOK.Enabled = true;
                    }
                }
                else
                {
                    lineBtnOK.Enabled = true;
                }
            }
        }
    }
}

/*
 * Shows line graphs. It reads one data file, or merges several run files into one temporary file
 * and reads that, through GraphDataFile.ReadDataFile into an InputDataLine. From that data it
 * builds GraphData in one of two ways: directly for a simple graph, or after the user chooses the
 * stratum, plot and categories in LineInputParmsForm for a stratified graph. LineGraph then draws
 * that GraphData on screen and when printing. The methods share inputData, GraphData,
 * graphParameter and DataLoadStatus. graphParameter is passed by ref to every read, so the read
 * can change which path is taken next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.IO;
using GPlot;

namespace GPlot 
{ 
    /// <summary>
    /// Adds to GraphForm the loading paths, the variable-choice dialog, per-item line pattern menus
    /// and the merging of several run files.
    /// </summary>
    public class LineGraphForm : GraphForm
    {
        /***VARIABLES***/
        private InputDataLine inputData = null;     //Class "InputDataLine" sends the required data to "GraphData" of "GraphForm

        //Controls***
        private ToolStripMenuItem graphSelectvariablesTsItem;
        /// <summary>
        /// Created in InitializeComponent and placed under the base form's error bars menu.
        /// </summary>
        private ToolStripMenuItem showErrorBarsToolStripMenuItem;
        /// <summary>
        /// Holds the last LineInputParmsForm shown. OpenParmsDlg disposes it but clears this field
        /// only when the user goes Back.
        /// </summary>
        protected LineInputParmsForm lipnForm;
        /// <summary>
        /// Top-level menu whose drop-down RefreshMenus rebuilds, with one entry per selected graph
        /// item.
        /// </summary>
        protected ToolStripMenuItem graphLinePatternsTsItem;

        /// <summary>
        /// The base constructor gets only the first path. An empty listPath therefore throws before
        /// any loading starts.
        /// </summary>
        public LineGraphForm(GraphDetails.GraphTypeParameter _graphParam, List<string> listPath, string speciesNameType, 
            GraphDetails.GraphTypeComputation _typeComputation, Dictionary<string, float> _mtcrloParms) :
            base(_graphParam, listPath[0], speciesNameType, _typeComputation, _mtcrloParms)
        {
            // Must run before AddComponentsToLanguageManager, which registers the menu items
            // created here.
            InitializeComponent();
            AddComponentsToLanguageManager();

            // Gives InputData a value even if loading below fails or neither computation type
            // matches.
            this.inputData = new InputDataLine();
            this.lipnForm = null;
            // NoAverage reads only the first file. Any other paths in listPath are ignored.
            if (_typeComputation == GraphDetails.GraphTypeComputation.NoAverage)
            {
                InitializeGraph(listPath[0], speciesNameType);
            }
            // Average merges every path in listPath into one temporary file and reads that
            // instead.
            if (_typeComputation == GraphDetails.GraphTypeComputation.Average)
            {
                InitializeGraph(listPath, speciesNameType);
            }

            // Printing is set up only when a load finished with DataLoadStatus Ok. A cancelled or
            // failed load leaves it unset.
            if (this.GraphData != null)
            {
                if (DataLoadStatus == DataLoadStatusType.Ok)
                {
                    InitializePrint();
                }
            }
        }// End LineGraphForm Constructor

        //*********
        public LineGraphForm(string fileName) : base(fileName)
        {
            // Same order as the other constructor: menu items first, then their registration for
            // translation.
            InitializeComponent();
            AddComponentsToLanguageManager();

            // This constructor never sets _dataFilePath, so the variable choice, which rereads
            // that file, is hidden.
            graphSelectvariablesTsItem.Visible = false;

            // The two error bar items get French text here directly, in addition to the
            // translation registration.
            if (Languages.getInitLng() == "Français")
            {
                manageErrorBarsToolStripMenuItem.Text = "Gérer les barres d'erreur...";
                showErrorBarsToolStripMenuItem.Text = "Afficher les barres d'erreur";
            }

            // An empty InputDataLine, so the InputData property never returns null for a form
            // built this way.
            this.inputData = new InputDataLine();
            // Title and menus follow whatever GraphData the base constructor left.
            RefreshTitle();
            RefreshMenus();
        }// End LineGraphForm Constructor

        //**********
        protected override void GraphForm_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            LineGraph graph = null;
            Control control = null;

            // Nothing is drawn until a load has produced GraphData.
            if (this.GraphData == null)
            {
            }
            else
            {
                // The graph is sized to the painted control's client area. If the sender is not a
                // Control, the paint is skipped.
                control = sender as Control;

                if (control != null)
                {
                    Rectangle rect = control.ClientRectangle;

                    // A new LineGraph is made on every paint and disposed right after drawing.
                    graph = new LineGraph(this);
                    graph.DrawGraphic(e.Graphics, rect, this.GraphData);

                    if (graph != null) graph.Dispose();
                }// End if
            }// End if

        }// End GraphForm_Paint

        //**********
        protected void OpenParmsDlg2(string filePath)
        {
            // This local hides the inputData field, so the field changes only through
            // SetSimpleGraphData.
            InputDataLine inputData = null;
            try
            {
                inputData = new InputDataLine();

                // The species name "Not use" is passed, and no source files, unlike the initial
                // load.
                int readResult = GraphDataFile.ReadDataFile(ref graphParameter, filePath, inputData, "Not use", this.mtcrloParms);

                // -1 (error) and -2 (cancel) leave the current graph as it is, with no message
                // here.
                if ( (readResult == -2)||(readResult == -1) ) 
                {
                }
                else
                {
                    // Keeps the current window title. It relies on GraphData already existing from
                    // an earlier load.
                    SetSimpleGraphData(inputData, this.GraphData.Details.TitleOfForm);
                }
            }// End try
            catch (Exception ex)
            {
                AppGlobals.ShowErrorMessage(this, ex.Message);
            }
        }// End OpenParmsDlg2

        //**********
        // Builds the simple graph from the data read (averaged per year for Average) and keeps the
        // window title.
        private void SetSimpleGraphData(InputDataLine inputData, string title)
        {
            // The averaging is done in place on the data just read, before GraphData is built from
            // it.
            if (typeComputation == GraphDetails.GraphTypeComputation.Average)
            {
                inputData.ComputeSimpleAverage();
            }
            // Stored so that InputData and any later dialog work on the same data as the graph.
            this.inputData = inputData;
            // The new GraphData replaces the old one only after a successful read. The
            // left margin must then be recomputed for the new labels.
            this.GraphData = inputData.GetSimpleGraphData(typeComputation);
            this.GraphData.AllocateLeftMarg();
            // GetSimpleGraphData builds a new GraphData, so the title passed in is set again here.
            this.GraphData.Details.TitleOfForm = title;
            // The line type is set after the build, on the new GraphData.
            this.GraphData.Details.GraphType = GraphDetails.GraphTypeType.Line;
        }// End SetSimpleGraphData

        //**********
        // Averages the data read for Average, then lets the user choose the stratum, plot and
        // categories (OpenParmsDlg: 1 done, 0 back, -1 cancelled).
        private unsafe int SetStratifiedGraphData(InputDataLine inputData)
        {
            // Its address goes to OpenParmsDlg as the pointer argument, which is why this method
            // is unsafe.
            int errBarsIntrvls = 0;

            if (typeComputation == GraphDetails.GraphTypeComputation.Average)
            {
                inputData.ComputeStratifiedAverage();
            }
            // Must come before OpenParmsDlg, which builds its dialog and the GraphData from
            // this.inputData, not from the parameter.
            this.inputData = inputData;
            // Returns 1 when done, 0 for Back and -1 for cancel, as OpenParmsDlg reports them.
            return OpenParmsDlg(&errBarsIntrvls, graphParameter);
        }// End SetStratifiedGraphData

        //**********
        public override void InitializeGraph(string filePath, string speciesNameType)
        {
            // A single file has no list of source files, so null is passed on to ReadDataFile.
            InitializeGraph(filePath, speciesNameType, null);
        }// End InitializeGraph

        //**********
        // Several runs: they are merged into one temporary file next to the first one, which is
        // then read and averaged.
        public void InitializeGraph(List<string> listPath, string speciesNameType)
        {
            string mergedFile;
            try
            {
                // A tmpgraph file goes through the simple merger, any other type through the
                // stratified one. Both merge the headers the same way.
                if (graphParameter == GraphDetails.GraphTypeParameter.tmpgraph)
                {
                    mergedFile = NeoFileMergerSimpleLineGraph(listPath);
                }
                else
                {
                    mergedFile = NeoFileMergerStratifiedLineGraph(listPath);
                }
            }// End try
            catch (Exception ex)
            {
                // A merge failure, such as a missing file, ends the load with status Error before
                // anything is read.
                AppGlobals.ShowErrorMessage(this, ex.Message);
                DataLoadStatus = DataLoadStatusType.Error;
                return;
            }
            // The original paths go along as source files, so the read of the merged file can use
            // them.
            InitializeGraph(mergedFile, speciesNameType, listPath);
        }// End InitializeGraph

        //**********
        private void InitializeGraph(string filePath, string speciesNameType, List<string> sourceFiles)
        {
            InputDataLine inputData = null;
            int readResult;
            int returnVal;
            string title;

            try
            {
                // Kept so that the variable choice can reread the same file later.
                _dataFilePath = filePath;
                // A fresh GraphData is made first so that the title can be set before any data is
                // read.
                this.GraphData = new GraphData();
                this.GraphData.Details.TitleOfForm = Path.GetFileName(_dataFilePath);
                // Captured once, because each Set...GraphData call below replaces GraphData.
                title = this.GraphData.Details.TitleOfForm;

                // A stratified graph goes back to the variable choice when LineInputParmsForm is
                // left with Back.
                do
                {
                    // Each pass reads the file again into new data, so going Back starts from
                    // unchanged values.
                    inputData = new InputDataLine();
                    // graphParameter is passed by ref. The read may change the type tested just
                    // below.
                    readResult = GraphDataFile.ReadDataFile(ref graphParameter, _dataFilePath, inputData, speciesNameType, this.mtcrloParms, sourceFiles);
                    // -1 means the read failed and -2 that the user cancelled. Either one ends the
                    // load without a graph.
                    if (readResult == -1)
                    {
                        DataLoadStatus = DataLoadStatusType.Error;
                        return;
                    }
                    if (readResult == -2)
                    {
                        DataLoadStatus = DataLoadStatusType.Cancelled;
                        return;
                    }

                    // Tested after the read, because the read can change graphParameter.
                    if (graphParameter == GraphDetails.GraphTypeParameter.tmpgraph)
                    {
                        SetSimpleGraphData(inputData, title);
                        // A simple graph needs no dialog, so 1 ends the loop after one pass.
                        returnVal = 1;
                    }
                    else
                    {
                        // 0 (Back) repeats the loop, -1 cancels and 1 finishes.
                        returnVal = SetStratifiedGraphData(inputData);
                        if (returnVal == -1)
                        {
                            DataLoadStatus = DataLoadStatusType.Cancelled;
                            return;
                        }
                    }
                } while (returnVal == 0);

                // Reached only after a graph was built, that is when returnVal is 1.
                DataLoadStatus = DataLoadStatusType.Ok;
                RefreshMenus();
                RefreshTitle();
            }// End try
            catch (Exception ex)
            {
                AppGlobals.ShowErrorMessage(this, ex.Message);
                DataLoadStatus = DataLoadStatusType.Error;
            }
        }// End InitializeGraph

        //**********
        // Runs the variable choice again on the same data file; the graph changes only if it
        // succeeds.
        private void selectvariablesTsItem_Click(object sender, EventArgs e)
        {
            // Local data for each reread. SetStratifiedGraphData copies it into the field.
            InputDataLine inputData = null;
            int readResult;
            int returnVal = 0;

            try
            {
                // The simple path reads once with no dialog loop. The stratified path repeats on
                // Back, like the initial load.
                if (graphParameter == GraphDetails.GraphTypeParameter.tmpgraph)
                {
                    OpenParmsDlg2(_dataFilePath);
                }
                else
                {
                    do
                    {
                        inputData = new InputDataLine();
                        readResult = GraphDataFile.ReadDataFile(ref graphParameter, _dataFilePath, inputData, "Not use", this.mtcrloParms);
                        // A failed or cancelled read leaves the loop and keeps the current graph.
                        if ((readResult == -2) || (readResult == -1))
                        {
                            break;
                        }
                        // 0 (Back) reads again. -1 or 1 leaves the loop.
                        returnVal = SetStratifiedGraphData(inputData);
                    } while (returnVal == 0);
                }
            }// End try
            catch (Exception ex)
            {
                AppGlobals.ShowErrorMessage(this, ex.Message);
            }
            // Runs after success, cancel and error alike, so menus, title and view always match
            // the current GraphData.
            RefreshMenus();
            RefreshTitle();
            this.Refresh();
        }// End selectvariablesTsItem_Click
	
        //*********
        protected override void AddComponentsToLanguageManager()
        {
            // These three items exist only on this form. The base class registers its own items
            // after them.
            Languages.AddComponent(this.graphSelectvariablesTsItem);
            Languages.AddComponent(this.graphLinePatternsTsItem);
            Languages.AddComponent(this.showErrorBarsToolStripMenuItem);
            base.AddComponentsToLanguageManager();
        }// End AddComponentsToLanguageManager

        //****
        public override unsafe int OpenParmsDlg(int* _errBarsIntrvls, GraphDetails.GraphTypeParameter _graphParam)
        {
            // Compared with Back2Flag. A true value there means the user chose Back.
            const bool stay = true;
            int returnVal;
            List<string> PlotNums = null;
            string Plot_ID = null;
            string thirdStrat = null;
            string title;
            List<string> speciesList = null;

            PlotNums = new List<string>();
            // The dialog is built from the inputData field, which SetStratifiedGraphData has just
            // set.
            lipnForm = new LineInputParmsForm(inputData, typeComputation);
            this.lipnForm.ShowDialog();

            // A non-null Plot_ID means the user confirmed a choice. A null one means Back or
            // cancel.
            if (lipnForm.Plot_ID != null)
            {
                thirdStrat = this.lipnForm.ThirdStrat;
                Plot_ID = this.lipnForm.Plot_ID;
                PlotNums = this.lipnForm.PlotNums;
                speciesList = this.lipnForm.SpeciesList;

                // The Get...GraphData calls build a new GraphData and so lose the window title.
                // It is saved here and restored afterwards.
                title = this.GraphData.Details.TitleOfForm; // Stored in order to be re-used ofter GetGraphData instruction
                // stratGraphNOcateg builds without the species list. Every other type also passes
                // the chosen species.
                if (_graphParam == GraphDetails.GraphTypeParameter.stratGraphNOcateg)
                {
                    this.GraphData = inputData.GetStratNoCategGraphData(thirdStrat, Plot_ID, PlotNums, this.typeComputation);
                }
                else
                {
                    this.GraphData = this.inputData.GetGraphData(thirdStrat, Plot_ID, PlotNums, speciesList, this.typeComputation);
                }
                // Margins depend on the new labels, so they are recomputed for each new GraphData.
                this.GraphData.AllocateLeftMarg();
                // The year interval chosen in the dialog is copied onto the new GraphData.
                this.GraphData.YrsIntrvls = lipnForm.YrsIntrvl;
                this.GraphData.Details.TitleOfForm = title;
                lipnForm.Dispose();
            }// End if
            else
            {
                // Back: the dialog is disposed and the field cleared, and 0 makes the caller read
                // the file again.
                if (this.lipnForm.Back2Flag == stay)
                {
                    if (lipnForm != null) lipnForm.Dispose();
                    this.lipnForm = null;
                    return 0;
                }
                // Cancel: -1 makes the caller stop, and GraphData stays as it was.
                lipnForm.Dispose();
                return -1;
            }
            // Set only on the confirmed path, after GraphData was replaced.
            this.GraphData.Details.GraphType = GraphDetails.GraphTypeType.Line;
            return 1;
        }// End OpenParmsDlg

        //**********
        //Initialize menus according to graph type
        public override void RefreshMenus()
        {
            GraphItemDetails item;
            ToolStripMenuItem menuItem;

            // Runs before the null check, so the color items are refreshed even during base
            // construction.
            AddColorMenuItemForVariables();

            // The base constructor calls this before InitializeComponent has created the menu.
            if (graphLinePatternsTsItem == null)
            {
                return;
            }
            // Entries are rebuilt from scratch each time, so old items do not pile up.
            graphLinePatternsTsItem.DropDownItems.Clear();

            // graphData is the base field behind GraphData. It is null before any load.
            if (this.graphData != null)
            {
                // Starts at index 1, so Items[0] never gets a menu entry.
                for (int y = 1; y < this.graphData.Details.Items.Length; y++)
                {
                    item = this.graphData.Details.Items[y];
                    // The Tag carries the item, so OnSelectLineStyle edits that item's style
                    // directly.
                    menuItem = new ToolStripMenuItem(item.LabelName, null, OnSelectLineStyle);
                    menuItem.Tag = item;
                    // Only selected items appear. The others keep their style but cannot be edited
                    // from this menu.
                    if (item.Selected)
                        graphLinePatternsTsItem.DropDownItems.Add(menuItem);
                }
            }
            return;
        }// End RefreshMenus

        //**********
        //**********
        public override void PrintPage(System.Object sender, PrintPageEventArgs e)
        {
            LineGraph graph = null;
            Rectangle printableArea = e.MarginBounds;
            // The page's margin bounds are adjusted by the base form before drawing, and the same
            // LineGraph drawing is used as on screen.
            Rectangle rec = AdjustRectangleForPrinting(printableArea);

            graph = new LineGraph(this);
            graph.DrawGraphic(e.Graphics, rec, this.GraphData);

            if (graph != null) graph.Dispose();

        }// End PrintPage

        //**********
        public void OnSelectLineStyle(object sender, EventArgs args)
        {
            LineStyleForm frm = null;
            GraphItemDetails item;

            frm = new LineStyleForm();

            // The sender must be a menu item made by RefreshMenus, whose Tag holds a
            // GraphItemDetails.
            item = (GraphItemDetails)((ToolStripMenuItem)sender).Tag;
            // The dialog opens with the item's current style.
            frm.LineStyle = item.LineStyle;

            // The style changes only on OK. The repaint below runs in every case.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                item.LineStyle = frm.LineStyle;
            }
            this.Refresh();
        }// End OnSelectLineStyle

        //**********
        public string NeoFileMergerStratifiedLineGraph(List<string> FileList)
        {
            // A token is any run of non-whitespace, so columns are split on spaces and tabs alike.
            Regex r = new Regex(@"\S+");
            var collections = new List<MatchCollection>();

            // Only the first line, the header, of each file is read here. The rows are copied
            // later by CreateTemporaryFile.
            foreach (string path in FileList)//[1]
            {
                // An empty file gives a null line, and Matches then throws; the reader is closed
                // either way.
                using (StreamReader sr = new StreamReader(path))
                {
                    collections.Add(r.Matches(sr.ReadLine()));
                }
            }

            // Each file's header tokens become a list of strings, kept in file order.
            var ListHeaders = new List<List<string>>();

            List<string> part;
            foreach (MatchCollection col in collections)//[2]
            {
                part = new List<string>();

                foreach (Match column in col)
                {
                    part.Add(column.Value);
                }// End foreach

                ListHeaders.Add(part);
            }// End foreach

            List<string> newheaders;

            // The merged header is the union of all headers, in order of first appearance.
            newheaders = CreateNewHeaders(ListHeaders);

            // Returns the path of the merged file.
            return CreateTemporaryFile(FileList, newheaders, ListHeaders);
        }// End NeoFileMergerStratifiedLineGraph

        /// <summary>
        /// Same steps as NeoFileMergerStratifiedLineGraph: read the headers, merge them, write the
        /// temporary file.
        /// </summary>
        public string NeoFileMergerSimpleLineGraph(List<string> FileList)
        {
            Regex r = new Regex(@"\S+");
            var collections = new List<MatchCollection>();

            foreach (string path in FileList)//[1]
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    // An empty file gives a null first line, and Matches then throws.
                    // InitializeGraph catches it.
                    collections.Add(r.Matches(sr.ReadLine()));
                }
            }

            var ListHeaders = new List<List<string>>();
            
            List<string> part;
            foreach (MatchCollection col in collections)//[2]
            {
                part = new List<string>();
                
                foreach (Match column in col)
                {
                    part.Add(column.Value);
                }// End foreach
                
                ListHeaders.Add(part);
            }// End foreach
            
            List<string> newheaders;
            
            newheaders = CreateNewHeaders(ListHeaders);

            return CreateTemporaryFile(FileList, newheaders, ListHeaders);
        }// End NeoFileMergerSimpleLineGraph

        //*******
        public bool CompareStratifiedLineGraphHeaders(List<MatchCollection> COLLECTIONS)
        {
            // The first file's header is the reference. The list and that header must not be
            // empty, or the indexing throws.
            MatchCollection a = COLLECTIONS[0];
            string s = a[0].Value;
            string scal;
            string gt;

            var yearList = new List<string>();
            var speciesList = new List<string>();

            // Tokens containing "$" are collected from the reference header.
            foreach (Match m in a)
            {
                if (m.Value.Contains("$"))
                {
                    yearList.Add(m.Value);
                }
            }

            // Tokens containing "&" are collected from the reference header.
            foreach (Match m in a)
            {
                if (m.Value.Contains("&"))
                {
                    speciesList.Add(m.Value);
                }
            }

            foreach (MatchCollection c in COLLECTIONS)
            {
                // Only headers whose first token differs from the reference's first token enter
                // the comparison.
                if (c[0].Value != s)
                {
                    /****** COMPARISON ******/
                    foreach (Match m in c)
                    {
                        if (m.Value.Contains("$"))
                        {
                            yearList.Contains(m.Value);
                        }
                    }

                    foreach (Match m in c)
                    {
                        if (m.Value.Contains("&"))
                        {
                            speciesList.Contains(m.Value);
                        }
                    }
                }
            }

            // Every path that returns gives true.
            return true;
        }// End CompareStratifiedLineGraphHeaders

        //**********
        //**********
        public List<string> CreateNewHeaders(List<List<string>> col)
        {
            // Example: headers [A, B] and [B, C] give [A, B, C]. Duplicates inside one header are
            // also kept once.
            List<string> newheaders = new List<string>();

            for (int y = 0; y < col.Count; y++)
            {
                foreach (string header in col[y])
                {
                    if (!(newheaders.Contains(header)))
                    {
                        newheaders.Add(header);
                    }
                }
            }
            
            return newheaders;
        }

        //*********
        public string CreateTemporaryFile(List<string> ListFiles, List<string> newheaders, List<List<string>> col)
        {
            Regex r = new Regex(@"\S+");
            MatchCollection c;

            // The temporary file goes next to the first file of the list.
            string flName = ListFiles[0].ToString();
            // Example: "run1.txt" becomes "run1_average_tempfile.txt". A path with no "." makes
            // LastIndexOf return -1, and Insert throws.
            flName = flName.Insert(flName.LastIndexOf("."), "_average_tempfile");

            // An existing temporary file with the same name is overwritten. The writer and each
            // reader are closed even when a row throws.
            using StreamWriter writer = new StreamWriter(flName);

            //**********
            string str2 = "";

            foreach (string str in newheaders)
            {
                // Each header is followed by a tab, including the last one.
                str2 = str2 + str + "\t";
            }

            writer.WriteLine(str2);

            //**********
            for (int y = 0; y < ListFiles.Count; y++)
            {
                //The match header becomes a reference for the rest of the file.
                using StreamReader sr = new StreamReader(ListFiles[y]);
                // Each file's own header is skipped. Its column order is in col[y].
                sr.ReadLine();

                while (!(sr.EndOfStream))
                {
                    str2 = "";
                    // The row is split the same way as its header, so token i belongs to header i.
                    c = r.Matches(sr.ReadLine());

                    for (int i2 = 0; i2 < newheaders.Count; i2++)
                    {
                        // Example: headers [A, C], merged [A, B, C] and row "1 3" give
                        // "1\t***\t3\t".
                        if (col[y].Contains(newheaders[i2]))
                        {
                            // A row with fewer tokens than its header throws an
                            // ArgumentOutOfRangeException here.
                            str2 = (str2 + c[(col[y].IndexOf(newheaders[i2]))] + "\t");
                        }
                        else
                        {
                            // "***" marks a column that this file does not have.
                            str2 = (str2 + "***" + "\t");
                        }
                    }
                    writer.WriteLine(str2);
                }
                sr.Close();
            }

            writer.Close();//[3]

            // InitializeGraph reads this path as the data file.
            return flName;
        }// End CreateTemporaryFile

        //**********
        public InputDataLine InputData
        {
            // Returns the data last stored by SetSimpleGraphData or SetStratifiedGraphData, or by
            // the setter.
            get
            {
                return inputData;
            }
            set
            {
                // Replacing it does not rebuild GraphData. The graph keeps showing the old data
                // until a new build.
                inputData = value;
            }
        }// End InputData

        //**********
        #region 
        public void InitializeComponent()
        {
            Size size2 = new Size(Math.Max(300, this.MinimumSize.Width), Math.Max(300, this.MinimumSize.Height));
            this.Size = size2;
            this.Text = "LineGraphForm";

            System.Windows.Forms.Padding pad1 = new Padding(0);
            this.Padding = pad1;
            this.AutoScaleMode = AutoScaleMode.Font;

            //&Select Variables...
            this.graphSelectvariablesTsItem = new ToolStripMenuItem();
            this.graphSelectvariablesTsItem.Name = "graphSelectvariablesTsItem";
            Size size1 = new Size(220, 22);
            this.graphSelectvariablesTsItem.Size = size1;
            this.graphSelectvariablesTsItem.Text = "Select &variables...";
            this.graphSelectvariablesTsItem.Click += new System.EventHandler(selectvariablesTsItem_Click);

            //Add item to menu "Graph"
            this.graphActionTsItem.DropDownItems.Add(this.graphSelectvariablesTsItem);

            //Initialize item "Show Error Bars"
            this.showErrorBarsToolStripMenuItem = new ToolStripMenuItem();
            this.showErrorBarsToolStripMenuItem.Name = "showErrorBarsToolStripMenuItem";
            Size size12 = new Size(156, 22);
            this.showErrorBarsToolStripMenuItem.Size = size12;
            this.showErrorBarsToolStripMenuItem.Text = "Show error bars";
            this.showErrorBarsToolStripMenuItem.Visible = true;
            this.manageErrorBarsToolStripMenuItem.DropDownItems.Add(this.showErrorBarsToolStripMenuItem);
            this.showErrorBarsToolStripMenuItem.Click += new System.EventHandler(showErrorBarsToolStripMenuItem_Click);

            //Add patterns
            this.graphLinePatternsTsItem = new ToolStripMenuItem();
            this.graphLinePatternsTsItem.Name = "graphLinePatternsTsItem";
            Size size13 = new Size(87, 20);
            this.graphLinePatternsTsItem.Size = size13;
            this.graphLinePatternsTsItem.Text = "&Line patterns";

            this.menuStrip1.Items.Add(this.graphLinePatternsTsItem);
        }// End InitializeComponent

        //*********
        protected override void showErrorBarsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ErrorBarsForm ebrForm = null;
            // gd is passed by ref. If the dialog assigns a new GraphData to it, that reaches only
            // this local and not this.GraphData.
            GraphData gd = this.GraphData;

            // The dialog receives the current GraphData. The title and the view are refreshed
            // after it closes, whatever the user chose.
            ebrForm = new ErrorBarsForm(ref gd);
            ebrForm.ShowDialog();

            RefreshTitle();
            this.Refresh();
        }// End showErrorBarsToolStripMenuItem_Click
        #endregion
    } // End Class LineGraphForm
} // End Namespace GPlot

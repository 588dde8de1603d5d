/*
 * Loads histogram data from one data file or from several merged files, and shows it as a grid of
 * bitmap tiles in a scrolling panel. In the averaging path, the first line of each file is read as
 * whitespace-separated headers, and all rows are copied into one temporary file whose columns are
 * the union of those headers. That file is read, averaged and wrapped in a HistogramDisplayData,
 * which becomes GraphData. RefreshHistogramControl redraws every tile from GraphData using the
 * current tile size, pen and error-bar flag. The menu handlers change one of those three settings
 * and then call RefreshHistogramControl.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Helper;
using Histogram;
using static GPlot.GraphDetails;
#pragma warning disable 109

namespace GPlot {
    public class HistogramGraphForm : GraphForm {
        /// <summary>
        /// Parsed data from the last successful LoadHistogram; the tiles are drawn from the
        /// HistogramDisplayData built from it, not from this field directly.
        /// </summary>
        private Histogram.HistogramData histogramData;
        /// <summary>
        /// Pen handed to every HistogramGraph in RefreshHistogramControl; the error-bar color
        /// dialog replaces it.
        /// </summary>
        private Pen pencil;
        /// <summary>
        /// Set only by the list constructor, before InitializeGraph runs, so LoadHistogram sees it
        /// and merges and averages. It is copied into the display data on every refresh.
        /// </summary>
        public bool isAverage;

        /// <summary>
        /// Every constructor sets the default and minimum sizes to the same pixel values. The
        /// minimums are the lower ends of the size sliders.
        /// </summary>
        protected int DEFAULT_HISTOGRAM_WIDTH;
        protected int DEFAULT_HISTOGRAM_HEIGHT;
        protected int MIN_HISTOGRAM_WIDTH;
        protected int MIN_HISTOGRAM_HEIGHT;
        /// <summary>
        /// Size in pixels of one tile; a tile's grid key is multiplied by these to place it in the
        /// panel.
        /// </summary>
        protected int histogramWidth;
        protected int histogramHeight;
        protected ToolStripMenuItem graphChangebarParametersTsItem;
        protected ToolStripMenuItem changeGraphSizeItem;
        protected ToolStripMenuItem showErrorBarsToolStripMenuItem;
        protected ToolStripMenuItem changeErrorbarColorToolStripMenuItem;
        private Panel histogramControl;
        private ToolStripMenuItem errorBarToolMenuItem;

        private static LanguageString FileLoadErrorText = new LanguageString("The file {0} is not in a valid file format.", "Le fichier {0} n'est pas dans un format de fichier valide");
        private static LanguageString FindFileErrorText = new LanguageString("The data file {0} cannot be found.", "Le fichier de données {0} ne peut pas être trouvé.");
        private static LanguageString NoValuesText = new LanguageString("There is no data corresponding to the given variable values.", "Aucune donnée trouvée correspondant aux valeurs des variables données.");
        private static LanguageString InitFileText = new LanguageString("Input File : ", "Fichier d'initialisation : ");
        private static LanguageString WidthText = new LanguageString("Width", "Largeur");
        private static LanguageString HeightText = new LanguageString("Height", "Hauteur");
        private static LanguageString GraphSizeText = new LanguageString("Graph Size", "Taille des graphiques");
        
        
        #region Constructors
        /// <summary>
        /// InitializeComponent must run before InitializeGraph, because loading ends in
        /// RefreshHistogramControl, which fills the panel it creates.
        /// </summary>
        public HistogramGraphForm(GraphTypeParameter _graphParam, string listPath, string speciesNameType, GraphTypeComputation _typeComputation, Dictionary<string, float> _mtcrloParms)
            : base(_graphParam, listPath, speciesNameType, _typeComputation, _mtcrloParms) {
            DEFAULT_HISTOGRAM_WIDTH = 620;
            DEFAULT_HISTOGRAM_HEIGHT = 300;
            MIN_HISTOGRAM_WIDTH = 500;
            MIN_HISTOGRAM_HEIGHT = 200;
            histogramWidth = DEFAULT_HISTOGRAM_WIDTH;
            histogramHeight = DEFAULT_HISTOGRAM_HEIGHT;
            try {
                InitializeComponent();
                AddComponentsToLanguageManager();
                pencil = new Pen(Color.Black);

                InitializeGraph(listPath, speciesNameType);

                // A null GraphData or a status other than Ok skips printing setup; the form is
                // still returned and DataLoadStatus tells the caller why.
                if (this.GraphData == null) {
                    return;
                }
                if (DataLoadStatus != DataLoadStatusType.Ok) {
                    return;
                }

                this.InitializePrint();
            }
            catch {
                this.Dispose();
                throw;
            }
        }
        /// <summary>
        /// Average histogram: the files are merged and their equal rows averaged.
        /// </summary>
        public HistogramGraphForm(GraphTypeParameter _graphParam, List<string> listPath, string speciesNameType, GraphTypeComputation _typeComputation, Dictionary<string, float> _mtcrloParms)
            : base(_graphParam, listPath[0], speciesNameType, _typeComputation, _mtcrloParms) {
            DEFAULT_HISTOGRAM_WIDTH = 620;
            DEFAULT_HISTOGRAM_HEIGHT = 300;
            MIN_HISTOGRAM_WIDTH = 500;
            MIN_HISTOGRAM_HEIGHT = 200;
            histogramWidth = DEFAULT_HISTOGRAM_WIDTH;
            histogramHeight = DEFAULT_HISTOGRAM_HEIGHT;
            // Must be set before InitializeGraph; LoadHistogram branches on it twice.
            isAverage = true;
            try {
                InitializeComponent();
                AddComponentsToLanguageManager();
                pencil = new Pen(Color.Black);

                InitializeGraph(listPath, speciesNameType);

                if (this.GraphData == null) {
                    return;
                }
                if (DataLoadStatus != DataLoadStatusType.Ok) {
                    return;
                }

                this.InitializePrint();
            }
            catch {
                this.Dispose();
                throw;
            }
        }
        public HistogramGraphForm(string fileName)
            : base(fileName) {
            DEFAULT_HISTOGRAM_WIDTH = 620;
            DEFAULT_HISTOGRAM_HEIGHT = 300;
            MIN_HISTOGRAM_WIDTH = 500;
            MIN_HISTOGRAM_HEIGHT = 200;
            histogramWidth = DEFAULT_HISTOGRAM_WIDTH;
            histogramHeight = DEFAULT_HISTOGRAM_HEIGHT;
            try {
                InitializeComponent();
                AddComponentsToLanguageManager();
                pencil = new Pen(Color.Black);
                // The base constructor read the file before the menus and the panel existed.
                if (this.GraphData is HistogramDisplayData) {
                    RefreshMenus();
                    RefreshHistogramControl();
                } else {
                    AppGlobals.ShowErrorMessage(this, string.Format(FileLoadErrorText.Value, fileName));
                }
            }
            catch {
                this.Dispose();
                throw;
            }
        }
        /// <summary>
        /// Builds only the menus and the pen; no data is loaded, so GraphData stays as the base
        /// constructor leaves it.
        /// </summary>
        public HistogramGraphForm() {
            DEFAULT_HISTOGRAM_WIDTH = 620;
            DEFAULT_HISTOGRAM_HEIGHT = 300;
            MIN_HISTOGRAM_WIDTH = 500;
            MIN_HISTOGRAM_HEIGHT = 200;
            histogramWidth = DEFAULT_HISTOGRAM_WIDTH;
            histogramHeight = DEFAULT_HISTOGRAM_HEIGHT;
            try {
                InitializeComponent();
                AddComponentsToLanguageManager();
                pencil = new Pen(Color.Black);
            }
            catch {

                this.Dispose();
                throw;
            }
        }
        #endregion

        #region Properties
        public Pen pen {
            get {
                return this.pencil;
            }
            set {
                this.pencil = value;
            }
        }
        #endregion
        /// Pour corriger le warning du compilateur
        #pragma warning disable 169, 67
        private void DisposeManagedResources(){}
        /// Pour corriger le warning du compilateur
        #pragma warning restore 169, 67
        #region Public Methods

        protected override void AddComponentsToLanguageManager() {
            Languages.AddComponent(this.graphChangebarParametersTsItem);
            Languages.AddComponent(this.changeGraphSizeItem);
            Languages.AddComponent(this.showErrorBarsToolStripMenuItem);
            base.AddComponentsToLanguageManager();
        }

        /// <summary>
        /// After the base update, the tiles are redrawn so they reflect the new data or settings.
        /// </summary>
        protected override void updateTsItem_Click(object sender, EventArgs e) {
            base.updateTsItem_Click(sender, e);
            RefreshHistogramControl();
        }

        /// <summary>
        /// Returns -1 when the dialog ends without a Plot_ID, which is how a cancel is reported;
        /// otherwise it replaces GraphData with data built from the chosen plot, year and species,
        /// sets the error-bar flag and returns 1.
        /// </summary>
        unsafe public override int OpenParmsDlg(Int32* _errBarsIntrvls, GraphDetails.GraphTypeParameter _graphTypeParam)
        {
            HistInputParmsForm dlg = null;
            InputDataHist indata = null;
            List<int> plotNums = null;
            string plotId = null;
            string species = null;
            int year = 0;

            indata = new InputDataHist();
            dlg = new HistInputParmsForm(indata, this.typeComputation);
            dlg.ShowDialog();

            plotNums = new List<int>();
            species = string.Empty;

            if (dlg.Plot_ID != null) {
                plotId = dlg.Plot_ID;
                showErrorBars = dlg.ShowErrorBars;
                plotNums = dlg.PlotNums;
                year = dlg.Year;
                species = dlg.Species;
                dlg.Dispose();
                this.GraphData = indata.GetGraphData(plotId, plotNums, year, species, this.typeComputation);
            } else {
                dlg.Dispose();
                return -1;
            }

            // Forces the graph type after GraphData was replaced, since GetGraphData's result may
            // carry another type.
            this.GraphData.Details.GraphType = GraphTypeType.Histogram;

            return 1;
        }

        /// <summary>
        /// The bar parameters item starts hidden in InitializeComponent and is shown only here.
        /// The base constructors call this before InitializeComponent has made it.
        /// </summary>
        public override void RefreshMenus() {
            this.AddColorMenuItemForVariables();
            if (this.graphChangebarParametersTsItem != null) {
                this.graphChangebarParametersTsItem.Visible = true;
            }
        }

        /// <summary>
        /// Both overloads go through LoadHistogram with a list; the single path becomes a
        /// one-element list.
        /// </summary>
        public override void InitializeGraph(string filePath, string speciesNameType) {
            LoadHistogram(new List<string> { filePath });
        }

        public void InitializeGraph(List<string> listPath, string speciesNameType) {
            LoadHistogram(listPath);
        }

        /// <summary>
        /// Reads the file (for an average, the merge of all files, averaged), lets the user choose
        /// what to show and draws the tiles. DataLoadStatus tells how it ended.
        /// </summary>
        private void LoadHistogram(List<string> listPath) {
            // Used for error messages too, so after a merge the messages name the temporary file
            // rather than the inputs.
            string path = listPath[0];
            try {
                if (isAverage) {
                    path = NeoFileMergerhistGraph(listPath);
                }
                histogramData = GetHistogramData(path);
                // A null result, including a user cancel during value selection, is reported as
                // Cancelled and leaves GraphData unchanged.
                if (histogramData == null) {
                    DataLoadStatus = DataLoadStatusType.Cancelled;
                    return;
                }
                if (isAverage) {
                    histogramData.ComputeAverage();
                }

                HistogramDisplayData data = new HistogramDisplayData(histogramData);
                data.Details.GraphType = GraphTypeType.Histogram;
                // The path comes last: RefreshTitle cuts a trailing "_tempfile.txt".
                data.Details.TitleOfForm += " - " + InitFileText.Value + path;
                this.GraphData = data;
                InitializeGraph();
                // If there are no values to show, RefreshHistogramControl throws after setting
                // Error. The general catch below then shows that message and leaves the status as
                // Error.
                RefreshHistogramControl();
                DataLoadStatus = DataLoadStatusType.Ok;
            }
            catch (FileNotFoundException) {
                DataLoadStatus = DataLoadStatusType.Error;
                AppGlobals.ShowErrorMessage(this, string.Format(FindFileErrorText.Value, path));
            }
            catch (FormatException) {
                DataLoadStatus = DataLoadStatusType.Error;
                AppGlobals.ShowErrorMessage(this, string.Format(FileLoadErrorText.Value, path));
            }
            catch (Exception e) {
                DataLoadStatus = DataLoadStatusType.Error;
                AppGlobals.ShowErrorMessage(this, e.Message);
            }
        }

        /// <summary>
        /// Prints the whole GraphData as a single graphic in the page margins, not the tile grid
        /// shown on screen.
        /// </summary>
        public override void PrintPage(Object sender, PrintPageEventArgs e) {
            HistogramGraph histGraph = null;
            Rectangle imageRectangle = e.MarginBounds;

            imageRectangle = this.AdjustRectangleForPrinting(imageRectangle);
            
            histGraph = new HistogramGraph();
            histGraph.DrawGraphic(e.Graphics, imageRectangle, this.GraphData);
            
            if (histGraph != null) {
                histGraph.Dispose();
            }
        }

        /// <summary>
        /// The base handler changes a variable's color; the tiles are then redrawn so the change
        /// shows.
        /// </summary>
        public override void OnSelectLineColor(object sender, EventArgs args) {
            base.OnSelectLineColor(sender, args);
            RefreshHistogramControl();
        }

        //n contien list des filepath
        public string NeoFileMergerhistGraph(List<string> inputFiles)
        {
            Regex firstLineSpliter = null;
            List<MatchCollection> allFirstLines = null;
            StreamReader sr = null;
            List<List<string>> allHeaders = null;
            MatchCollection mc = null;
            List<string> newHeaders = null;
            List<string> definitiveHeaders = null;
            string outPath = null;

            firstLineSpliter = new Regex(@"\S+");
            allFirstLines = new List<MatchCollection>();
            //fscanf header 
            foreach (string oneFile in inputFiles)
            {
                using (sr = new StreamReader(oneFile))
                {
                    // A file with no first line makes ReadLine return null, and Matches then
                    // throws; LoadHistogram catches this and reports it as an error.
                    allFirstLines.Add(firstLineSpliter.Matches(sr.ReadLine()));
                }
            }
            //cree allHeaders en fonction des string dans allfirstline hashset? liste de liste de strings headers=liste de string
            allHeaders = new List<List<string>>();
            foreach (MatchCollection oneheaderCollection in allFirstLines)
            {
                newHeaders = new List<string>();
                foreach (Match oneHeader in oneheaderCollection)
                    newHeaders.Add(oneHeader.Value);
                allHeaders.Add(newHeaders);
            }
            //    //new headers, some headers might be repeated, find definitive headers
            definitiveHeaders = CreateNewHeaders(allHeaders);
            //create a temporary file    
            outPath = CreateTemporaryFile(inputFiles, definitiveHeaders, allHeaders);

            return outPath;
        }

        /// <summary>
        /// Builds the union of all header lists in order of first appearance, dropping repeats both
        /// across files and within one file. Example: files with "Plot Nbr A" and "Plot Nbr B" give
        /// "Plot Nbr A B".
        /// </summary>
        public List<string> CreateNewHeaders(List<List<string>> allHeaders)
        {
            int i = 0;
            List<string> temporaryHeaders = new List<string>();

            while (i < allHeaders.Count)
            {
                foreach (string Temp in allHeaders[i])//n contient plus que 1 header
                {
                    if (!temporaryHeaders.Contains(Temp))
                        temporaryHeaders.Add(Temp);
                }
                i++;
            }

            return temporaryHeaders; //this is the new headers
        }

        //newHeader=temporaryHeaders
        //allheaders contient les header    newHeader =<N○ Plot><Nbr>...
        //indice de head dans allhead=>fichierciblé
        public string CreateTemporaryFile(List<string> inputFiles, List<string> newHeader, List<List<string>> oldHeaders)
        {
            string outPath = null;
            string outWrite = null;
            StreamReader sr = null;
            StreamWriter sw = null;
            Regex firstLineSpliter = null;
            MatchCollection currentLine = null;
            int i = 0;

            string onePath = null;

            firstLineSpliter = new Regex(@"\S+");
            onePath = inputFiles[0].ToString();//the first path
            //CreateTemporaryFile
            onePath = onePath.Insert(onePath.LastIndexOf("."), "_average_tempfile");
            outPath = onePath;
            using (sw = new StreamWriter(outPath))
            {
                outWrite = "";
                foreach (string temporaryHeader in newHeader)
                {
                    // Headers are tab-joined with a trailing tab; the reader splits on whitespace,
                    // so the extra tab adds no column.
                    outWrite = outWrite + temporaryHeader + "\t";
                }

                sw.WriteLine(outWrite);

                int j;
                for (i = 0; i < inputFiles.Count; i++)
                {
                    using (sr = new StreamReader(inputFiles[i]))
                    {
                        // Skips each input's own header line, since the merged header has already
                        // been written once.
                        sr.ReadLine();

                        while (!sr.EndOfStream)
                        {
                            outWrite = "";
                            currentLine = firstLineSpliter.Matches(sr.ReadLine());

                            for (j = 0; j < newHeader.Count - 2; j++)
                            {
                                if (newHeader[j].Contains("@"))
                                    outWrite += "\t";
                                if (oldHeaders[i].Contains((newHeader[j])))
                                    outWrite += currentLine[oldHeaders[i].IndexOf(newHeader[j])] + "\t";
                                else outWrite += "***" + "\t";
                            }
                            sw.WriteLine(outWrite);
                        }
                    }
                }
            }
            return outPath;
        }


        /// <summary>
        /// ReadDataHist parses the file; ChooseValues then lets the user pick, with this form as
        /// owner, and may replace the instance through ref. The caller treats a null result as a
        /// cancel.
        /// </summary>
        private Histogram.HistogramData GetHistogramData(string path, List<List<double>> ListStd) {
            Histogram.HistogramData histdata = Histogram.DataUtilities.ReadDataHist(path, ListStd);
            Histogram.DataUtilities.ChooseValues(this, ref histdata);
            return (histdata);
        }

        private Histogram.HistogramData GetHistogramData(string path) {
            Histogram.HistogramData histdata = Histogram.DataUtilities.ReadDataHist(path);
            Histogram.DataUtilities.ChooseValues(this, ref histdata);
            return (histdata);
        }

        /// <summary>
        /// Rebuilds the tile grid from scratch on each call: one bitmap per entry of
        /// GetHistogramDetails. The entry's key gives its column and row in the grid.
        /// </summary>
        private void RefreshHistogramControl() {
            PictureBox histoPic;
            HistogramGraph generatedHisto;
            HistogramDisplayData data = null;
            IDictionary<Point, GraphData> valuesDict = null;
            IEnumerator<KeyValuePair<Point, GraphData>> histogramEnumer = null;
            Bitmap bmp = null;
            Graphics grph = null;
            generatedHisto = null;
            histoPic = null;

            data = this.GraphData as HistogramDisplayData;
            // A reopened file that did not load leaves the window with nothing to draw.
            if (data == null) {
                return;
            }
            data.isAverage = this.isAverage;
            valuesDict = data.GetHistogramDetails();
            // An empty result is an error, not an empty window; the exception reaches whichever
            // caller triggered the refresh.
            if (!valuesDict.Any()) {
                this.DataLoadStatus = DataLoadStatusType.Error;
                throw (new Exception(NoValuesText.Value));
            }

            // Old tiles and their bitmaps are released before new ones are added, so repeated
            // refreshes neither stack pictures nor keep their bitmaps.
            foreach (PictureBox oldPic in histogramControl.Controls.OfType<PictureBox>().ToList()) {
                oldPic.Image.Dispose();
                oldPic.Dispose();
            }
            histogramControl.Controls.Clear();
            histogramControl.Dock = DockStyle.Fill;
            histogramControl.AutoScroll = true;
            histogramControl.BringToFront();

            // One rectangle is shared by all tiles, since each tile is drawn into its own bitmap
            // starting at the origin.
            Rectangle drawRect = new Rectangle(0, 0, this.histogramWidth, this.histogramHeight);
            histogramEnumer = valuesDict.GetEnumerator();
            try {
                while (histogramEnumer.MoveNext()) {
                    // Each bitmap is owned by its PictureBox once added; it is released at the
                    // start of the next refresh.
                    bmp = new Bitmap(this.histogramWidth, this.histogramHeight);
                    grph = Graphics.FromImage(bmp);

                    try {
                        generatedHisto = new HistogramGraph();
                        generatedHisto.pen = this.pen;
                        generatedHisto.showErrorBar = this.showErrorBars;
                        generatedHisto.DrawGraphic(grph, drawRect, histogramEnumer.Current.Value);

                        histoPic = new PictureBox();
                        histoPic.Image = bmp;
                        histoPic.Size = new System.Drawing.Size(this.histogramWidth, this.histogramHeight);
                        // Example: key (2, 1) with 620 by 300 tiles is placed at (1240, 300).
                        // AutoScroll lets the panel scroll to tiles beyond the window.
                        histoPic.Location = new Point(histogramWidth * histogramEnumer.Current.Key.X, histogramHeight * histogramEnumer.Current.Key.Y);
                        histogramControl.Controls.Add(histoPic);

                    } catch (Exception err) {
                        MessageBox.Show(err.Message);
                    }
                    // The Graphics is released on every pass, whether the tile was added or not.
                    grph.Dispose();
                }

            } finally {
                if (histogramEnumer != null) {
                    histogramEnumer.Dispose();
                }
            }
        }

        #endregion

        #region Event Handlers
        private void graphChangebarParametersTsItem_Click(object sender, EventArgs e) {
            BarGraphParametersForm barParmsDlg = null;

            // The dialog edits GraphData and this form's settings; the tiles are redrawn only when
            // it ends with OK.
            barParmsDlg = new BarGraphParametersForm(this.GraphData, this);
            if (barParmsDlg.ShowDialog() == DialogResult.OK) {
                this.Refresh();
                this.RefreshHistogramControl();
            }
        }
        private void changeGraphSizeItem_Click(object sender, EventArgs args) {
            Helper.SliderSelector[] sliders;
            Helper.SliderSelector graphWidth;
            Helper.SliderSelector graphHeight;
            Helper.MultipleSliderForm multiGraphSliderDlg;
            Helper.RangeValues<int> sliderRange = null;

            graphWidth = null;
            graphHeight = null;
            sliders = null;
            multiGraphSliderDlg = null;

            // Each slider runs from the minimum size up to the current client size. Example: a
            // client area 900 wide gives a width range of 500 to 900, starting at the current tile
            // width.
            sliderRange = new Helper.RangeValues<int>(MIN_HISTOGRAM_WIDTH, this.ClientRectangle.Width);
            graphWidth = new Helper.SliderSelector(WidthText.Value, sliderRange);
            graphWidth.SelectedValue = new Helper.SingleValue<int>(histogramWidth);
            sliderRange = new Helper.RangeValues<int>(MIN_HISTOGRAM_HEIGHT, this.ClientRectangle.Height);
            graphHeight = new Helper.SliderSelector(HeightText.Value, sliderRange);
            graphHeight.SelectedValue = new Helper.SingleValue<int>(histogramHeight);
            sliders = new SliderSelector[2];
            sliders[0] = graphWidth;
            sliders[1] = graphHeight;
            multiGraphSliderDlg = new Helper.MultipleSliderForm(sliders);
            multiGraphSliderDlg.Text = GraphSizeText.Value;

            // New sizes take effect only on OK, and the tiles are rebuilt at the new size.
            if (multiGraphSliderDlg.ShowDialog() == DialogResult.OK) {
                this.histogramHeight = graphHeight.SelectedValue.Value;
                this.histogramWidth = graphWidth.SelectedValue.Value;
                RefreshHistogramControl();
            }
        }
        /// <summary>
        /// Toggles the flag passed to every HistogramGraph, updates the menu label and shows the
        /// color item only while the bars are visible, then redraws.
        /// </summary>
        protected override void showErrorBarsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.showErrorBars == false)
            {
                this.showErrorBars = true;
                this.showErrorBarsToolStripMenuItem.Text = "Hide error bar...";
                this.changeErrorbarColorToolStripMenuItem.Visible = true;
                this.RefreshHistogramControl();
            }
            else
            {
                this.showErrorBars = false;
                this.showErrorBarsToolStripMenuItem.Text = "Show error bar...";
                this.changeErrorbarColorToolStripMenuItem.Visible = false;
                this.RefreshHistogramControl();
            }
        }

        /// <summary>
        /// The chosen color becomes the pen for every tile. The tiles are redrawn even when the
        /// dialog is cancelled, which then leaves them unchanged.
        /// </summary>
        protected override void changeErrorbarColorToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ColorDialog colorDlg = null;

            colorDlg = new ColorDialog();
            if (colorDlg.ShowDialog(this) == DialogResult.OK)
            {
                Color errorBarColor = colorDlg.Color;
                this.pencil = new Pen(errorBarColor);
            }

            this.Refresh(); // refresh the entire form.  This lets the selected color change take immediate effect.
            RefreshHistogramControl();
        }
        #endregion

        #region dispose

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disposing) {
            // base.Dispose(true) runs in finally, so the base form is disposed even if
            // DisposeManagedResources throws.
            if (disposing) {
                try {
                    DisposeManagedResources();
                }
                finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
        #endregion

        /// <summary>
        /// Adds this form's items to the base form's menus and the data panel to its controls. It
        /// also turns off base menu items that this form does not use.
        /// </summary>
        private void InitializeComponent() {
            this.changeGraphSizeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphChangebarParametersTsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histogramControl = new System.Windows.Forms.Panel();
            this.showErrorBarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeErrorbarColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphActionTsItem.DropDownItems.Add(changeGraphSizeItem);
            this.graphActionTsItem.DropDownItems.Add(this.graphChangebarParametersTsItem);
            // 
            // changeGraphSize
            // 
            this.changeGraphSizeItem.Name = "changeGraphSizeItem";
            this.changeGraphSizeItem.Size = new System.Drawing.Size(220, 22);
            this.changeGraphSizeItem.Text = "Change graph size...";
            this.changeGraphSizeItem.Visible = true;
            this.changeGraphSizeItem.Click += new System.EventHandler(this.changeGraphSizeItem_Click);
            // 
            // graphChangebarParametersTsItem
            // 
            this.graphChangebarParametersTsItem.Name = "graphChangebarParametersTsItem";
            this.graphChangebarParametersTsItem.Size = new System.Drawing.Size(220, 22);
            this.graphChangebarParametersTsItem.Text = "Change &bar parameters...";
            this.graphChangebarParametersTsItem.Visible = false;
            this.graphChangebarParametersTsItem.Click += new System.EventHandler(this.graphChangebarParametersTsItem_Click);
            // 
            // showErrorBarsToolStripMenuItem
            // 
            this.showErrorBarsToolStripMenuItem.Name = "showErrorBarsToolStripMenuItem";
            this.showErrorBarsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.showErrorBarsToolStripMenuItem.Text = "Show error bars";
            this.showErrorBarsToolStripMenuItem.Visible = true;
            this.showErrorBarsToolStripMenuItem.Click += new System.EventHandler(this.showErrorBarsToolStripMenuItem_Click);
            this.manageErrorBarsToolStripMenuItem.DropDownItems.Add(showErrorBarsToolStripMenuItem);
            // 
            // changeErrorbarColorToolStripMenuItem
            // 
            this.manageErrorBarsToolStripMenuItem.DropDownItems.Add(changeErrorbarColorToolStripMenuItem);
            this.changeErrorbarColorToolStripMenuItem.Name = "changeErrorbarColorToolStripMenuItem";
            this.changeErrorbarColorToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.changeErrorbarColorToolStripMenuItem.Text = "Change color";
            this.changeErrorbarColorToolStripMenuItem.Visible = false;
            this.changeErrorbarColorToolStripMenuItem.Click += new System.EventHandler(this.changeErrorbarColorToolStripMenuItem_Click);
            // 
            // Histogram_GraphicWindows
            // 
            this.Controls.Add(histogramControl);
            this.Size = new System.Drawing.Size(Math.Max(300, this.MinimumSize.Width), Math.Max(300, this.MinimumSize.Height));
            this.Text = "HistogramGraphForm";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.graphOpenTsItem.Enabled = false;
            this.graphSaveTsItem.Enabled = false;
            this.graphExportToolStripMenuItem.Enabled = false;
            this.graphPrintTsItem.Enabled = false;
            this.graphChangeGraphParametersTsItem.Enabled = false;
        }
    }
}

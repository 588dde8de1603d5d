/*
 * Base window for showing one graph: it holds a GraphData, loads it from and saves it to files,
 * exports the visible plot as an image, and prints it, while subclasses supply the drawing, menu
 * refresh and parameter dialog through abstract members. Every constructor calls
 * InitializeComponent first to build the menus, and two of them then call InitializeGraph and
 * InitializePrint. Loading a file sets GraphData and then calls RefreshMenus, and RefreshTitle
 * derives the caption from the loaded details. Printing and preview share one lazily created
 * PrintDocument whose page handlers read pageSettings and printProperties, which InitializePrint
 * creates and the page setup and options dialogs edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;

namespace GPlot {
    /// <summary>
    /// Base form for displaying a graph.
    /// </summary>
    public abstract class GraphForm : System.Windows.Forms.Form {

        public static int printPageMargin = 25;

        /// <summary>
        /// Values of DataLoadStatus.
        /// </summary>
        public static class DataLoadStatusType {
            /// <summary>
            /// Ok is 1, Cancelled is 0 and Error is -1; the class only holds the constants stored
            /// in dataLoadStatus, and nothing here sets or checks it.
            /// </summary>
            public const int Ok = 1, Cancelled = 0, Error = -1;
        }

        protected GraphData graphData;
        /// <summary>
        /// Holds one of the DataLoadStatusType values; it is set and read only through the
        /// DataLoadStatus property.
        /// </summary>
        protected int dataLoadStatus;
        protected bool showErrorBars;

        /// <summary>
        /// Stored by the first constructor and left null by the other two; nothing in this class
        /// reads it.
        /// </summary>
        protected Dictionary<string,float> mtcrloParms;
        protected GraphDetails.GraphTypeParameter graphParameter;
        protected GraphDetails.GraphTypeComputation typeComputation;                                    
        /// <summary>
        /// Scale, offset and position used by AdjustRectangleForPrinting; it is null until
        /// InitializePrint runs and is edited in place by the print options dialog.
        /// </summary>
        protected PrintProperties printProperties;                   
        protected string _dataFilePath;
        // Printing
        PrintDocument printDoc = null;            // The Printing Document to do our printing
        /// <summary>
        /// Kept across print jobs; the page setup dialog edits this object and QueryPrintSettings
        /// hands a clone of it to each page.
        /// </summary>
        PageSettings pageSettings = null;        // The Page settings for the document

        PrintPreviewDialog printPreviewDialog;
        protected System.Windows.Forms.ToolStripMenuItem showErrorBarsToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem changeErrorbarColorToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem manageErrorBarsToolStripMenuItem;
        protected System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem graphFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphCloseTsItem;
        protected System.Windows.Forms.ToolStripMenuItem graphOpenTsItem;
        protected System.Windows.Forms.ToolStripMenuItem graphSaveTsItem;
        protected System.Windows.Forms.ToolStripMenuItem graphExportToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem graphColorsTsItem;
        protected System.Windows.Forms.ToolStripMenuItem graphActionTsItem;
        protected System.Windows.Forms.ToolStripMenuItem graphChangeGraphParametersTsItem;
        private System.Windows.Forms.ToolStripMenuItem graphUpdateNowTsItem;
        protected System.Windows.Forms.ToolStripMenuItem graphPrintOptionsStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphPrintToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphPrintPageSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphPrintPreviewToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem graphPrintTsItem;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Stores the graph parameter, computation, file path and extra values, but unlike the
        /// other constructors it does not call InitializeGraph or InitializePrint. So
        /// printProperties, pageSettings and printPreviewDialog stay null until a caller runs
        /// InitializePrint.
        /// </summary>
        public GraphForm(GraphDetails.GraphTypeParameter _graphParam, string filePath, string speciesNameType,
            GraphDetails.GraphTypeComputation _typeComputation,
            Dictionary<string,float> _mtcrloParms)
            : base() {
            InitializeComponent();

            graphParameter = _graphParam;
            typeComputation = _typeComputation;
            mtcrloParms = _mtcrloParms;
            _dataFilePath = filePath;

        }

        public GraphForm(string fileName): base() {
            InitializeComponent();

            // OpenGraphData catches its own errors, so on a bad file GraphData stays null and the
            // title becomes "No graph".
            OpenGraphData(fileName);

            // InitializeGraph calls the abstract RefreshMenus while the base constructor is still
            // running, so a subclass override runs before the subclass constructor body has set
            // its own fields.
            InitializeGraph();
            InitializePrint();

        }

        public GraphForm(): base() {
            InitializeComponent();

            InitializeGraph();
            InitializePrint();

        }


        public GraphData GraphData {
            set {
                graphData = value;
            }
            get {
                return graphData;
            }
        }

        public int DataLoadStatus
        {
            get
            {
                return dataLoadStatus;
            }
            set
            {
                dataLoadStatus = value;
            }
        }

        /// <summary>
        /// Empties the Colors menu and then lets the subclass rebuild menus and the title from the
        /// current GraphData, which may be null.
        /// </summary>
        public void InitializeGraph() {
            graphColorsTsItem.DropDownItems.Clear();
            
            this.RefreshMenus();
            this.RefreshTitle();
        }

        /// <summary>
        /// User operation:  Save the current graphic
        /// </summary>
        /// <param name="imagePath"></param>
        /// <param name="FilterIndex"></param>
        public void SaveGraphImage(string imagePath, int FilterIndex)
        {
            try {
                // Screen position of the client area's top-left corner. Subtracting the window's
                // Left and Top below gives the offset of the client area inside the full window
                // bitmap, past the border and title bar.
                Point upperLeftDestination = PointToScreen(new Point(0, 0));
                Bitmap myimage = new Bitmap(this.Width, this.Height);
                // DrawToBitmap renders the whole window, frame included, so the client part has to
                // be cut out afterwards.
                this.DrawToBitmap(myimage, new Rectangle(0, 0, this.Width, this.Height));
                Size clientSize = this.ClientSize;
                // Crop rectangle starts below the menu strip and loses its height. For example,
                // with Left 200, Top 100, client origin at screen (208, 131) and a 24-pixel menu,
                // the crop starts at (8, 55) and is 24 pixels shorter than the client area.
                Rectangle clientArea = new Rectangle(upperLeftDestination.X - this.Left, upperLeftDestination.Y - this.Top + this.menuStrip1.Height, clientSize.Width, clientSize.Height - this.menuStrip1.Height);
                Bitmap result = myimage.Clone(clientArea, PixelFormat.Undefined);
                // FilterIndex follows the order of the export dialog's filter: 1 bmp, 2 emf, 3
                // gif, 4 jpg, 5 png, 6 tif, 7 wmf. Any other value writes no file, but both
                // bitmaps are still disposed.
                if ( FilterIndex == 1 ) {
                    result.Save(imagePath, ImageFormat.Bmp);
                }
                else if ( FilterIndex == 2 ) {
                    result.Save(imagePath, ImageFormat.Emf);
                }
                else if ( FilterIndex == 3 ) {
                    result.Save(imagePath, ImageFormat.Gif);
                }
                else if ( FilterIndex == 4 ) {
                    result.Save(imagePath, ImageFormat.Jpeg);
                }
                else if ( FilterIndex == 5 ) {
                    result.Save(imagePath, ImageFormat.Png);
                }
                else if ( FilterIndex == 6 ) {
                    result.Save(imagePath, ImageFormat.Tiff);
                }
                else if ( FilterIndex == 7 ) {
                    result.Save(imagePath, ImageFormat.Wmf);
                }
                result.Dispose();
                myimage.Dispose();
            }
            catch (Exception e) {
                // Any failure in capture, cropping or saving is logged and shown to the user
                // instead of being passed to the caller.
                System.Diagnostics.Debug.WriteLine(e.Message);
                MessageBox.Show(e.Message);
            }
        }


        /// <summary>
        /// User operation:  Save the graph data
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveGraphData(string filePath)
        {
            System.IO.FileStream fileStream = null;
            try {
                // FileMode.Create replaces an existing file of the same name.
                fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // The whole GraphData object graph is written with BinaryFormatter, so every type
                // it reaches must be serializable. Exceptions are not caught here and reach the
                // caller, while the finally block still closes the stream.
                binaryFormatter.Serialize(fileStream, GraphData);
            }
            finally {
                if ( fileStream != null ) {
                    fileStream.Dispose();
                }
            }
        }
        /// <summary>
        /// User operation: Reads the actual graph from the files.
        /// </summary>
        /// <param name="filePath"> Path of the file to read the graph from.</param>
        public void OpenGraphData(string filePath)
        {

            try {
                // If the load throws, GraphData keeps its previous value and the error is shown to
                // the user instead of being rethrown.
                GraphData = GraphDataFile.OpenGraphData(filePath);
            }
            catch ( FileNotFoundException ex ) {
                AppGlobals.ShowErrorMessage(this,"The graphic file " + filePath +" cannot be found");
                AppGlobals.ShowErrorMessage(this,ex.Message);
            }
            catch ( Exception ex ) {
                AppGlobals.ShowErrorMessage(this,ex.Message);
            }
            // Runs whether or not the load worked, so the menus always match whatever GraphData
            // now holds.
            this.RefreshMenus();
        }
        /// <summary>
        /// User operation:  Select a new line color for a graph parameter
        /// </summary>
        /// <param name="args"></param>
        public virtual void OnSelectLineColor(object sender, EventArgs args) {
            ColorDialog cd = new ColorDialog();
            // The sender must be a ToolStripMenuItem whose Tag is a GraphItemDetails, as set up by
            // AddColorMenuItemForVariables; any other sender fails the cast.
            GraphItemDetails item = (GraphItemDetails)((ToolStripMenuItem)sender).Tag;
            cd.Color = item.TraceColor;
            if ( cd.ShowDialog(this) == DialogResult.OK ) {
                item.TraceColor = cd.Color;
            }
            // Repaints even when the dialog is cancelled, which is harmless because the color is
            // then unchanged.
            this.Refresh();
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Hides the menu item for manageing errorbars. The menu item is for the
        /// simulation results graph.
        /// </summary>
        public void HideErrorBarManager() {
            manageErrorBarsToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Creates the window title if the graphic is displayed.
        /// </summary>
        public void RefreshTitle()
        {
            // Without graph data the title stays null here and the caption falls back to "No
            // graph" below.
            string title = this.GraphData != null ? this.GraphData.Details.TitleOfForm : null;
            // A title containing "_tempfile" loses its last 13 characters and gets ".txt"
            // appended, for example "run_tempfile.tmp" (16 characters) becomes "run.txt".
            if ( title != null && title.Contains( "_tempfile" ) ) title = title.Substring( 0, title.Length - 13 ) + ".txt";
            this.Text = this.GraphData != null ? title : "No graph";
        }
        /// <summary>
        /// Initialization of the Print Menu
        /// </summary>
        public void InitializePrint() {
            //Create the Print Preview dialog
            printPreviewDialog = new PrintPreviewDialog();
            // Defaults print at full margin size (scale 1 in both directions), with no offset,
            // anchored at the upper left and without automatic sizing.
            printProperties = new PrintProperties();
            pageSettings = new PageSettings();

            printProperties.Height = 1d;
            printProperties.Width = 1d;
            printProperties.Automatic = false;
            printProperties.X = 0d;
            printProperties.Y = 0d;
            printProperties.Position = (int)PrintPropertyPosition.UpperLeft;
        }
        public void QueryPrintSettings(object sender, QueryPageSettingsEventArgs e) {
            // Each page gets a clone, so changes made to one page's settings never reach the
            // stored pageSettings.
            e.PageSettings = (PageSettings)pageSettings.Clone();
            // On a real printer the page origin is the corner of the printable area, so the
            // margins are shifted left and up by the hard margin while their sum stays the same.
            // For example, Left 100, Right 100 and HardMarginX 20 become 80 and 120. A preview
            // draws from the paper corner and needs no shift.
            if ( !printDoc.PrintController.IsPreview ) {
                e.PageSettings.Margins.Left -= (int)this.pageSettings.HardMarginX;
                e.PageSettings.Margins.Right += (int)this.pageSettings.HardMarginX;
                e.PageSettings.Margins.Top -= (int)this.pageSettings.HardMarginY;
                e.PageSettings.Margins.Bottom += (int)this.pageSettings.HardMarginY;
            }
        }

        /// <summary>
        /// Called once for each page by the shared PrintDocument, for both printing and preview;
        /// subclasses draw the graph there, usually into AdjustRectangleForPrinting's result.
        /// </summary>
        abstract public void PrintPage(object sender, PrintPageEventArgs e);

        /// <summary>
        /// Print Button
        /// </summary>
        /// 
        public void OnPrint() {
            // The document and its two handlers are created only once, here or in the preview
            // handler, so the handlers are never attached twice.
            if ( printDoc == null ) {
                printDoc = new PrintDocument();
                printDoc.QueryPageSettings += new QueryPageSettingsEventHandler(this.QueryPrintSettings);
                printDoc.PrintPage += new PrintPageEventHandler(this.PrintPage);

            }
            // Reads GraphData.Details, so this needs a loaded graph.
            printDoc.DocumentName = this.GraphData.Details.Title;
            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = printDoc;

            if ( printDialog.ShowDialog(this) == DialogResult.OK ) {
                printDoc.Print();
            }

        }

        /// <summary>
        /// Declared unsafe because implementations receive a raw int pointer; the project must
        /// allow unsafe code.
        /// </summary>
        abstract unsafe public int OpenParmsDlg(int* _errBarsIntrvls, GraphDetails.GraphTypeParameter _graphParam);
        /// <summary>
        /// Called by InitializeGraph and after every load in OpenGraphData.
        /// </summary>
        abstract public void RefreshMenus();
        abstract protected void showErrorBarsToolStripMenuItem_Click(object sender,EventArgs e);
        //-------------------------------------------------------------------------
        #region Protected methods
        /// <summary>
        /// Fills the menu item "Colors" with instances for the line color of each graph parameter if the graph details isn't null (we have a graphic).
        /// </summary>
        protected void AddColorMenuItemForVariables() { 
            // line colors
            graphColorsTsItem.DropDownItems.Clear();
            if ( graphData != null ) {
                // Starts at index 1, so the first item in Details.Items never gets a color entry,
                // and only items marked Selected are added.
                for ( int i = 1; i < graphData.Details.Items.Length; i++ ) {
                    GraphItemDetails item = graphData.Details.Items[i];
                    ToolStripMenuItem mi = new ToolStripMenuItem(item.LabelName, null, OnSelectLineColor);
                    // OnSelectLineColor reads this Tag to find which item to recolor.
                    mi.Tag = item;
                    if ( item.Selected )
                        graphColorsTsItem.DropDownItems.Add(mi);

                }
            }
        }
        /// <summary>
        /// Recalculate the rectangle that we receive from PrintPage, according to our properties.
        /// MarginBounds The rectangle received from PrintPage
        /// Rectangle returned 
        /// </summary>
        /// <param name="marginBounds"></param>
        /// <returns></returns>
        protected Rectangle AdjustRectangleForPrinting(Rectangle marginBounds) {

            // Rectangle is a struct, so this copy can be changed while marginBounds keeps the
            // original values for positioning.
            Rectangle adjustedMarginBounds = marginBounds;
            if ( printProperties.Automatic == false ) {
                // Scales the margin area by the user factors. For example, 600 by 900 with both
                // factors at 0.5 gives 300 by 450, and the int cast truncates fractions.
                adjustedMarginBounds.Height = (int)(adjustedMarginBounds.Height * printProperties.Height);
                adjustedMarginBounds.Width = (int)(adjustedMarginBounds.Width * printProperties.Width);
            }
            else {
                // In automatic mode the on-screen client size is used unscaled, and only its X and
                // Y are replaced by the position switch.
                adjustedMarginBounds = this.ClientRectangle;
            }
            switch ( printProperties.Position ) {
                case (int)PrintPropertyPosition.UpperLeftUser:
                    // User offsets are added to the margin origin and then truncated to int.
                    adjustedMarginBounds.X = (int)(marginBounds.X + printProperties.X);
                    adjustedMarginBounds.Y = (int)(marginBounds.Y + printProperties.Y);
                    break;
                case (int)PrintPropertyPosition.AlignCenter:
                    // Centers the adjusted size inside the margin area. For example, margins at X
                    // 100 and width 600 with adjusted width 300 give X = 100 + 300 - 150 = 250.
                    adjustedMarginBounds.X = marginBounds.X + (marginBounds.Right - marginBounds.Left) / 2 - adjustedMarginBounds.Width / 2;
                    adjustedMarginBounds.Y = marginBounds.Y + (marginBounds.Bottom - marginBounds.Top) / 2 - adjustedMarginBounds.Height / 2;
                    break;
                case (int)PrintPropertyPosition.UpperLeft:
                    adjustedMarginBounds.X = marginBounds.X;
                    adjustedMarginBounds.Y = marginBounds.Y;
                    break;
                case (int)PrintPropertyPosition.UpperRight:
                    // Right-aligned positions subtract the adjusted width, so a result wider than
                    // the margins starts left of them.
                    adjustedMarginBounds.X = marginBounds.Right - adjustedMarginBounds.Width;
                    adjustedMarginBounds.Y = marginBounds.Y;
                    break;
                case (int)PrintPropertyPosition.LowerLeft:
                    adjustedMarginBounds.X = marginBounds.X;
                    adjustedMarginBounds.Y = marginBounds.Bottom - adjustedMarginBounds.Height;
                    break;
                case (int)PrintPropertyPosition.LowerRight:
                    adjustedMarginBounds.X = marginBounds.Right - adjustedMarginBounds.Width;
                    adjustedMarginBounds.Y = marginBounds.Bottom - adjustedMarginBounds.Height;
                    break;
                default:
                    // Any position value not listed behaves like UpperLeft.
                    adjustedMarginBounds.X = marginBounds.X;
                    adjustedMarginBounds.Y = marginBounds.Y;
                    break;


            }
            return adjustedMarginBounds;
        }


        public static GraphDetails.GraphTypeType GetGraphTypeFromFileName( string filename ) {
            // The extension includes its dot and is lowercased before the comparison. Every
            // extension other than the line-graph one, including none at all, is treated as a
            // histogram.
            string ext = System.IO.Path.GetExtension( filename ).ToLower();
            if ( ext == GraphDataFile.lineGraphExt ) {
                return GraphDetails.GraphTypeType.Line;
            }
            else {
                return GraphDetails.GraphTypeType.Histogram;
            }
        }

        public abstract void InitializeGraph(string filePath, string speciesNameType);

        /// <summary>
        /// Registers the menu items with the language manager and applies the current language.
        /// </summary>
        protected virtual void AddComponentsToLanguageManager() {
            Languages.AddComponent(graphFileToolStripMenuItem);
            Languages.AddComponent(graphColorsTsItem);
            Languages.AddComponent(graphActionTsItem);
            Languages.AddComponent(graphUpdateNowTsItem);
            Languages.AddComponent(graphOpenTsItem);
            Languages.AddComponent(graphSaveTsItem);
            Languages.AddComponent(graphExportToolStripMenuItem);
            Languages.AddComponent(graphPrintTsItem);
            Languages.AddComponent(graphCloseTsItem);
            Languages.AddComponent(graphChangeGraphParametersTsItem);
            Languages.AddComponent(graphPrintOptionsStripMenuItem);
            Languages.AddComponent(graphPrintToolStripMenuItem);
            Languages.AddComponent(graphPrintPreviewToolStripMenuItem);
            Languages.AddComponent(graphPrintPageSetupToolStripMenuItem);
            Languages.AddComponent(manageErrorBarsToolStripMenuItem);
            Languages.AddComponent(showErrorBarsToolStripMenuItem);
            // Applies the current language after all menu items are registered, so every item
            // listed above is translated at once.
            Languages.ApplyLng();
        }

        protected virtual void changeGraphParametersTsItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Debug.WriteLine("Action:ChangeParameters called");
            // The dialog receives this form's GraphData; after it closes, the title and plot are
            // refreshed because the details may have changed.
            GraphDetailsForm detailsForm = new GraphDetailsForm(this.GraphData);
            detailsForm.ShowDialog();
            this.RefreshTitle();
            this.Refresh();
        }

        protected virtual void updateTsItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Debug.WriteLine("Action:Update called");
            this.Refresh();
        }

        protected virtual void GraphForm_Paint(object sender, PaintEventArgs e) {
        }

        protected virtual void changeErrorbarColorToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed; the print objects created at runtime are
            // not disposed here.
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Event handlers
        private void closeTsItem_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void openTsItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Debug.WriteLine("File:Open called");
            // Unknown type lets the dialog offer every graph file type.
            OpenFileDialog openFileDialog = GraphDataFile.CreateOpenFileDialog(GraphDetails.GraphTypeType.Unknown, "#");
            if ( openFileDialog.ShowDialog(this) == DialogResult.OK ) {
                try {
                    // OpenGraphData already shows its own errors, so these handlers run only for
                    // exceptions raised outside its try block, such as in RefreshMenus.
                    OpenGraphData(openFileDialog.FileName);
                }
                catch ( FileNotFoundException ex ) {
                    AppGlobals.ShowErrorMessage(this, "The graphic file " + openFileDialog.FileName + " cannot be found");
                    AppGlobals.ShowErrorMessage(this, ex.Message);
                }
                catch ( Exception ex ) {
                    AppGlobals.ShowErrorMessage(this, ex.Message);
                }
                this.Refresh();
            }
        }

        private void saveTsItem_Click(object sender, EventArgs e) {
            // The save dialog is built for the current graph type, so a graph must be loaded
            // before this item is used.
            SaveFileDialog saveFileDialog = GraphDataFile.CreateSaveFileDialog(this.GraphData.Details.GraphType);
            if ( saveFileDialog.ShowDialog(this) == DialogResult.OK ) {
                SaveGraphData(saveFileDialog.FileName);
            }
            System.Diagnostics.Debug.WriteLine("File:Save called");
        }

        private void GraphForm_Resize(object sender, EventArgs e) {
            // Repaints the whole form on each resize so the plot is redrawn to the new client
            // size.
            this.Refresh();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e) {
            // The options dialog receives the shared printProperties object, so its changes affect
            // the next print or preview directly.
            PrintForm printForm = new PrintForm(printProperties);
            printForm.ShowDialog();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e) {
            OnPrint();
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e) {
            // Same lazy setup as OnPrint, so whichever of print or preview runs first creates the
            // shared document.
            if ( printDoc == null ) {
                printDoc = new PrintDocument();
                printDoc.QueryPageSettings += new QueryPageSettingsEventHandler(this.QueryPrintSettings);
                printDoc.PrintPage += new PrintPageEventHandler(this.PrintPage);
            }
            printDoc.DocumentName = this.GraphData.Details.Title;
            printPreviewDialog.Document = printDoc;
            printPreviewDialog.ShowDialog();
        }

        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e) {
            PageSetupDialog pageSetupDialog = new PageSetupDialog();
            // Before any print or preview has run, printDoc is still null here, and the dialog
            // works only on pageSettings.
            pageSetupDialog.Document = printDoc;
            pageSetupDialog.PageSettings = pageSettings;
            // The minimum margins are set to the printer's hard margins, so the user cannot pick
            // margins inside the area the printer cannot reach.
            pageSetupDialog.MinMargins.Left = (int)pageSettings.HardMarginX;
            pageSetupDialog.MinMargins.Top = (int)pageSettings.HardMarginY;
            pageSetupDialog.MinMargins.Right = (int)pageSettings.HardMarginX;
            pageSetupDialog.MinMargins.Bottom = (int)pageSettings.HardMarginY;
            pageSetupDialog.EnableMetric = true;
            pageSetupDialog.ShowDialog();
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.CheckFileExists = false;
                saveFileDialog.CheckPathExists = false;
                saveFileDialog.DefaultExt = ".bmp";
                // The order of these seven filters fixes the FilterIndex values that
                // SaveGraphImage maps to image formats.
                saveFileDialog.Filter = "bitmap (*.bmp)|*.bmp|enhanced metafile (*.emf)|*.emf|Graphics Interchange Format (*.gif)|*.gif|Joint Photographic Experts Group (*.jpg)|*.jpg|Portable Network Graphics (*.png)|*.png|Tagged Image File Format (*.tif)|*.tif|Windows metafile (*.wmf)|*.wmf";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Title = "Save image...";
                if ( saveFileDialog.ShowDialog() == DialogResult.OK ) {
                    string imagePath = saveFileDialog.FileName;
                    if ( imagePath != null ) {
                        // FilterIndex is the filter the user chose in the dialog, passed on
                        // unchanged.
                        SaveGraphImage(imagePath, saveFileDialog.FilterIndex);
                    }
                }
            }
            catch ( Exception ex ) {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        private void GraphForm_Load(object sender, EventArgs e) {
        }
        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Builds the menu bar: File (Open, Save, Export, a Print submenu and Close), Colors,
        /// Action (change parameters and an error bar submenu whose two items start hidden) and
        /// Refresh. It also wires every click handler, and sets double buffering and a minimum
        /// window size for the form.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.graphFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphOpenTsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphSaveTsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphPrintTsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphPrintOptionsStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphPrintPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphPrintPageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphCloseTsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphColorsTsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphActionTsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphChangeGraphParametersTsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageErrorBarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showErrorBarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeErrorbarColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphUpdateNowTsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphFileToolStripMenuItem,
            this.graphColorsTsItem,
            this.graphActionTsItem,
            this.graphUpdateNowTsItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(539, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // graphFileToolStripMenuItem
            // 
            this.graphFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphOpenTsItem,
            this.graphSaveTsItem,
            this.graphExportToolStripMenuItem,
            this.graphPrintTsItem,
            this.graphCloseTsItem});
            this.graphFileToolStripMenuItem.Name = "graphFileToolStripMenuItem";
            this.graphFileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.graphFileToolStripMenuItem.Text = "&File";
            // 
            // graphOpenTsItem
            // 
            this.graphOpenTsItem.Name = "graphOpenTsItem";
            this.graphOpenTsItem.Size = new System.Drawing.Size(116, 22);
            this.graphOpenTsItem.Text = "&Open...";
            this.graphOpenTsItem.Click += new System.EventHandler(this.openTsItem_Click);
            // 
            // graphSaveTsItem
            // 
            this.graphSaveTsItem.Name = "graphSaveTsItem";
            this.graphSaveTsItem.Size = new System.Drawing.Size(116, 22);
            this.graphSaveTsItem.Text = "&Save...";
            this.graphSaveTsItem.Click += new System.EventHandler(this.saveTsItem_Click);
            // 
            // graphExportToolStripMenuItem
            // 
            this.graphExportToolStripMenuItem.Name = "graphExportToolStripMenuItem";
            this.graphExportToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.graphExportToolStripMenuItem.Text = "&Export...";
            this.graphExportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // graphPrintTsItem
            // 
            this.graphPrintTsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphPrintOptionsStripMenuItem,
            this.graphPrintToolStripMenuItem,
            this.graphPrintPreviewToolStripMenuItem,
            this.graphPrintPageSetupToolStripMenuItem});
            this.graphPrintTsItem.Name = "graphPrintTsItem";
            this.graphPrintTsItem.Size = new System.Drawing.Size(116, 22);
            this.graphPrintTsItem.Text = "&Print...";
            // 
            // graphPrintOptionsStripMenuItem
            // 
            this.graphPrintOptionsStripMenuItem.Name = "graphPrintOptionsStripMenuItem";
            this.graphPrintOptionsStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.graphPrintOptionsStripMenuItem.Text = "Options...";
            this.graphPrintOptionsStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // graphPrintToolStripMenuItem
            // 
            this.graphPrintToolStripMenuItem.Name = "graphPrintToolStripMenuItem";
            this.graphPrintToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.graphPrintToolStripMenuItem.Text = "Print...";
            this.graphPrintToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // graphPrintPreviewToolStripMenuItem
            // 
            this.graphPrintPreviewToolStripMenuItem.Name = "graphPrintPreviewToolStripMenuItem";
            this.graphPrintPreviewToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.graphPrintPreviewToolStripMenuItem.Text = "Preview...";
            this.graphPrintPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // graphPrintPageSetupToolStripMenuItem
            // 
            this.graphPrintPageSetupToolStripMenuItem.Name = "graphPrintPageSetupToolStripMenuItem";
            this.graphPrintPageSetupToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.graphPrintPageSetupToolStripMenuItem.Text = "Page setup...";
            this.graphPrintPageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
            // 
            // graphCloseTsItem
            // 
            this.graphCloseTsItem.Name = "graphCloseTsItem";
            this.graphCloseTsItem.Size = new System.Drawing.Size(116, 22);
            this.graphCloseTsItem.Text = "&Close";
            this.graphCloseTsItem.Click += new System.EventHandler(this.closeTsItem_Click);
            // 
            // graphColorsTsItem
            // 
            this.graphColorsTsItem.Name = "graphColorsTsItem";
            this.graphColorsTsItem.Size = new System.Drawing.Size(53, 20);
            this.graphColorsTsItem.Text = "&Colors";
            // 
            // graphActionTsItem
            // 
            this.graphActionTsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphChangeGraphParametersTsItem,
            this.manageErrorBarsToolStripMenuItem});
            this.graphActionTsItem.Name = "graphActionTsItem";
            this.graphActionTsItem.Size = new System.Drawing.Size(54, 20);
            this.graphActionTsItem.Text = "&Action";
            // 
            // graphChangeGraphParametersTsItem
            // 
            this.graphChangeGraphParametersTsItem.Name = "graphChangeGraphParametersTsItem";
            this.graphChangeGraphParametersTsItem.Size = new System.Drawing.Size(220, 22);
            this.graphChangeGraphParametersTsItem.Text = "Change graph &parameters...";
            this.graphChangeGraphParametersTsItem.Click += new System.EventHandler(this.changeGraphParametersTsItem_Click);
            // 
            // manageErrorBarsToolStripMenuItem
            // 
            this.manageErrorBarsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showErrorBarsToolStripMenuItem,
            this.changeErrorbarColorToolStripMenuItem});
            this.manageErrorBarsToolStripMenuItem.Name = "manageErrorBarsToolStripMenuItem";
            this.manageErrorBarsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.manageErrorBarsToolStripMenuItem.Text = "Manage &error bars...";
            // 
            // showErrorBarsToolStripMenuItem
            // 
            this.showErrorBarsToolStripMenuItem.Name = "showErrorBarsToolStripMenuItem";
            this.showErrorBarsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.showErrorBarsToolStripMenuItem.Text = "Show error bars";
            this.showErrorBarsToolStripMenuItem.Visible = false;
            this.showErrorBarsToolStripMenuItem.Click += new System.EventHandler(this.showErrorBarsToolStripMenuItem_Click);
            // 
            // changeErrorbarColorToolStripMenuItem
            // 
            this.changeErrorbarColorToolStripMenuItem.Name = "changeErrorbarColorToolStripMenuItem";
            this.changeErrorbarColorToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.changeErrorbarColorToolStripMenuItem.Text = "Change color";
            this.changeErrorbarColorToolStripMenuItem.Visible = false;
            this.changeErrorbarColorToolStripMenuItem.Click += new System.EventHandler(this.changeErrorbarColorToolStripMenuItem_Click);
            // 
            // graphUpdateNowTsItem
            // 
            this.graphUpdateNowTsItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.graphUpdateNowTsItem.Image = ((System.Drawing.Image)(resources.GetObject("graphUpdateNowTsItem.Image")));
            this.graphUpdateNowTsItem.Name = "graphUpdateNowTsItem";
            this.graphUpdateNowTsItem.Size = new System.Drawing.Size(58, 20);
            this.graphUpdateNowTsItem.Text = "&Refresh";
            this.graphUpdateNowTsItem.ToolTipText = "Refresh graphic!";
            this.graphUpdateNowTsItem.Click += new System.EventHandler(this.updateTsItem_Click);
            // 
            // GraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(539, 307);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(555, 345);
            this.Name = "GraphForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Graph";
            this.Load += new System.EventHandler(this.GraphForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphForm_Paint);
            this.Resize += new System.EventHandler(this.GraphForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

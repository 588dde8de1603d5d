/*
 * Drives the main window of the application. It keeps the current workspace folder, loads a
 * project file into a flat list of simulation entries, runs each simulation as a console process
 * one after another, and opens line and histogram graph windows over output files. Settings live
 * in small text files: a start-up file next to the executable holds the workspace and the
 * language, and per-workspace files hold extensions, QGIS and SVS settings, so each change of
 * workspace is followed by the Load calls that re-read them. Simulations chain through the process
 * Exited event: startNextSimulation starts one entry, and the Exited handler calls it again until
 * the list is used up or Stop pushes the index past its end. Trace output, including the
 * redirected console of each process, is routed into the log list box by a listener that the Load
 * handler registers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GPlot
{
	/// <summary>
	/// Main form of the application: workspace, projects, simulations and graphs.
	/// </summary>
	public partial class GPlotMainForm : Form
	{
		#region User Interface attributes
		/// <summary>
		/// One list of Comment objects per simulation, filled by readProjectFile from the comments
		/// section of the project file; each Comment records its component type (1 to 4) and the
		/// line position within that component.
		/// </summary>
		List<List<Comment>> _commentListListMain;
		/// <summary>
		/// Rebuilt by UpdateCommentsForm for display: one list per simulation, with an entry for
		/// every line of every component, carrying the stored comment text where one matches.
		/// </summary>
		List<List<Comment>> _viewCommentListList;
		
		/// <summary>
		/// Flat list with five strings per simulation: name, model program, initialization files,
		/// intermediate files and output names, the last three holding newline-joined lines.
		/// startNextSimulation and UpdateCommentsForm both walk it in steps of five, so the entries
		/// must stay grouped.
		/// </summary>
		List<string> simDataTempList;

		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileTsItem;
		private ToolStripMenuItem exitTsItem;
		
		private ToolStripMenuItem graphicsTsItem;
		private ToolStripMenuItem lineGraphTsItem;
		private ToolStripMenuItem histogramTsItem;
		
		private ToolStripMenuItem openGraphicFileTsItem;

		
		private ToolStripMenuItem simulationToolStripMenuItem;
		private ToolStripMenuItem startToolStripMenuItem;
		private ToolStripMenuItem windowToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem1;
		private ToolStripMenuItem globalOptionsTsItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem simpleGraphGraphTsMenuItem;
		private ToolStripMenuItem simpleGraphSinglePlotGraphTsItem;
		private ToolStripMenuItem simpleGraphAveragePlotGraphTsItem;
		private ToolStripMenuItem distributionHistTsItem;
		

		private ToolStripMenuItem stratGraphGraphTsMenuItem;
		private ToolStripMenuItem stratGraphSinglePlotGraphTsItem;
		private ToolStripMenuItem stratGraphAveragePlotGraphTsItem;
		private ToolStripMenuItem averageHistTsItem;
		private ToolStripMenuItem StopToolStripMenuItem;
		
		/// <summary>
		/// Full path of the project file to open. It is set from the constructor argument or by
		/// openProjectDialog, and OpenProject splits it into the workspace folder and the project
		/// name.
		/// </summary>
		public string launchParameter;
		
		
		public string initPathLine;
		public string initPathHist;
		/// <summary>
		/// Files for the graph being opened: one path for a single graph, or every selected file
		/// for an average graph. newGraphForm passes this list to the graph form, and it is cleared
		/// when a graph window closes.
		/// </summary>
		public List<string> listPath;
		
		public string projectName;
		/// <summary>
		/// Name of the '&lt;project&gt;_results' folder under the workspace, used as the working
		/// directory of simulation processes.
		/// </summary>
		public string projFileName;
		
		/// <summary>
		/// Assign this through WorkplacePath where the workspace label must follow; direct writes
		/// to the field leave the label unchanged.
		/// </summary>
		public string workspacePath;
		public string modelName;				
		
		public string SVSProgPath;
		public string SVSDirectory;
		public string SVStreeDBHfile;
		public string SVSplotsInfoFile;
		public string initPathSVS;
		
		private ToolStripMenuItem QGIStoolStripMenuItem;
		private ToolStripMenuItem QGISsetupToolStripMenuItem;
		private ToolStripMenuItem QGISstartToolStripMenuItem;

		public string QGISProgPath;
		public string QGISProjectPath;
		public string initPathQGIS;
		
		/// <summary>
		/// Passed to every new graph form; globalOptionsTsItem_Click sets it to "name" when the
		/// options dialog is confirmed.
		/// </summary>
		public string speciesNameType;
		
		/// <summary>
		/// Starts empty and is passed unchanged to every graph form that newGraphForm creates.
		/// </summary>
		public Dictionary<string, float> mtcrloParms;
		
		/// <summary>
		/// Graph windows opened through OpenGraphForm. Their order is the order of the graph items
		/// in the Window menu, which WindowGraphTsItem_Click relies on to find a form.
		/// </summary>
		public List<Form> graphFormList;
		

		public Trees simulationTrees;
		public SVSSetup.InfoTrees infoTrees;

		/// <summary>
		/// The most recently started simulation process; simulationProcess_Exited reads its file
		/// name for the log.
		/// </summary>
		public Process simulationProcess;
		
		/// <summary>
		/// Index into simDataTempList of the next simulation group. It is advanced by five for each
		/// simulation started.
		/// </summary>
		private int nextSimulationEntry;
		/// <summary>
		/// Recreated for each simulation, so it holds just the current process; Stop kills what it
		/// contains.
		/// </summary>
		List<Process> ProcessList;
		private ListBox lbLog;
		
		private SimFileFormData simData;
		private CommentsForm commentForm;
		private ExtensionsForm extensionsData;
		System.Drawing.Size _commentFormSize;
		
		private Label projectNameLbl;
		private ToolStripMenuItem newProjectToolStripMenuItem;
		private ToolStripMenuItem openProjectToolStripMenuItem;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem editCurrentProjectToolStripMenuItem;
		private Label projectNameLbl2;
		private ToolStripMenuItem extansionToolStripMenuItem;
		private ToolStripMenuItem manageToolStripMenuItem;
		private ToolStripMenuItem runToolStripMenuItem;
		private ToolStripMenuItem newWorkplaceToolStripMenuItem;
		private Label workplaceLbl;
		private Label workplacePathLbl;
		private PictureBox pictureBox1;
		private ToolStripMenuItem visualAddToolStripMenuItem;
		private ToolStripMenuItem SVSToolStripMenuItem;
		private ToolStripMenuItem SVSSetupToolStripMenuItem;
		private ToolStripMenuItem SVSStartToolStripMenuItem;
		/// <summary>
		/// Extension program names relative to the workspace, one per item of the Run submenu.
		/// </summary>
		private List<string> gplotExtensions_List;
		private ToolStripMenuItem changeWorkspaceToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.BindingSource bindingSource1;
		private ToolStripMenuItem viewToolStripMenuItem1;
		private ToolStripMenuItem projectCommentToolStripMenuItem;
		private ToolStripMenuItem availableProjectToolStripMenuItem;

		#endregion

		/// <summary>
		/// The collections are created before InitializeComponent and the loaders, so every handler
		/// and Load method finds them non-null. If name is null, no project is opened at Load.
		/// </summary>
		public GPlotMainForm(string name)
		{
			launchParameter = name;
			simDataTempList = new List<string>();
			_commentListListMain = new List<List<Comment>>();
			_viewCommentListList = new List<List<Comment>>();
			listPath = new List<string>();
			graphFormList = new List<Form>();
			gplotExtensions_List = new List<string>();
			ProcessList = new List<Process>();
			mtcrloParms = new Dictionary<string, float>();

			// This must run before LoadParameters, because the WorkplacePath setter writes to
			// workplacePathLbl.
			InitializeComponent();
			// Workspace and language: the dialogs below take the language when they are built
			LoadParameters();
			simData = new SimFileFormData();
			commentForm = new CommentsForm();
			extensionsData = new ExtensionsForm();
			// Registers the menu items and labels with Languages and applies the loaded language
			// to them.
			AddComponentsToLanguageManager();

			// The three per-workspace loaders need workspacePath, which LoadParameters has just
			// set. LoadExtensions also builds the Run submenu.
			LoadExtensions();
			LoadQgisSettings();
			LoadSvsSettings();
			infoTrees = new SVSSetup.InfoTrees();
		}

		/// <summary>
		/// Setting this property keeps workspacePath and the workspace label in step.
		/// </summary>
		protected String WorkplacePath {
			get {
				return workspacePath;
			}
			set {
				workspacePath = value;
				workplacePathLbl.Text = value;			
			}
		}

		/// <summary>
		/// Rebuilds the Window menu from graphFormList. Graph items come first, in list order, so
		/// an item's menu index equals the index of its form. With two graphs the menu holds two
		/// graph items, a separator and four group commands; with none it is disabled.
		/// </summary>
		public void RefreshMenus() {
			//Remove the old graphs menu items
			windowToolStripMenuItem.DropDownItems.Clear();

			//Add new menu items for each open graph
			foreach (GraphForm graphForm in graphFormList) {
				ToolStripMenuItem tsItem = new ToolStripMenuItem(graphForm.Text);
				tsItem.Click += new EventHandler(WindowGraphTsItem_Click);
				windowToolStripMenuItem.DropDownItems.Add(tsItem);
			}

			//Add global windows management menu items (minimize, normalize, maximize and close ) when more than 1 graph is open
			if (graphFormList.Count > 0) {
				windowToolStripMenuItem.Enabled = true;
				// ToolStrip turns an item added with the text "-" into a separator.
				windowToolStripMenuItem.DropDownItems.Add("-");
				ToolStripMenuItem wMinimize = new ToolStripMenuItem("Minimize all");
				wMinimize.Click += new EventHandler(WindowMinimizeTsItem_Click);
				windowToolStripMenuItem.DropDownItems.Add(wMinimize);
				ToolStripMenuItem wNormalize = new ToolStripMenuItem("Normalize all");
				wNormalize.Click += new EventHandler(WindowNormalizeTsItem_Click);
				windowToolStripMenuItem.DropDownItems.Add(wNormalize);
				ToolStripMenuItem wMaximize = new ToolStripMenuItem("Maximize all");
				wMaximize.Click += new EventHandler(WindowMaximizeTsItem_Click);
				windowToolStripMenuItem.DropDownItems.Add(wMaximize);
				ToolStripMenuItem wClose = new ToolStripMenuItem("Close all");
				wClose.Click += new EventHandler(WindowCloseTsItem_Click);
				windowToolStripMenuItem.DropDownItems.Add(wClose);
			}
			else {
				windowToolStripMenuItem.Enabled = false;
			}
		}


		/// <summary>
		/// Writes the start-up file next to the executable: the workspace on the first line and the
		/// language name on the second. LoadParameters reads the same two lines in this order.
		/// Errors are shown in a message box rather than thrown.
		/// </summary>
		public void SaveParameters() {
			StreamWriter swrite = null;
			 try{
				using(swrite = new StreamWriter(Path.Combine(Application.StartupPath, "Default_LANTETIX.txt"),false))
				{
					//Workspace
					swrite.WriteLine(workspacePath);

					//Language
					swrite.WriteLine(Languages.getInitLng());				
				}
			 } catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			 }
		}
		
		/// <summary>
		/// Overwrites the workspace's extension file with one extension name per line;
		/// LoadExtensions reads it back line by line.
		/// </summary>
		public void SaveExtensions() {
			StreamWriter swrite = null;
			 try{
				using(swrite = new StreamWriter(Path.Combine(workspacePath , "$Extensions_LANTETIX.txt"),false))
				{
					for(int j=0; j<gplotExtensions_List.Count; j++) {
						swrite.WriteLine(gplotExtensions_List[j]);
					}
				}
			 } catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			 }			
		}

		public void SaveQgisSettings() {
			StreamWriter swrite = null;
			 try{
				// When both paths are null, nothing is written and an existing settings file is
				// kept. A single null path that does get written becomes an empty line.
				if(QGISProgPath!=null || QGISProjectPath!=null)
				{
					using(swrite = new StreamWriter(Path.Combine(workspacePath, "$QgisSettings_LANTETIX.txt"),false))
					{
						//QGIS program path and QGIS project path
						swrite.WriteLine(QGISProgPath);
						swrite.WriteLine(QGISProjectPath);
					}
				}
			 } catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			 }
		}

		/// <summary>
		/// Writes four lines in the order LoadSvsSettings reads them: SVS directory, initialization
		/// file, plots info file, tree DBH file. WorkplacePath returns the same workspacePath field
		/// that the other savers use.
		/// </summary>
		public void SaveSvsSettings() {
			StreamWriter swrite = null;
			 try{
			 	if(SVSDirectory!=null || initPathSVS!=null)
			 	{
					using(swrite = new StreamWriter(Path.Combine(WorkplacePath, "$SvsSettings_LANTETIX.txt"), false))
					{
						//SVS program path and initialization path
						swrite.WriteLine(SVSDirectory);
						swrite.WriteLine(initPathSVS);
						swrite.WriteLine(SVSplotsInfoFile);
						swrite.WriteLine(SVStreeDBHfile);
					}
			 	}
			 } catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			 }
		}
		
		/// <summary>
		/// Unlike the other savers, this has no try block, so a write failure reaches the caller.
		/// </summary>
		public void SaveLanguageSettings() {
			StreamWriter swrite = null;
			swrite = new StreamWriter(Path.Combine(WorkplacePath, "$Language_LANTETIX.txt"));
			swrite.WriteLine(Languages.getInitLng());
			swrite.Close();
		}
		
		
		
		/// <summary>
		/// Reads the two lines written by SaveQgisSettings. When the file is missing, the current
		/// values are kept, so switching to a workspace without this file leaves the previous QGIS
		/// paths in place.
		/// </summary>
		public void LoadQgisSettings() {
			StreamReader sread = null;
			 try{
				if(File.Exists(Path.Combine(workspacePath, "$QgisSettings_LANTETIX.txt")))
				{
					using(sread = new StreamReader(Path.Combine(workspacePath, "$QgisSettings_LANTETIX.txt")))
					{
						//QGIS program path
						this.QGISProgPath = sread.ReadLine();
						this.QGISProjectPath = sread.ReadLine();
					}
				}
			 } catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			 }
		}	
		
		/// <summary>
		/// Reads the four lines in the order SaveSvsSettings writes them. A missing file leaves the
		/// previous SVS values untouched.
		/// </summary>
		public void LoadSvsSettings() {
			StreamReader sread = null;
			 try{
				if(File.Exists(Path.Combine(workspacePath, "$SvsSettings_LANTETIX.txt")))
				{
					using(sread = new StreamReader(Path.Combine(workspacePath, "$SvsSettings_LANTETIX.txt")))
					{
						//SVS program path
						this.SVSDirectory = sread.ReadLine();
						this.initPathSVS = sread.ReadLine();
						this.SVSplotsInfoFile = sread.ReadLine();
						this.SVStreeDBHfile = sread.ReadLine();
					}
				}
			 } catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			 }
		}


		/// <summary>
		/// Restores the workspace and language from the start-up file. It falls back to the startup
		/// folder when the saved workspace no longer exists, and to English when the language line
		/// is missing. With no start-up file, both fallbacks apply.
		/// </summary>
		public void LoadParameters() {
			StreamReader sread = null;

			 try{
			 	string wp = null;
			 	string language = null;
			 	
			 	if(File.Exists(Path.Combine(Application.StartupPath, "Default_LANTETIX.txt")))
				{
					using(sread = new StreamReader(Path.Combine(Application.StartupPath, "Default_LANTETIX.txt")))
					{
						//Workspace
						wp = sread.ReadLine();
						// The workspace is set before the language is read, so the label shows the
						// path even if language loading fails.
						if(Directory.Exists(wp))
							WorkplacePath = wp;
						else
							WorkplacePath = Application.StartupPath;						
						
						//Default language
						language = sread.ReadLine();
						if(language != null)
							Languages.LoadLabelsByLanguage(language);
						else
							Languages.LoadLabelsByLanguage("English");
					}
				} else {
						Languages.LoadLabelsByLanguage("English");
						WorkplacePath = Application.StartupPath;
				}		
			 } catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			 }
		}
		
		public void LoadExtensions() {
			StreamReader sread = null;

			 try{			 	
			 	// Clearing first makes a workspace change replace the list instead of adding to
			 	// it. With no file, the list stays empty and generateExtensionsButton disables the
			 	// Run menu.
			 	gplotExtensions_List.Clear();
			 	if(File.Exists(Path.Combine(workspacePath, "$Extensions_LANTETIX.txt")))
				{
					using(sread = new StreamReader(Path.Combine(workspacePath, "$Extensions_LANTETIX.txt")))
					{
						// Every line becomes a Run menu item, empty lines included.
						while(sread.EndOfStream==false)
							gplotExtensions_List.Add(sread.ReadLine());
					}
				} 
				generateExtensionsButton();
			 } catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			 }
		}
		




		/// <summary>
		/// Loads the project named by launchParameter or, when that is null, re-reads projectName
		/// in the current workspace. The project data is cleared first and then refilled by
		/// readProjectFile, whose five-string groups and comment lists must stay aligned.
		/// </summary>
		public void OpenProject() {		
			// A set launchParameter moves the workspace to the project's folder, so the
			// per-workspace settings are read again from there.
			if(launchParameter!=null) {
				WorkplacePath = Path.GetDirectoryName(launchParameter);
				projectName = Path.GetFileName(launchParameter);
				this.LoadExtensions();
				this.LoadQgisSettings();
				this.LoadSvsSettings();
			}
	 		simDataTempList.Clear();
	 		_commentListListMain.Clear();
	 		// If the project file is missing, nothing is read, yet the project dialog below still
	 		// opens over the cleared lists.
	 		if(Directory.Exists(workspacePath)  && File.Exists(workspacePath+"\\"+projectName))
	 		{
				try {
		 			// read file project file
					readProjectFile();
					
					// For a project 'forest.pro' this creates '<workspace>/forest_results', which
					// startNextSimulation uses as the working directory of the processes.
					// CreateDirectory does nothing when the folder already exists.
					Directory.CreateDirectory(workspacePath+"/"+Path.GetFileNameWithoutExtension(projectName)+"_results");
					projFileName = Path.GetFileNameWithoutExtension(projectName)+"_results";
					
					projectNameLbl2.Text = projectName;
					startToolStripMenuItem.Enabled = true;
					editCurrentProjectToolStripMenuItem.Enabled = true;
													
					//Re-initialize simulationData fields
					simData.clearPreviousSim();
				} catch ( Exception ex ) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
				}
			}				
			// displayCurrentProject shows the modal project dialog and copies its edited list back
			// into simDataTempList; SaveParameters then records the workspace.
			displayCurrentProject();	
			SaveParameters();
		}
		
		
		/// <summary>
		/// Expands simDataTempList into one Comment per line for display. For the group ["Sim1",
		/// "model.exe", "a.txt\nb.txt\n", "", "out1\n"] it yields five comments: "Sim1" at type 0,
		/// "model.exe" at type 1, "a.txt" and "b.txt" at type 2 positions 0 and 1, none for the
		/// empty type 3, and "out1" at type 4. It needs one stored list in _commentListListMain per
		/// group; an exception is shown in a message box.
		/// </summary>
		public void UpdateCommentsForm() {
			int commentListListIndex=0;
			Comment com;
			int numberInComponent;
			int componentNumber;
			StringReader sread=null;
			List<Comment> _commentlist=null;
			string simulationName=null;
			try {
				componentNumber=0;
				_commentlist = new List<Comment>();
				_viewCommentListList.Clear();
				foreach(string textLine in simDataTempList){
					numberInComponent=0;
					// The first string of each group is the simulation name, which is stamped on
					// every Comment of that group.
					if(componentNumber==0)
						simulationName = textLine;
					using (sread = new StringReader(textLine)) {
						while(sread.Peek()!=-1){
							com = new Comment();
							// Stored text is looked up by type and line position; if several
							// stored comments match, the last one wins.
							foreach(Comment comt in _commentListListMain[commentListListIndex]){
								if(comt.ComponentPos==numberInComponent && comt.ComponentType==componentNumber){
									com.Text=comt.Text;
								}
							}
							com.ComponentType=componentNumber;
							com.Component_Text=sread.ReadLine();
							com.SimulationName=simulationName;
							com.ComponentPos=numberInComponent;
							_commentlist.Add(com);
							numberInComponent++;
						}
						componentNumber++;
						// After the fifth string the group is complete: its list is stored, and
						// the next stored comment list is used from then on.
						if(componentNumber==5){
							commentListListIndex++;
							componentNumber=0;
							_viewCommentListList.Add(_commentlist);
							_commentlist = new List<Comment>();
						}
					}

				}
			} catch (Exception ex) {
				Debug.WriteLine(ex.Message);
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// Asks for the input files of a graph and opens it through newGraphForm. Default
		/// computation uses a single-file dialog; Average uses a multiple-file picker whose first
		/// file stands for the set. With any other computation no file is chosen, the remembered
		/// path is reset to null and nothing opens. newGraphForm calls back here after a load
		/// error, so the user is asked again.
		/// </summary>
		public void OpenGraphForm(GraphDetails.GraphTypeType _graphType, GraphDetails.GraphTypeParameter _graphParam, GraphDetails.GraphTypeComputation _typeComputation, String workplace_Path) {
			OpenFileDialog openFileDialog = null;
			string filePath = null;
			// Cleared here because newGraphForm hands listPath itself to line forms and to
			// average-histogram forms.
			listPath.Clear(); 
			if (_graphType == GraphDetails.GraphTypeType.Histogram || _graphType == GraphDetails.GraphTypeType.Line) {
				if(_typeComputation==GraphDetails.GraphTypeComputation.Default) {
					openFileDialog = new OpenFileDialog();
					
					//Graphs open their output files in the default workspace
					openFileDialog.InitialDirectory = workplace_Path;
					openFileDialog.CheckFileExists = true;
					openFileDialog.CheckPathExists = true;
					openFileDialog.DefaultExt = ".txt";
					openFileDialog.Filter = "Input Files (*.txt)|*.txt";
					openFileDialog.FilterIndex = 0;
					openFileDialog.Multiselect = false;
					openFileDialog.RestoreDirectory = true;
					if(Languages.getInitLng()=="Français"){
						openFileDialog.Title="Sélectionner le fichier d'entrée";
					}
					else{
						openFileDialog.Title = "Select input file";
					}

					if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
						filePath = openFileDialog.FileName;
						//if input file is selected remember the path							
						if (_graphType == GraphDetails.GraphTypeType.Line) {
							initPathLine = filePath;							
							listPath.Add(filePath);
						} else {
							initPathHist = filePath;		
							listPath.Add(filePath);
						}
						
						//Save path and language setting
						SaveParameters();
					}
				}
				else if(_typeComputation==GraphDetails.GraphTypeComputation.Average) {
					MultipleFilesSelectionForm multipleFilesSelectionForm = new MultipleFilesSelectionForm(WorkplacePath);
					multipleFilesSelectionForm.ShowDialog();
					if(multipleFilesSelectionForm.hasValues){
						string[] listFile = multipleFilesSelectionForm.selectedFiles;
						for(int i=0;i<listFile.Length;i++){
							string s = listFile[i];
							listPath.Add(s);
						}
						// The first selected file becomes filePath, which newGraphForm stores in
						// the form's Tag; graphForm_Close derives a temporary file name from it.
						filePath = listPath[0];
						if (_graphType == GraphDetails.GraphTypeType.Line) {
							initPathLine = listPath[0];
						} else if (_graphType == GraphDetails.GraphTypeType.Histogram) {
							initPathHist = listPath[0];
						}
					}	
				}	
				else {
					if (_graphType == GraphDetails.GraphTypeType.Line) {
						initPathLine = filePath;
					}
					if (_graphType == GraphDetails.GraphTypeType.Histogram) {
						initPathHist = filePath;
					}
				}
				// Cancelling a dialog leaves filePath null, so no graph form is created.
				if(filePath != null) {
					newGraphForm(_graphType,_graphParam, filePath, speciesNameType, _typeComputation, mtcrloParms);
				}
			}
		}

		public delegate void lbLogDelegate (string msg);
		/// <summary>
		/// Appends a trace message to the log box. Calls from other threads, such as the process
		/// output callbacks, are re-sent to the UI thread with Invoke, and null messages are
		/// dropped. Selecting the new last item scrolls the box down to it.
		/// </summary>
		public void OnWriteTraceHandler(string msg)
		{	
			if(lbLog.InvokeRequired)
			{
				lbLogDelegate d = new lbLogDelegate(OnWriteTraceHandler);
				if(msg!=null)
					this.Invoke(d,new object[]{msg});
			}
			else
			{
				if(msg!=null){
					lbLog.Items.Add(msg);
					lbLog.SelectedIndex = lbLog.Items.Count - 1;
				}
			}
		}
		
		/// <summary>
		/// Form load actions 
		/// </summary>
		public void GPlotMainForm_Load(object sender, EventArgs e)
		{			
			// Add the listener that will raise an event for each trace message
			WindowLogTraceListener wltl = new WindowLogTraceListener();
			// From here on, every Trace.WriteLine in the application, including simulation console
			// output, lands in lbLog.
			wltl.OnWriteTrace += new WindowLogTraceListener.WriteTraceEvent(OnWriteTraceHandler);
			Trace.Listeners.Add(wltl);

			projectNameLbl2.Text = "";

			DateTime currDate = DateTime.Now;
			Trace.WriteLine(string.Format("Application started {0:yyyy-MM-dd HH:mm}",currDate));

			
			// Any parameter ? this construction should be the Windows shell open with command.
			if(launchParameter != null) {
				// A project path passed at start-up is opened here, after the listener is in
				// place, so the log lines it produces appear.
				OpenProject();
			}
			
			if(runToolStripMenuItem.DropDownItems.Count > 0) {
				runToolStripMenuItem.Enabled = true;
			}
		}
		
		/// <summary>
		/// Exit the application menu
		/// </summary>
		public void exitTsItem_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Exit the application when closing event for the form is raised
		/// </summary>
		public void GPlotMainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			DateTime currDate = DateTime.Now;
			Trace.WriteLine(string.Format("Application closing {0:yyyy-MM-dd HH:mm}",currDate));
		}
		
		
		/// <summary>
		/// Open a FileDoalog for the selection of a graphics file to open with the correct Form
		/// </summary>
		public void openGraphicFileTsItem_Click(object sender, EventArgs e)
		{
			//Show a file open dialog
			OpenFileDialog dlg= null;
			GraphForm graphForm = null;
			// The dialog comes from GraphDataFile with an Unknown type; the name of the chosen
			// file then decides which form opens.
			dlg = GraphDataFile.CreateOpenFileDialog(GraphDetails.GraphTypeType.Unknown, this.workspacePath);

			if (dlg.ShowDialog(this) == DialogResult.OK) {

				// File types other than Line or Histogram leave graphForm null, and nothing opens.
				// Forms opened here are not put in graphFormList and get no graphForm_Close
				// handler, so they do not appear in the Window menu.
				switch (GraphForm.GetGraphTypeFromFileName(dlg.FileName)) {
					case GraphDetails.GraphTypeType.Line :
						graphForm = new LineGraphForm(dlg.FileName);
						break;
					case GraphDetails.GraphTypeType.Histogram :
						graphForm = new HistogramGraphForm(dlg.FileName);
						break;
				}
				if (graphForm!=null){
					graphForm.Show(this);
				}
			}
		}

		
		/// <summary>
		/// Launch the simulation engine process.
		/// </summary>
		public void startToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Starts the project from its first group. The project and start menus stay disabled
			// until startNextSimulation reaches the end of the list or fails.
			nextSimulationEntry = 0;
			Trace.WriteLine("");
			newProjectToolStripMenuItem.Enabled = false;
			openProjectToolStripMenuItem.Enabled = false;
			startToolStripMenuItem.Enabled = false;
			editCurrentProjectToolStripMenuItem.Enabled = false;
			startNextSimulation();
		}

		
		/// <summary>
		/// Raised when a simulation process ends, normally or through Stop. Logging its end and
		/// then calling startNextSimulation runs the project's simulations one after another.
		/// </summary>
		public void simulationProcess_Exited(object sender, EventArgs e){
		 	try
		 	{
		 		StopToolStripMenuItem.Enabled = false;
				Process p = (Process)sender;
				// Reads the name from the field, which still refers to the process that has just
				// ended, because the next one is started only below.
				string processPath = Path.GetFileName(simulationProcess.StartInfo.FileName);
				DateTime d = p.ExitTime;
				Trace.WriteLine(processPath+" ---->"+"finished on "+d);
				Trace.WriteLine("");
				
				startNextSimulation();
		 	}
		 	catch(Exception ex)
		 	{
		 		Debug.WriteLine(ex.Message);
		 		MessageBox.Show(ex.Message);
		 	}
		}

		
		/// <summary>
		/// GraphForm closing event handler, remove the Form from the Graph Form List, refresh menus and write Trace Message
		/// </summary>
		public void graphForm_Close(object sender, EventArgs e) {
			// The closed form is removed from graphFormList before RefreshMenus runs, so the
			// Window menu drops it.
			Form form = (Form)sender;
			graphFormList.Remove(form);
			RefreshMenus();

			string firstFile = (string)form.Tag;
			// Tag holds the first input file: for 'C:\w\out.txt' this gives
			// 'C:\w\out_average_tempfile.txt'. The path must contain a dot, since LastIndexOf
			// returns -1 otherwise and Insert throws.
			string tempFile = firstFile.Insert(firstFile.LastIndexOf("."), "_average_tempfile");
			unsafe{
				// The path is copied into an unmanaged ANSI buffer for Module1.remove, and the
				// buffer is freed right after the call.
				IntPtr ipt = Marshal.StringToHGlobalAnsi(tempFile);
				sbyte* chr = (sbyte*)ipt.ToPointer();
				Module1.remove(chr);
				Marshal.FreeHGlobal(ipt);
			}
			listPath.Clear();
			Trace.WriteLine(form.Text + " closed.");
		}

		/// <summary>
		/// Show the GraphForm on top of all of its siblings
		/// </summary>
		public void WindowGraphTsItem_Click(object sender, EventArgs e) {
			ToolStripMenuItem tsItem = (ToolStripMenuItem)sender;
			// Relies on RefreshMenus putting graph items first and in graphFormList order, so the
			// menu index is the list index.
			int graphFormIndex = tsItem.Owner.Items.IndexOf(tsItem);
			// A minimized window is first restored to Normal and then activated.
			if (graphFormList[graphFormIndex].WindowState == FormWindowState.Minimized) {
				graphFormList[graphFormIndex].WindowState = FormWindowState.Normal;
			}
			graphFormList[graphFormIndex].Activate();

		}

		/// <summary>
		/// Minimize all open GraphForms Windows
		/// </summary>
		public void WindowMinimizeTsItem_Click(object sender, EventArgs e) {
			ToolStripMenuItem tsItem = (ToolStripMenuItem)sender;

			foreach (Form graphForm in graphFormList) {
				graphForm.WindowState = FormWindowState.Minimized;
			}
		}

		/// <summary>
		/// Normalize all open GraphForms Windows
		/// </summary>
		public void WindowNormalizeTsItem_Click(object sender, EventArgs e) {
			ToolStripMenuItem tsItem = (ToolStripMenuItem)sender;

			foreach (Form graphForm in graphFormList) {
				graphForm.WindowState = FormWindowState.Normal;
			}
		}

		/// <summary>
		/// Maximize all open GraphForms Windows
		/// </summary>
		public void WindowMaximizeTsItem_Click(object sender, EventArgs e) {
			ToolStripMenuItem tsItem = (ToolStripMenuItem)sender;

			foreach (Form graphForm in graphFormList) {
				graphForm.WindowState = FormWindowState.Maximized;
			}
		}
		
		/// <summary>
		/// Close all open GraphForms Windows.
		/// As in this case this sender form is always in the form list, any iterator on the list will cause a "form has been modified exception, so there we queue each form to close and then close them after"
		/// </summary>
		public void WindowCloseTsItem_Click(object sender, EventArgs e) {
			List<Form> closingFormList = new List<Form>();
			ToolStripMenuItem tsItem = (ToolStripMenuItem)sender;

			foreach (Form graphForm in graphFormList) {
				closingFormList.Add(graphForm);
			}

			foreach (Form closeForm in closingFormList) {
				closeForm.Close();
			}
		}

		/// <summary>
		/// SVS menu event handler.
		/// </summary>
		public void SVSSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The old values are kept so that the log only records a change of directory or
				// initialization file.
				String OldSVSDirectory=SVSDirectory;
				String OldinitPathSVS=initPathSVS;
				SvsSetupForm_1 formSVS = new SvsSetupForm_1();
				formSVS.Workspace = workspacePath;
				formSVS.SelectedSVSDirectory = SVSDirectory;
				formSVS.SelectedSVSFilePath = initPathSVS;
				formSVS.SelectedPlotsInfoFile = SVSplotsInfoFile;
				formSVS.SelectedSVStreeDBHFile = SVStreeDBHfile;
				if (formSVS.ShowDialog(this) == DialogResult.OK) {
					SVSDirectory = formSVS.SelectedSVSDirectory;
					initPathSVS = formSVS.SelectedSVSFilePath;
					SVSplotsInfoFile = formSVS.PlotsInfoFile;
					SVStreeDBHfile = formSVS.TreeDBHfile;
					if (SVSDirectory != OldSVSDirectory || initPathSVS!=OldinitPathSVS) {
						Trace.WriteLine("SVS directory: " + SVSDirectory);
						Trace.WriteLine("Initialization file (SVS): " + initPathSVS);
					}
					
					// Settings are saved on every OK, even when nothing changed.
					SaveSvsSettings();
					
					// Trees is rebuilt from the chosen tree DBH and plots info files, and then
					// SVSSetup edits infoTrees, whose year list SVSStartToolStripMenuItem1_Click
					// needs.
					simulationTrees = new Trees(SVStreeDBHfile,SVSplotsInfoFile);
					SVSSetup svsSetup = new SVSSetup(simulationTrees,infoTrees);
					svsSetup.ShowDialog();
					infoTrees = svsSetup.infoTrees;
				}
			}
	 		catch(Exception ex)
	 		{
	 			Debug.WriteLine(ex.Message);
	 			MessageBox.Show(ex.Message);
	 		}
		}
		

		public void SVSStartToolStripMenuItem1_Click(object sender, EventArgs e) {
			StreamWriter treeListIndexFile = null;
			Process p;		
			SVSTrees treeList=null;
			try {
				// 'SVS' is a relative path, so the folder and its files are created in the
				// process's current directory, not in the workspace.
				if(!Directory.Exists("SVS")) {
					Directory.CreateDirectory("SVS");
				}
				// The index file starts with #TREELISTINDEX and gets one line per year. With
				// Plot_ID 3, Plot 7 and year 40 the line reads "Plot_ID 3, Plot 7, Year 40."
				// "SVS/Year40.SVS", the second quoted part naming the per-year file written just
				// before it.
				using (treeListIndexFile = new StreamWriter("SVS/TreeListIndex.SVS")) {				
					treeListIndexFile.WriteLine("#TREELISTINDEX");
				
					// With no year selected in the SVS setup, only the header is written and the
					// user is asked to pick years.
					if (infoTrees.YearList.Count > 0) {
						foreach (int year in infoTrees.YearList) {
							//Generates files: TreeListIndexPrefix + Year + .SVS containing the parameters selected in the dialog
							treeList = simulationTrees.GetSVSTrees(infoTrees.Plot_ID,infoTrees.Plot, year,initPathSVS);
							treeList.CreateFile("SVS/Year" + year + ".SVS");
							
							treeListIndexFile.WriteLine("\""+ "Plot_ID " + infoTrees.Plot_ID +", Plot "+ infoTrees.Plot +", Year " + year + ".\" " + "\"SVS/Year" + year + ".SVS\"");
						}
						//Executes the SVS file
						SVSProgPath = SVSDirectory + "/winsvs.exe";
						if(File.Exists(SVSProgPath)) {
							p = new Process();
							p.StartInfo.FileName = SVSProgPath;
							p.StartInfo.Arguments = "SVS/TreeListIndex.SVS";
							p.Start();
						}
						else {
							// Any language other than English gets the French text.
							if(Languages.getInitLng()=="English") {
								MessageBox.Show("The path of the SVS program is unknown. Please, select the SVS program in the 'Setup' item of the 'SVS' menu.");
							}else{
								MessageBox.Show("Le chemin du programme SVS est inconnue. S'il vous plaît, sélectionner le programme SVS dans le « Setup » élément du menu « SVS ».");
							}
						}
					}else {
						if(Languages.getInitLng()=="English") {
							MessageBox.Show("Select one or more year under 'Visual add-ons->SVS->Setup'.");
						}else{
						MessageBox.Show("Sélectionnez une ou plusieurs années dans 'Modules visuels->SVS->Configurer'.");
						}
					}
				}
			} catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			}
		}

		public void helpToolStripMenuItem1_Click(object sender, EventArgs e) {
			StreamReader sr = null;

			try {
				// HelpFile.txt is looked up relative to the current directory.
				if(!File.Exists("HelpFile.txt")) {
					if(Languages.getInitLng()=="English"){
						MessageBox.Show("The file 'HelpFile.txt' must be in the directory of the application!");					
					}
					else{
						MessageBox.Show("Le fichier 'Aide Fichier.txt' doit être dans le répertoire de l'application!");
					}
				}else {
					using(sr = new StreamReader("HelpFile.txt")) {
						
						String lines =  sr.ReadToEnd();
						TextForm txtForm = new TextForm(lines);
						txtForm.Text = "Help";
						txtForm.Show();
					}
				}
			} catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			}
		}

		
		/// <summary>
		/// Event handler for About submenu
		/// </summary>
		public void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutForm form = null;

			form = new AboutForm();
			form.ShowDialog();
		}




		/// <summary>
		/// Event handler for Options -> Global options submenu
		/// </summary>
		public void globalOptionsTsItem_Click(object sender, EventArgs e)
		{
			GlobalOptionsForm form = null;

			form = new GlobalOptionsForm();
			form.ShowDialog();
			// On confirm, the new language is loaded and applied to the registered components. It
			// is then stored both in the start-up file and in the workspace language file.
			if (form.OK) {
				speciesNameType = "name";
				Languages.LoadLabelsByLanguage(form.selectedLng);
				Languages.ApplyLng();
				//Save language setting
				SaveParameters();
				SaveLanguageSettings();
			}
		}
		
		/// <summary>
		/// Event handler for Add/Delete extensions
		/// </summary>
		public void addDeleteExtensions_Click(object sender, EventArgs e)
		{
			List <string> tempExtensions_List = null;
			
			// The dialog edits a copy. After it closes, the list it holds replaces
			// gplotExtensions_List, whether or not anything changed; the Run menu is then rebuilt
			// and the list saved.
			tempExtensions_List = new List<string>();

			foreach(string s in gplotExtensions_List)
			{
				tempExtensions_List.Add(s);
			}
			extensionsData.ExtensionsList = tempExtensions_List;
			extensionsData.WorkplacePath = workspacePath;
			extensionsData.ShowDialog();
			
			gplotExtensions_List.Clear();
			tempExtensions_List = extensionsData.ExtensionsList;
			foreach(String s in (extensionsData.ExtensionsList)){
				gplotExtensions_List.Add(s);
			}
			
			generateExtensionsButton();
			SaveExtensions();
		}
		
		/// <summary>
		/// Event handler for new distribution hist
		/// </summary>
		public void distributionHistTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Histogram, GraphDetails.GraphTypeParameter.density, GraphDetails.GraphTypeComputation.Default, workspacePath);
		}
		
		/// <summary>
		/// Event handler for new average hist
		/// </summary>
		public void averageHistTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Histogram, GraphDetails.GraphTypeParameter.density, GraphDetails.GraphTypeComputation.Average, workspacePath);
		}

		/// <summary>
		/// Event handler for new unit line graph
		/// </summary>
		public void simpleGraphSinglePlotGraphTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Line, GraphDetails.GraphTypeParameter.simpleGraph, GraphDetails.GraphTypeComputation.Default, workspacePath);
		}
								
		/// <summary>
		/// Event handler for new average line graph
		/// </summary>
		public void simpleGraphAveragePlotGraphTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Line, GraphDetails.GraphTypeParameter.simpleGraph, GraphDetails.GraphTypeComputation.Average, workspacePath);
		}
		
		/// <summary>
		/// Event handler for new unit line graph
		/// </summary>
		public void stratGraphSinglePlotGraphTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Line, GraphDetails.GraphTypeParameter.stratifiedGraph, GraphDetails.GraphTypeComputation.Default, workspacePath);
		}
								
		/// <summary>
		/// Event handler for new average line graph
		/// </summary>
		public void stratGraphAveragePlotGraphTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Line, GraphDetails.GraphTypeParameter.stratifiedGraph, GraphDetails.GraphTypeComputation.Average, workspacePath);
		}
		
		
		/// <summary>
		/// Event handler for new unit line graph
		/// </summary>
		public void biomassSinglePlotGraphTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Line, GraphDetails.GraphTypeParameter.biomass, GraphDetails.GraphTypeComputation.Default, workspacePath);
		}
								
		/// <summary>
		/// Event handler for new average line graph
		/// </summary>
		public void biomassAveragePlotGraphTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Line, GraphDetails.GraphTypeParameter.biomass, GraphDetails.GraphTypeComputation.Average, workspacePath);
		}
		
		
		/// <summary>
		/// Event handler for new unit line graph
		/// </summary>
		public void volumeSinglePlotGraphTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Line, GraphDetails.GraphTypeParameter.biomass, GraphDetails.GraphTypeComputation.Default, workspacePath);
		}
								
		/// <summary>
		/// Event handler for new average line graph
		/// </summary>
		public void volumeAveragePlotGraphTsItem_Click(object sender, EventArgs e)
		{
			OpenGraphForm(GraphDetails.GraphTypeType.Line, GraphDetails.GraphTypeParameter.biomass, GraphDetails.GraphTypeComputation.Average, workspacePath);
		}
		
		/// <summary>
		/// Kills the current simulation process; its Exited handler then calls startNextSimulation.
		/// </summary>
		public void StopToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				foreach (Process proc in ProcessList) {
					if (!proc.HasExited) {
						proc.Kill();
					}
				}
				// Moves the index past the end of the list for any project of up to 13107
				// simulations, since each uses five entries. startNextSimulation then takes its
				// completion branch and re-enables the project menus.
				nextSimulationEntry = 65535;
			}catch(Exception ex){
				Debug.WriteLine(ex.Message);
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// The paths are written back only on OK. The settings file is rewritten when either path
		/// changed, so a change to both rewrites it twice.
		/// </summary>
		public void QGISsetupToolStripMenuItem_Click(object sender, EventArgs e) {
			QGISSetup formQGIS;

			try {
				String OldQGISProgPath=QGISProgPath;
				String OldQGISProjectPath=QGISProjectPath;
				
				formQGIS = new QGISSetup();
				formQGIS.SelectedDirPathQGISProg = QGISProgPath;
				formQGIS.SelectedFilePathQGISProject=QGISProjectPath;
				formQGIS.CurrentWorkspace = workspacePath;

				if (formQGIS.ShowDialog() == DialogResult.OK) {
				QGISProgPath = formQGIS.SelectedDirPathQGISProg;
				// Points the path at the bin folder from which qgis-ltr.bat is started: 'C:\QGIS'
				// becomes 'C:\QGIS\bin', while 'C:\QGIS\bin' is left as is.
				if(!QGISProgPath.EndsWith("bin"))
					QGISProgPath = QGISProgPath + "\\bin";
				if (QGISProgPath!=OldQGISProgPath){
					Trace.WriteLine("QGIS bin directory: " + QGISProgPath);
					SaveQgisSettings();
				}
				QGISProjectPath = formQGIS.SelectedFilePathQGISProject;
				if(QGISProjectPath != OldQGISProjectPath) {
					Trace.WriteLine("QGIS project directory: " + QGISProjectPath);
					SaveQgisSettings();
				}
				}

			}catch(Exception ex){
				Debug.WriteLine(ex.Message);
				MessageBox.Show("QGISsetupToolStripMenuItem_Click :"+ ex.Message);
			}
		}
		

		public void QGISstartToolStripMenuItem_Click(object sender, EventArgs e) {
			Process proc = null;
			try {
				proc = new Process();
				// Runs qgis-ltr.bat from the saved bin folder, quoting the project path so that
				// spaces in it survive.
				proc.StartInfo.FileName = QGISProgPath + "\\qgis-ltr.bat";
				proc.StartInfo.Arguments = "--project \""+QGISProjectPath+"\"";
				proc.StartInfo.UseShellExecute = false;
				proc.StartInfo.CreateNoWindow = true;
				proc.Start();
			}catch(Exception ex){
				Debug.WriteLine(ex.Message);
				MessageBox.Show("QGISstartToolStripMenuItem_Click "+ex.Message);
			}

		}

		/// <summary>
		/// Event handler for new project Menu.
		/// </summary>
		public void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NameProject nameProj=null;
			nameProj = new NameProject();
			nameProj.ShowDialog();
			// The name dialog is shown again with a message for as long as it flags a wrong name,
			// first for one check and then for the other.
			while(nameProj.WrongName){
				nameProj.SetWrongNameMessage();
				nameProj.ShowDialog();
			}
			while(nameProj.WrongName2){
				nameProj.SetWrongNameMessage2();
				nameProj.ShowDialog();
			}
			if(nameProj.OK) {
				// A new project discards the loaded simulation and comment data before the project
				// dialog is opened on it.
				simDataTempList.Clear();
				_commentListListMain.Clear();

				projectName = nameProj.SelectedNameProject;
				projFileName = nameProj.SelectedNameProject+"_results";
				try{
					Directory.CreateDirectory(workspacePath+"/"+projFileName);
					projectNameLbl2.Text = projectName;
					startToolStripMenuItem.Enabled = true;
					editCurrentProjectToolStripMenuItem.Enabled = true;
					
					//Re-initialize simulationData fields
					simData.clearPreviousSim();
					displayCurrentProject();	
				}catch ( Exception ex ) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
				}
			}
		}
		
		/// <summary>
		/// Event handler for new workplace Menu.
		/// </summary>
		public void newWorkplaceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NewWorkspaceForm newWorkspaceForm=null;

			newWorkspaceForm = new NewWorkspaceForm();
			newWorkspaceForm.ShowDialog();
			// A null CreatedDirectory means no folder was made, and nothing changes.
			if(newWorkspaceForm.CreatedDirectory != null) {
				WorkplacePath = newWorkspaceForm.CreatedDirectory;
				Trace.WriteLine("New workspace created :"+newWorkspaceForm.CreatedDirectory);
				this.SaveParameters();
				this.LoadExtensions();
				this.LoadQgisSettings();
				this.LoadSvsSettings();
			}
		}

		/// <summary>
		/// Event handler for change workspace Menu.
		/// </summary>
		public void changeWorkspaceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fbdlg=null;

			fbdlg = new FolderBrowserDialog();
			if(Languages.getInitLng()=="Français") {
				fbdlg.Description = "Sélectionnez le dossier qui deviendra l'espace de travail courant";
			}
			else {
				fbdlg.Description = "Select the folder that will become the current workspace";
			}
			
			fbdlg.ShowNewFolderButton = false;

			if(fbdlg.ShowDialog(this) == DialogResult.OK) {
				if(fbdlg.SelectedPath != null) {
					WorkplacePath = fbdlg.SelectedPath;
				}
				// Settings are saved and reloaded even when the path is unchanged, so the
				// per-workspace files are re-read from the chosen folder.
				this.SaveParameters();
				this.LoadExtensions();
				this.LoadQgisSettings();
				this.LoadSvsSettings();
			}
		}
		
		/// <summary>
		/// Event handler for opening an existing project Menu.
		/// </summary>
		public void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// openProjectDialog stores the chosen .pro path in launchParameter, which OpenProject
			// then uses to move the workspace.
			if(openProjectDialog()){
				OpenProject();
			}
		}
		
		/// <summary>
		/// Event handler for editing the current project Menu.
		/// </summary>
		public void editCurrentProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Reopens the project dialog. If the comments window is open, it is refreshed from the
			// current data.
			simData.ShowDialog();
			if(commentForm.Visible){
				UpdateCommentsForm();
				commentForm.LocalCommentListList = _viewCommentListList;
				commentForm.Reload(null,null);
			}
		}
		
		/// <summary>
		/// Event handler for launching an extension module from this main application.
		/// </summary>
		public void EXTENSIONstartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process tempProc=null;
			try {

			// Name holds the full path that generateExtensionsButton built from the workspace and
			// the extension name, while Text shows only the name.
			ToolStripItem tsItem = (ToolStripItem)sender;

			tempProc = new Process();
			tempProc.StartInfo.FileName = tsItem.Name;
			tempProc.StartInfo.UseShellExecute = false;
			tempProc.StartInfo.CreateNoWindow = true;
			tempProc.Start();
			} catch(Exception ex){
				Debug.WriteLine(ex.Message);
				MessageBox.Show("EXTENSIONstartToolStripMenuItem_Click"+ex.Message);
			}
		}
		
		
		/// <summary>
		/// Event handler for view comments
		/// </summary>
		public void viewCommentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try {
				UpdateCommentsForm();
				commentForm.LocalCommentListList = _viewCommentListList;
				// The comments window is read-only when opened from this menu.
				commentForm.Editable = false;
				if(!commentForm.Visible) {
					commentForm.Reload(sender,e);
					commentForm.Show();
				}
				else{
					commentForm.Reload(sender,e);
				}
			}catch (Exception ex)
	 		{
	 			Debug.WriteLine(ex.Message);
	 			MessageBox.Show(ex.Message);
	 		}
		}
		
		/// <summary>
		/// Event handler for view available projects in this workspace.
		/// </summary>
		public void availableProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string plPath="Available project in the workspace : \n";
			FileInfo[] srcFl=null;
			FileInfo fl=null;
			// Lists only the .pro files directly inside the workspace, not those in subfolders.
			DirectoryInfo srcDir= new DirectoryInfo(workspacePath);
			srcFl = srcDir.GetFiles("*.pro");		
			for (int x=0; x< srcFl.Length; x++) {
				fl = srcFl[x];
				plPath = plPath + "\t-"+fl.Name+"\n";
			}
			
			MessageBox.Show(plPath);
		}
		
		/// <summary>
		/// Wired to both the standard output and the standard error of each simulation. These
		/// callbacks run off the UI thread, which OnWriteTraceHandler handles.
		/// </summary>
		public void ConsoleHandler(Object sendingProcess, DataReceivedEventArgs outLine) {
			Trace.WriteLine(outLine.Data);
		}
	}
}

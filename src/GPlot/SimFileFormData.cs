/*
 * Shows and edits the simulations of one project, then writes them back to its .pro file.
 * Simulations live in a flat string list with five entries each: name, model path, and
 * newline-separated initialization, intervention and output files. A parallel list holds one
 * comment list per simulation. Load and every add, edit or cancel end in displayData, which
 * rebuilds the list box and the Edit menu and records any missing files. Save writes through
 * update_proFile only when nothing is missing, then refreshes the snapshots that Cancel restores
 * from.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Helper;



#endregion

namespace GPlot
{
	public class SimFileFormData : Form
	{
		private ListBox listBox1;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem simdatatoolstripEdit;
		/// <summary>
		/// Holds the Edit menu's dropdown collection while editSim_Click scans it for the clicked
		/// item.
		/// </summary>
		private ToolStripItemCollection reservoir;
		private bool recentlyUpdateFlag;
		/// <summary>
		/// Working list, five strings per simulation; adds and edits change or replace it, and
		/// update_proFile writes it out.
		/// </summary>
		private List<String> simDataTempList;
		/// <summary>
		/// Snapshot that Cancel restores from; it is filled only while empty, through
		/// listTempFromData, and refreshed after a successful save.
		/// </summary>
		private List<String> simDataOriginalList;
		
		private List<List<Comment>> _commentsListList;
		/// <summary>
		/// Snapshot of the per-simulation comment lists, rebuilt by the CommentsListListData setter
		/// and read back by Cancel.
		/// </summary>
		private List<List<Comment>> _commentsOriginalListList;
		
		private string _selectedItem;
		private string _SelectedDirectory;
		private string _simulationSelected;
		private string _SelectedProjName;
		/// <summary>
		/// Null when displayData found every checked file; otherwise the missing names, each
		/// followed by a newline. Save refuses to write while it is non-null.
		/// </summary>
		private string _filesWhoDontExist;
		private ToolStripMenuItem simdatatoolstripAdd;
		private System.ComponentModel.Container components;
		
		public SimFileFormData()
		{
			
			simDataTempList = new List<String>();
			simDataOriginalList = new List<String>();
			
			_commentsListList = new List<List<Comment>>();
			_commentsOriginalListList = new List<List<Comment>>();
				
			
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// Runs after InitializeComponent because it passes the controls created there.
			AddComponentsToLanguageManager();
			
		}
		
		/// <summary>
		/// projectPath has no extension, since update_proFile appends ".pro"; write errors
		/// propagate to the caller.
		/// </summary>
		public void UPDATE(string projectPath){ 
			update_proFile(projectPath);
		}
		
		public string SelectedProjName
		{
			get { return _SelectedProjName;   }
			set { _SelectedProjName = value; }
		}
		
		public List<List<Comment>> CommentsListListData{
			get {return _commentsListList; }
			set {
				List<Comment> _list = null;
				_commentsListList = value;
				// The snapshot is rebuilt from the new value, with new inner lists, so a later
				// Cancel returns to exactly what was assigned here.
				_commentsOriginalListList.Clear();
				foreach (List<Comment> CommentList in _commentsListList) {
					_list = new List<Comment>();
					foreach (Comment _comment in CommentList) {
						_list.Add(_comment); // Copies it. 
					}
					_commentsOriginalListList.Add(_list);
				}
				
			}
		}
		
		
		/// <summary>
		/// Emptying the snapshot lets the next listTempFromData assignment take a fresh one.
		/// </summary>
		public void clearPreviousSim(){
			simDataOriginalList.Clear();
		}
		
		public List<String> listTempFromData
		{
			get { return simDataTempList;   }
			set { 
				simDataTempList = value;
				// The snapshot is taken only on the first assignment after it was emptied; later
				// assignments change just the working list.
				if (simDataOriginalList.Count == 0) {
					foreach (String tempString in simDataTempList) { simDataOriginalList.Add(tempString);}
				}
			}
		}
		
		public string selectedItem
		{
			get { return _selectedItem;   }
			set { _selectedItem = value; }
		}
		
		public string simulationSelected
		{
			get { return _simulationSelected;   }
			set { _simulationSelected = value; }
		}
		public bool recentlyUPDATE { get { return recentlyUpdateFlag; } set {recentlyUpdateFlag = value;}	}
		public string SelectedDirectory { get {return _SelectedDirectory;} set{ _SelectedDirectory = value; } }
		
		
		void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		
		void InitializeComponent()
		{
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.simdatatoolstripEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.simdatabtnCANCEL = new System.Windows.Forms.Button();
			this.simdatabtnSAVE = new System.Windows.Forms.Button();
			this.simdatatoolstripAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(0, 40);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(556, 433);
			this.listBox1.TabIndex = 0;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.simdatatoolstripAdd,
									this.simdatatoolstripEdit});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(556, 24);
			this.menuStrip1.TabIndex = 2;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// simdatatoolstripEdit
			// 
			this.simdatatoolstripEdit.Name = "simdatatoolstripEdit";
			this.simdatatoolstripEdit.Size = new System.Drawing.Size(98, 20);
			this.simdatatoolstripEdit.Text = "Edit simulation";
			// 
			// simdatabtnCANCEL
			// 
			this.simdatabtnCANCEL.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.simdatabtnCANCEL.Enabled = false;
			this.simdatabtnCANCEL.Location = new System.Drawing.Point(296, 477);
			this.simdatabtnCANCEL.Name = "simdatabtnCANCEL";
			this.simdatabtnCANCEL.Size = new System.Drawing.Size(81, 39);
			this.simdatabtnCANCEL.TabIndex = 4;
			this.simdatabtnCANCEL.Text = "Cancel";
			this.simdatabtnCANCEL.UseVisualStyleBackColor = true;
			this.simdatabtnCANCEL.Click += new System.EventHandler(this.btnCANCEL_Click);
			// 
			// simdatabtnSAVE
			// 
			this.simdatabtnSAVE.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.simdatabtnSAVE.Location = new System.Drawing.Point(179, 477);
			this.simdatabtnSAVE.Name = "simdatabtnSAVE";
			this.simdatabtnSAVE.Size = new System.Drawing.Size(81, 39);
			this.simdatabtnSAVE.TabIndex = 6;
			this.simdatabtnSAVE.Text = "Save";
			this.simdatabtnSAVE.UseVisualStyleBackColor = true;
			this.simdatabtnSAVE.Click += new System.EventHandler(this.btnSAVE_Click);
			// 
			// simdatatoolstripAdd
			// 
			this.simdatatoolstripAdd.Name = "simdatatoolstripAdd";
			this.simdatatoolstripAdd.Size = new System.Drawing.Size(100, 20);
			this.simdatatoolstripAdd.Text = "Add simulation";
			this.simdatatoolstripAdd.Click += new System.EventHandler(this.addSim_Click);
			// 
			// SimFileFormData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(556, 518);
			this.Controls.Add(this.simdatabtnSAVE);
			this.Controls.Add(this.simdatabtnCANCEL);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(283, 260);
			this.Name = "SimFileFormData";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SimFileFormData";
			this.Load += new System.EventHandler(this.SimFileFormData_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		private void AddComponentsToLanguageManager(){
			Languages.AddComponent(this);
			Languages.AddComponent(simdatatoolstripAdd);
			Languages.AddComponent(simdatatoolstripEdit);
			Languages.AddComponent(simdatabtnCANCEL);
			Languages.AddComponent(simdatabtnSAVE);
			// Called after every control is registered, so all of them are registered when it
			// runs.
			Languages.ApplyLng();
		}
		
		private void displayData()
		{
			int i = 0;
			List<string> stringList;
			int counter, languageOffset;//when language change it display accordingly
			StringReader str;
			StringReader sr;
			StringReader sr2;
			string temp;
			ToolStripMenuItem tempMenuItem;
			string tempString;
			int stringListVariableEnd;
			string _language = null;
			
			stringList = null;
			sr2 = null;
			temp = null;
			sr = null;
			tempString = null;
			str = null;
			tempMenuItem = null;
			
			try
			{
				listBox1.Items.Clear();
				
				_filesWhoDontExist = null;
				
           		//Loop for displaying the initial data from the simulation
           		i    = 0;
           		// Only whole simulations are listed: with 12 entries, 12/5 = 2, so the loop stops
           		// at i = 10 and the last two entries are not shown.
           		stringListVariableEnd = simDataTempList.Count/5;
           		languageOffset = 0;
           		
				// Labels are stored English at 0-4 and French at 5-9; languageOffset picks the
				// block, so in French stringList[2 + 5] labels initialization lines.
				_language = Languages.getInitLng();
				stringList = new List<string>();
				//English :
				stringList.Insert(0 ,   "Simulation : ");
				stringList.Insert(1 ,   "\tModel : ");
				stringList.Insert(2 ,   "\tInitialization file");
				stringList.Insert(3 ,   "\tIntervention file");
				stringList.Insert(4 ,   "\tOutput file");
				//French :
				stringList.Insert(0 + 5, "Simulation : ");
				stringList.Insert(1 + 5, "\tModèle : ");
				stringList.Insert(2 + 5, "\tFichier d'initialisation");
				stringList.Insert(3 + 5, "\tFichier d'Intervention");
				stringList.Insert(4 + 5, "\tExtrant");
				
				if (_language == "Français") { languageOffset = 5;}
				
           		while (i < stringListVariableEnd * 5  &&  stringListVariableEnd > 0)
            	{
	           		listBox1.Items.Add(stringList[languageOffset] + simDataTempList[i]);          
	                i=i+1;
	              	listBox1.Items.Add(stringList[languageOffset+1] + simDataTempList[i]); 
					// Paths are resolved against the selected directory. Any that doesn't exist is
					// appended to _filesWhoDontExist, which blocks Save.
					string modelPath = Path.Combine(_SelectedDirectory, simDataTempList[i]);
	                if (!File.Exists(modelPath)){_filesWhoDontExist = _filesWhoDontExist + simDataTempList[i] + "\n";}
	
	             	i=i+1;
	              	sr = new StringReader(simDataTempList[i]);
	              	counter = 1;
	             	
	              	//Display the different Initialization file
			        while(sr.Peek() != -1)
			        {
			           	temp=sr.ReadLine();
			           	// Blank lines are skipped before counter is raised, so initialization
			           	// numbering stays contiguous.
			           	if (string.IsNullOrWhiteSpace(temp)) continue;
			           	listBox1.Items.Add(stringList[2 + languageOffset] + counter.ToString() + " : " + temp);
				        string tempPath = Path.Combine(_SelectedDirectory, temp);
						if (!File.Exists(tempPath)){_filesWhoDontExist = _filesWhoDontExist + temp + "\n";}
			         			           
			           counter++;
			        }
			        sr.Close();
	
			        //Display the differents interventions files
			        i=i+1;
			        sr2 = new StringReader(simDataTempList[i]);
			        counter = 1;
			        
			        while(sr2.Peek() != -1)
			        {
			           	temp=sr2.ReadLine();
			           	// Same handling as the initialization files: blank lines skipped, the rest
			           	// numbered and checked on disk.
			           	if (string.IsNullOrWhiteSpace(temp)) continue;
			           	listBox1.Items.Add(stringList[3 + languageOffset] + counter.ToString() + " : " + temp);
						string tempPath = Path.Combine(_SelectedDirectory, temp);
						if (!File.Exists(tempPath)){_filesWhoDontExist = _filesWhoDontExist + temp + "\n";}

				        counter++;
			        }
			        sr2.Close();
	
			        //Display the differents ouput files
			       	i=i+1;
			        str = new StringReader(simDataTempList[i]);
			        counter = 1;
			        
			        // Output names are only listed; unlike the model, initialization and
			        // intervention entries, they are not checked on disk.
			        while (str.Peek() != -1)
			        {
			           	tempString = str.ReadLine();
			           	if (!string.IsNullOrWhiteSpace(tempString))
			           	{
			            	listBox1.Items.Add(stringList[4 + languageOffset] + counter.ToString() + " : " + tempString);
			           	}
	           			
				        counter++;
			        }
			        // An empty row separates one simulation from the next.
			        listBox1.Items.Add("");
			        str.Close();
			        i=i+1;
           		}
           		
			}
            catch (Exception e)
            {
				// A failure stops the listing part way, but the Edit menu below is still rebuilt.
				System.Diagnostics.Debug.WriteLine(e.Message);
               	System.Windows.Forms.MessageBox.Show(e.Message);
            }
			
			
			
			try
			{
				// adding the list of sim to the edit Dropdownmenu
				// every fifth should be added
				i=0;
				// Steps by five over the whole list, so item texts are the entries at 0, 5, 10 and
				// a menu position matches the simulation's order, which editSim_Click relies on.
				stringListVariableEnd = simDataTempList.Count;
				simdatatoolstripEdit.DropDownItems.Clear();
				while (i < stringListVariableEnd)
				{
					// adding item (the name of the simulation)
					tempMenuItem =new ToolStripMenuItem();
					tempMenuItem.Text = simDataTempList[i];
					// adding OnClick method
					tempMenuItem.Click += (this.editSim_Click);
					// adding to the toostrip menu (shoudn't have limits)
					simdatatoolstripEdit.DropDownItems.Add(tempMenuItem);
					
					i = i+5; // 5 Lines By Simulation
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
              	System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		private void update_proFile(string projectPath)
		{
			StreamWriter sw = null;
			int i;
			
			StringReader initFilesReader;
			StringReader outputsReader = null, interFilesReader = null;
			String outputFile, interFile ;
			string initFile = null;
			interFile=null;
			outputFile=null;
			
			try
			{
				// Overwrites any existing file, since append is false; the using block closes it
				// even when the exception is rethrown.
				using (sw = new StreamWriter(projectPath + ".pro", false))
				{
					
					// The index advances inside the body, five steps per simulation; a count that
					// isn't a multiple of five throws on indexing, and the exception is rethrown.
					for (i = 0; i<simDataTempList.Count;)
					{
						
						sw.WriteLine("#####Simulation#####");
						
						// Name and model path are written as single lines; the three multi-line
						// entries follow with empty lines dropped and marker lines between them.
						sw.WriteLine(simDataTempList[i]);
						i++;
						sw.WriteLine(simDataTempList[i]);
						i++;
						initFilesReader = new StringReader(simDataTempList[i]);
						while (initFilesReader.Peek() != -1)
						{
							initFile = initFilesReader.ReadLine();
							if (string.IsNullOrEmpty(initFile)){continue;}
			                sw.WriteLine(initFile);
						}
						sw.WriteLine("#######Inter########");
						i++;
						interFilesReader = new StringReader(simDataTempList[i]);
						while (interFilesReader.Peek() != -1)
						{
							interFile = interFilesReader.ReadLine();
							if (string.IsNullOrEmpty(interFile)){continue;}
			                sw.WriteLine(interFile);
						}

						sw.WriteLine("#######OutPut#######");

						i++;
						outputsReader = new StringReader(simDataTempList[i]);
						while (outputsReader.Peek() != -1)
						{
							outputFile = outputsReader.ReadLine();
							if (string.IsNullOrEmpty(outputFile)){continue;}
			                sw.WriteLine(outputFile);
						}
						i++;
					}
					// Writes Comments at the end of the project 
					// adding more than one comment only if there is already comment
					if (_commentsListList.Count >0)  sw.WriteLine("######Comments######");
					foreach (List<Comment> CommentList in _commentsListList) {
						sw.WriteLine("#####Simulation#####");
						foreach (Comment _comment in CommentList) {
							sw.WriteLine(_comment.Component_Text);
							sw.WriteLine(_comment.Text);
						}
					}
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.Message);
				// The caller shows the message and keeps the dialog and its revert point.
				throw;
			}
		}
		
		private void editSimulation(string simulationToEdit, int pos)
		{
			SimFileForm _tempSimForm;
			StringReader interFilesReader, outputsReader;
			StringReader initFilesReader = null;
			string outputs, interFiles ;
			string initFiles =null;
			interFiles=null;
			interFilesReader=null;
			outputs=null;
			_tempSimForm = null;
			
			try
			{
				// pos arrives 1-based from editSim_Click and becomes the offset of the name entry.
				// For example, pos 2 gives 5, so the model is read at 6, initialization files at
				// 7, interventions at 8 and outputs at 9.
				pos = (pos-1) * 5;

				//Loading InitFile
				initFilesReader = new StringReader(simDataTempList[pos+2]);
				while (initFilesReader.Peek() != -1)
				{
					// Initialization and intervention lines are cut to bare file names, each
					// ending in CRLF; starting from null, += begins with an empty string.
					initFiles += Path.GetFileName(initFilesReader.ReadLine()) + "\r\n";
				}
				
				
				//Loading InterFile
				interFilesReader = new StringReader(simDataTempList[pos+3]);
				while (interFilesReader.Peek() != -1)
				{
					interFiles += Path.GetFileName(interFilesReader.ReadLine()) + "\r\n";
				}

				//Loading Output 
				outputsReader = new StringReader(simDataTempList[pos+4]);
            	
	            while (outputsReader.Peek() != -1)
            	{
            		// Output lines are passed on unchanged, unlike the two lists above.
            		outputs  = outputs +    outputsReader.ReadLine() + "\r\n";
        		}
	            
           		// Simulation Form.cs
				_tempSimForm                          =    new SimFileForm();
				_tempSimForm.SelectedDirectory        = SelectedDirectory;
				_tempSimForm.SelectedSimName          = simulationToEdit;
				_tempSimForm.SelectedPathModel        = simDataTempList[pos+1];
	            _tempSimForm.SelectedFilePathInitFile = initFiles;
	            _tempSimForm.SelectedInterFile        = interFiles;
	            _tempSimForm.SelectedOutputRenamed    = outputs;
	            // The same list object is handed to the editor, not a copy.
	            _tempSimForm.listTempFromForm         = simDataTempList;
	            _tempSimForm.updateFormSelected();
	            _tempSimForm.AllCommentsToDisplay = _commentsListList;
	            // Converts back to a zero-based simulation index: 5/5 = 1.
	            _tempSimForm.Simulation_Pos = pos/5;
	            _tempSimForm.ShowDialog();
	            
	            //Wrong Name Don't Update
	            while (_tempSimForm.WrongName){
	            			_tempSimForm.SetWrongNameMessage();
	            			_tempSimForm.ShowDialog();
	            }
	            
	            // Cancel is enabled only when the editor reports an update.
	            if (!_tempSimForm.HasBeenUpdated){ return;}
	            simdatabtnCANCEL.Enabled = true;
			}
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.Message);
              	System.Windows.Forms.MessageBox.Show(e.Message);
			}

			
		}
		
		void editSim_Click(object sender, EventArgs e)
		{
			int i;
			ToolStripItem tempToolStripItem = null;
			// Every dropdown item shares this handler, so the clicked one is found through its
			// Pressed state.
			reservoir=simdatatoolstripEdit.DropDownItems;
			i = reservoir.Count;
			// Going Backwards to loop throught the dropdown item when the searched tem is found
			while (i != 0)
			{
				// i counts down from Count to 1, so the index passed on is 1-based, as
				// editSimulation expects; the scan continues past a match.
				tempToolStripItem = reservoir[i-1];
				if (tempToolStripItem.Pressed)
				{
					_simulationSelected=(tempToolStripItem.Text);
					editSimulation(_simulationSelected, i);
				}
				i--;
			}
			// Rebuilt after the edit so labels, menu and the missing-file list reflect the working
			// list.
			displayData();
			
		}
		
		void SimFileFormData_Load(object sender, EventArgs e)
		{
			int totalOfSimulation ;
			var _language = Languages.getInitLng();
			
			List<Comment> _commentsPerSimulation = null;
			// Nothing has changed when the dialog opens, so there is nothing to cancel yet.
			simdatabtnCANCEL.Enabled = false;
			
			// The title is set only for these two languages; any other keeps the designer text.
			if (_language == "English"){
			this.Text = "Project : " + _SelectedProjName;}
			if (_language == "Français"){
			this.Text = "Projet : " + _SelectedProjName;}
			
			// setting up the different comments per simulation
			// make it so it doesn't erase previous comments when we add another simulation.
			if (_commentsListList.Count == 0)
			{
				// Creates one empty comment list per whole simulation, so 15 entries give 3 lists.
				// This is skipped when lists were already supplied, so existing comments survive.
				totalOfSimulation = simDataTempList.Count / 5;
				while (totalOfSimulation-->0 )
				{
					_commentsPerSimulation = new List<Comment>();
					_commentsListList.Add(_commentsPerSimulation);
				}
			}
			displayData();
		}
		
		void addSim_Click(object sender, EventArgs e)
		{
			SimFileForm _simFileForm = null;
			try
			{
				_simFileForm = new SimFileForm();
				_simFileForm.AllCommentsToDisplay = _commentsListList;
				_simFileForm.SelectedDirectory    = SelectedDirectory;
				// listTempFromData returns the working list itself, so the dialog receives the
				// same object.
				_simFileForm.listTempFromForm     = listTempFromData;
	            _simFileForm.ShowDialog();
	            
				while (_simFileForm.WrongName){
	            			_simFileForm.SetWrongNameMessage();
	            			_simFileForm.ShowDialog();
	            }
				
	            // Cancel is enabled only when the dialog reports an add that has both a directory
	            // and an initialization file path.
	            if (_simFileForm.ADD == true && 
	                _simFileForm.DirectoryHasPath == true && 
	                _simFileForm.InitFileHasFilePath == true)
	            {simdatabtnCANCEL.Enabled = true;}
	            
	            // Unless the dialog was cancelled, the working list is replaced by the dialog's
	            // list. The snapshot is left as it was, so Cancel can still undo the add.
	            if (!_simFileForm.CANCEL){simDataTempList      = _simFileForm.listTempFromForm;}
	            displayData();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
              	System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		
		void btnSAVE_Click(object sender, EventArgs e)
		{
			try
			{
				// The missing-file list comes from the latest displayData run; while any file is
				// listed, nothing is written and the dialog stays open.
				if (_filesWhoDontExist != null){ System.Windows.Forms.MessageBox.Show("Oops these files no longer appear to exist in the workspace :\n\n" + _filesWhoDontExist);}
				else{
					// Saves the modification to the project file.
					update_proFile(Path.Combine(_SelectedDirectory, _SelectedProjName));
					//after save it's keep current
					simDataOriginalList.Clear();
					// Reached only after the write succeeded; if update_proFile throws, the catch
					// below shows the message and both snapshots keep their previous state.
					foreach (String tempUPFile in simDataTempList){simDataOriginalList.Add(tempUPFile);}
					// Assigning the list to itself rebuilds the comment snapshot from the current
					// comments.
					CommentsListListData = _commentsListList;
					Close();
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
              	System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		
		void btnCANCEL_Click(object sender, EventArgs e)
		{
			List<Comment> _comments = null;
			
			// Cleared and refilled in place rather than replaced, so any other holder of this list
			// object also sees the restored contents.
			simDataTempList.Clear();
			foreach (String tempFile in simDataOriginalList){simDataTempList.Add(tempFile);}
			
			_commentsListList.Clear();
			// The inner comment lists are copied from the snapshot, so further edits after a cancel
			// leave the snapshot alone.
			foreach (List<Comment> CommentList in _commentsOriginalListList) {
				_comments = new List<Comment>(CommentList);
				_commentsListList.Add(_comments);
			}
			displayData();
			// After restoring, the state matches the snapshot, so there is nothing left to cancel.
			simdatabtnCANCEL.Enabled = false;
		}
	
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes the base disposal run even if disposing the components
                // throws.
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
	

		private Button simdatabtnSAVE;
		private Button simdatabtnCANCEL;
	}
}

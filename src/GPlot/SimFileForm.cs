/*
 * Collects the settings of one simulation (name, model, initialization, intervention and output
 * files) and either appends them to, overwrites them in, or removes them from a shared flat list,
 * five strings per simulation, together with a parallel list of comment lists. The caller hands in
 * the list and comment lists through listTempFromForm and AllCommentsToDisplay, sets
 * Simulation_Pos and calls updateFormSelected to edit an existing record, shows the form, then
 * reads the ADD, CANCEL, HasBeenUpdated and WrongName flags after it closes. Each action button
 * validates the text boxes with simDataError and simNameError first and closes the form when done.
 * The Comments button turns each non-blank line of each field into a Comment, opens a CommentsForm
 * on them, and keeps only those that get text.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


#endregion

namespace GPlot
{
    public partial class SimFileForm : Form
    {
        #region local lists

        /// <summary>
        /// Flat store of simulations: record n takes indexes 5n to 5n+4, in the order name, model,
        /// initialization files, intervention files, output files.
        /// </summary>
        private List<string> simDataTempList = new List<string>();
        private List<string> outPutTempList = new List<string>();

        /// <summary>
        /// Comments of the simulation being edited; filled from _allCommentListList on load and
        /// replaced after the comments dialog closes.
        /// </summary>
        private List<Comment> _commentLocalList = new List<Comment>();
        /// <summary>
        /// One Comment per line of every field, rebuilt each time the Comments button is used and
        /// handed to CommentsForm.
        /// </summary>
        private List<Comment> _componentLocalList = new List<Comment>();

        #endregion

        #region Fields

        /// <summary>
        /// One comment list per simulation, at the same index as the record in simDataTempList; add
        /// and delete keep the two in step.
        /// </summary>
        private List<List<Comment>> _allCommentListList = new List<List<Comment>>();
        /// <summary>
        /// Index of the record being edited; -1 means a new simulation, so Load skips copying
        /// comments.
        /// </summary>
        private int _simulationPos = -1;

        #region label screen

        private string _SelectedProjName;
        private string _SelectedSimName;
        private string _SelectedPathModel;
        private string _SelectedFilePathInitFile;
        private string _SelectedInterFile;
        private string _SelectedOutputsRenamed;
        private string _SelectedDirectory;
        private string _NewSelectedFilePathInitFile;
        private string _NewSelectedDirectory;
        private string _NewModelName;

        #endregion

        #region buttons screen

        private Button simfileBtnAdd;
        private Button simfileBtnCancel;
        private TextBox textBox2;
        private Label simfileInitlbl;
        private Button simfileBtnSelectInputInitFile;
        private TextBox textBox3;
        private Label simfileModelDirlbl;
        private Button simfileBtnSelectInputModel;
        private Button simfileBtnUpdate;

        #endregion

        #region class

        /// <summary>
        /// Its Text is set to the project name on load and it is closed once a simulation is added.
        /// </summary>
        private SimFileFormData SimData = new SimFileFormData();

        #endregion

        #region metaflag

        private bool addFlag;
        private bool cancelFlag;
        private bool doneFlag;
        private bool updateFlag;
        private bool wrongNameFlag;
        private bool updateFormSelectedFlag;
        private Label simfileFolderlbl;
        private Label simfileOutPutlbl;
        private Label label3;
        private Button simfileBtnDelete;
        private TextBox textBox5;
        private Label simfileThinlbl;
        private Button simfileBtnSelectInputThinFile;
        private Label simfileSimNamelbl;
        private TextBox textBox1;
        private Button simfileBtnComments;
        private TextBox textBox4;

        #endregion

        private Container components;

        #endregion

        public SimFileForm()
        {
            // Must come before AddComponentsToLanguageManager because the controls it registers
            // are created here.
            InitializeComponent();
            AddComponentsToLanguageManager();
        }

        #region method

        /// <summary>
        /// method that update the add button to an update button 
        /// </summary>
        public void updateFormSelected()
        {
            // Switches the form to edit mode: Update and Delete appear, Add is hidden. The flag
            // also lets the Comments button write back into the existing comment slot.
            simfileBtnUpdate.Enabled = true;
            simfileBtnUpdate.Visible = true;
            simfileBtnDelete.Enabled = true;
            simfileBtnDelete.Visible = true;
            simfileBtnAdd.Enabled = false;
            simfileBtnAdd.Visible = false;
            updateFormSelectedFlag = true;
        }

        /// <summary>
        /// set the message in the case the name already exits
        /// </summary>
        public void SetWrongNameMessage()
        {
            // Clears the flag that simNameError set, then shows the message in the chosen language
            // in the red label3.
            wrongNameFlag = false;
            if (Languages.getInitLng() == "Français")
            {
                label3.Text = "Oops ce nom existe déjà, veuillez en sélectionner un différent";
            }
            else
            {
                label3.Text = "Oops that name already exists, please select a different";
            }
        }

        #endregion

        #region properties

        // Return state of HasBeenUpdated flag.
        public Boolean HasBeenUpdated
        {
            // Becomes true after an update or a delete changed simDataTempList.
            get { return updateFlag; }
        }

        // Return state ADD flag.
        public Boolean ADD
        {
            // Becomes true only when addSimulation appended a record; Cancel sets it back to
            // false.
            get { return addFlag; }
        }

        // Return state of CANCEL flag.
        public Boolean CANCEL
        {
            get { return cancelFlag; }
        }

        // Return state of DONE flag.
        public Boolean DONE
        {
            get { return doneFlag; }
        }

        // Return state of wrongName flag.
        public Boolean WrongName
        {
            // True after simNameError found the name typed in textBox1 already in the list and the
            // record was not saved.
            get { return wrongNameFlag; }
        }

        /// <summary>
        /// Set the position within the file, _simulationPos (position in the file .PRO)
        /// </summary>
        public int Simulation_Pos
        {
            // Must be set before the form loads, as SimFileForm_Load reads it to pick which
            // comment list to copy.
            set { _simulationPos = value; }
        }

        /// <summary>
        /// Check if the form contains a name for _SelectedSimName
        /// </summary>
        public bool SimulHasName
        {
            // Reads the stored name, not textBox1, so it reflects what was last assigned or added.
            get { return !string.IsNullOrEmpty(_SelectedSimName); }
        }

        /// <summary>
        /// check if the box labeled 'File path (.ini) : ' is empty or not
        /// </summary>
        public bool InitFileHasFilePath
        {
            // Blank lines count as content here, while simDataError passes anything non-empty;
            // addSimulation later drops whitespace-only lines.
            get { return !string.IsNullOrEmpty(textBox2.Text); }
        }

        /// <summary>
        /// check if the box labels 'Model ( .exe ) : ' is empty of not
        /// </summary>
        public bool DirectoryHasPath
        {
            get { return !string.IsNullOrEmpty(textBox3.Text); }
        }

        /// <summary>
        /// Get or set _AllCommentsToDisplay (List&lt;List&lt;Comment&gt;&gt;
        /// </summary>
        public List<List<Comment>> AllCommentsToDisplay
        {
            // The caller passes in its list; changes made here affect that same list object.
            get { return _allCommentListList; }
            set { _allCommentListList = value; }
        }

        /// <summary>
        /// get all the info given in this UC into List&lt;string&gt; simDataTempList 
        /// </summary>
        public List<string> listTempFromForm {get { return simDataTempList; }
            set { simDataTempList = value; }}

        //// getter/setter

        /// <summary>
        /// return the string _SelectedPathModel
        /// </summary>
        /// <value>Set _SelectedPathModel with the value and set the text of textBox3</value>
        public string SelectedPathModel
        {
            get { return _SelectedPathModel; }
            set
            {
                // Keeps the full model path; the model dialog later overwrites textBox3 with the
                // file name only.
                _SelectedPathModel = value;
                textBox3.Text = value;
            }
        }

        /// <summary>
        /// return the path of the intialization file of the programm
        /// ( text box  _filePathInitFile )
        /// </summary>
        /// <value>Set _SelectedFilePathInitFile with the value and set the TextBox text </value>
        public string SelectedFilePathInitFile
        {
            // Also used as the default file name in both the initialization and the model file
            // dialogs.
            get { return _SelectedFilePathInitFile; }
            set
            {
                _SelectedFilePathInitFile = value;
                textBox2.Text = value;
            }
        }

        public string ModelName
        {
            // Set by the model dialog to the chosen file name with a leading backslash, e.g.
            // "\model.exe".
            get { return _NewModelName; }
            set { _NewModelName = value; }
        }

        /// <summary>
        /// get the name of the project selected in GUIMainForm.cs
        /// </summary>
        /// <value> set the text label to this value </value>
        public string SelectedProjName
        {
            get { return _SelectedProjName; }
            set
            {
                // The project name also becomes the window title, and on load it is copied to
                // SimData.Text.
                _SelectedProjName = value;
                Text = value;
            }
        }

        ///<summary>
        /// get the name of the simulation;
        ///</summary>
        ///<value>set the text in _SelectedSimName</value> 
        public string SelectedSimName
        {
            get { return _SelectedSimName; }
            set
            {
                // Holds the original name; btnUpdate_Click compares textBox1 against it so a
                // record may keep its own name.
                _SelectedSimName = value;
                textBox1.Text = value;
            }
        }

        /// <summary>
        /// get the path of the current directory
        /// </summary>
        /// <value>set _SelectedDirectory </value>
        public string SelectedDirectory
        {
            get { return _SelectedDirectory; }
            set
            {
                // The value is appended to whatever simfileFolderlbl already shows, after its
                // "Project folder : " prefix. The file dialogs also compare chosen folders against
                // this value.
                _SelectedDirectory = value;
                simfileFolderlbl.Text += value;
            }
        }

        /// <summary>
        /// get the path of the intervention file;
        /// </summary>
        /// <value>set the text of _SelectedInterFile and _textBox5.Text</value> 
        public string SelectedInterFile
        {
            get { return _SelectedInterFile; }
            set
            {
                _SelectedInterFile = value;
                textBox5.Text = value;
            }
        }

        /// <summary>
        /// get the name that will be used for the Output_Simulation file; its extension must be .csv or .txt
        /// </summary>
        /// <value>set the text of textBox4</value> 
        public string SelectedOutputRenamed
        {
            // Only the field and textBox4 are set here; no extension check is made in this class.
            get { return _SelectedOutputsRenamed; }
            set
            {
                _SelectedOutputsRenamed = value;
                textBox4.Text = value;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class then
            // disposes the form and its controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region inicialization components

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            simfileBtnAdd = new Button();
            simfileBtnCancel = new Button();
            textBox2 = new TextBox();
            simfileInitlbl = new Label();
            simfileBtnSelectInputInitFile = new Button();
            textBox3 = new TextBox();
            simfileModelDirlbl = new Label();
            simfileBtnSelectInputModel = new Button();
            simfileBtnUpdate = new Button();
            simfileFolderlbl = new Label();
            simfileOutPutlbl = new Label();
            textBox4 = new TextBox();
            label3 = new Label();
            simfileBtnDelete = new Button();
            textBox5 = new TextBox();
            simfileThinlbl = new Label();
            simfileBtnSelectInputThinFile = new Button();
            simfileSimNamelbl = new Label();
            textBox1 = new TextBox();
            simfileBtnComments = new Button();
            SuspendLayout();
            // 
            // simfileBtnAdd
            // 
            simfileBtnAdd.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            simfileBtnAdd.Location = new Point(15, 412);
            simfileBtnAdd.Name = "simfileBtnAdd";
            simfileBtnAdd.Size = new Size(87, 23);
            simfileBtnAdd.TabIndex = 6;
            simfileBtnAdd.Text = "Add simulation";
            simfileBtnAdd.UseVisualStyleBackColor = true;
            simfileBtnAdd.Click += btnAdd_Click;
            // 
            // simfileBtnCancel
            // 
            simfileBtnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            simfileBtnCancel.DialogResult = DialogResult.Cancel;
            simfileBtnCancel.Location = new Point(343, 412);
            simfileBtnCancel.Name = "simfileBtnCancel";
            simfileBtnCancel.Size = new Size(87, 23);
            simfileBtnCancel.TabIndex = 13;
            simfileBtnCancel.Text = "Cancel";
            simfileBtnCancel.UseVisualStyleBackColor = true;
            simfileBtnCancel.Click += btnCancel_Click;
            // 
            // textBox2
            // 
            textBox2.BackColor = SystemColors.Window;
            textBox2.Location = new Point(15, 173);
            textBox2.Multiline = true;
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(322, 60);
            textBox2.TabIndex = 3;
            // 
            // simfileInitlbl
            // 
            simfileInitlbl.AutoSize = true;
            simfileInitlbl.Location = new Point(12, 157);
            simfileInitlbl.Name = "simfileInitlbl";
            simfileInitlbl.Size = new Size(144, 13);
            simfileInitlbl.TabIndex = 10;
            simfileInitlbl.Text = "Initialization file ( .csv or .txt ):";
            // 
            // simfileBtnSelectInputInitFile
            // 
            simfileBtnSelectInputInitFile.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            simfileBtnSelectInputInitFile.Location = new Point(355, 191);
            simfileBtnSelectInputInitFile.Name = "simfileBtnSelectInputInitFile";
            simfileBtnSelectInputInitFile.Size = new Size(75, 23);
            simfileBtnSelectInputInitFile.TabIndex = 9;
            simfileBtnSelectInputInitFile.Text = "Select...";
            simfileBtnSelectInputInitFile.UseVisualStyleBackColor = true;
            simfileBtnSelectInputInitFile.Click += btnSelectInputInitFile_Click;
            // 
            // textBox3
            // 
            textBox3.BackColor = SystemColors.Window;
            textBox3.Location = new Point(15, 123);
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(322, 20);
            textBox3.TabIndex = 2;
            // 
            // simfileModelDirlbl
            // 
            simfileModelDirlbl.AutoSize = true;
            simfileModelDirlbl.Location = new Point(12, 107);
            simfileModelDirlbl.Name = "simfileModelDirlbl";
            simfileModelDirlbl.Size = new Size(77, 13);
            simfileModelDirlbl.TabIndex = 13;
            simfileModelDirlbl.Text = "Model ( .exe ) :";
            // 
            // simfileBtnSelectInputModel
            // 
            simfileBtnSelectInputModel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            simfileBtnSelectInputModel.Location = new Point(355, 120);
            simfileBtnSelectInputModel.Name = "simfileBtnSelectInputModel";
            simfileBtnSelectInputModel.Size = new Size(75, 23);
            simfileBtnSelectInputModel.TabIndex = 8;
            simfileBtnSelectInputModel.Text = "Select...";
            simfileBtnSelectInputModel.UseVisualStyleBackColor = true;
            simfileBtnSelectInputModel.Click += btnSelectModelDirectory_Click;
            // 
            // simfileBtnUpdate
            // 
            simfileBtnUpdate.Enabled = false;
            simfileBtnUpdate.Location = new Point(179, 412);
            simfileBtnUpdate.Name = "simfileBtnUpdate";
            simfileBtnUpdate.Size = new Size(87, 23);
            simfileBtnUpdate.TabIndex = 7;
            simfileBtnUpdate.Text = "Update";
            simfileBtnUpdate.UseVisualStyleBackColor = true;
            simfileBtnUpdate.Visible = false;
            simfileBtnUpdate.Click += btnUpdate_Click;
            // 
            // simfileFolderlbl
            // 
            simfileFolderlbl.AutoSize = true;
            simfileFolderlbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                0);
            simfileFolderlbl.ForeColor = SystemColors.ControlText;
            simfileFolderlbl.Location = new Point(12, 9);
            simfileFolderlbl.Name = "simfileFolderlbl";
            simfileFolderlbl.Size = new Size(78, 13);
            simfileFolderlbl.TabIndex = 22;
            simfileFolderlbl.Text = "Project folder : ";
            // 
            // simfileOutPutlbl
            // 
            simfileOutPutlbl.AutoSize = true;
            simfileOutPutlbl.Location = new Point(12, 314);
            simfileOutPutlbl.Name = "simfileOutPutlbl";
            simfileOutPutlbl.Size = new Size(66, 13);
            simfileOutPutlbl.TabIndex = 24;
            simfileOutPutlbl.Text = "Output file(s)";
            // 
            // textBox4
            // 
            textBox4.Location = new Point(15, 330);
            textBox4.Multiline = true;
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(210, 74);
            textBox4.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = Color.Red;
            label3.Location = new Point(12, 33);
            label3.Name = "label3";
            label3.Size = new Size(0, 13);
            label3.TabIndex = 26;
            // 
            // simfileBtnDelete
            // 
            simfileBtnDelete.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            simfileBtnDelete.Enabled = false;
            simfileBtnDelete.ForeColor = Color.Red;
            simfileBtnDelete.Location = new Point(343, 352);
            simfileBtnDelete.Name = "simfileBtnDelete";
            simfileBtnDelete.Size = new Size(87, 35);
            simfileBtnDelete.TabIndex = 12;
            simfileBtnDelete.Text = "Delete";
            simfileBtnDelete.UseVisualStyleBackColor = true;
            simfileBtnDelete.Visible = false;
            simfileBtnDelete.Click += btnDelete_Click;
            // 
            // textBox5
            // 
            textBox5.Location = new Point(15, 261);
            textBox5.Multiline = true;
            textBox5.Name = "textBox5";
            textBox5.Size = new Size(322, 40);
            textBox5.TabIndex = 4;
            // 
            // simfileThinlbl
            // 
            simfileThinlbl.AutoSize = true;
            simfileThinlbl.Location = new Point(12, 245);
            simfileThinlbl.Name = "simfileThinlbl";
            simfileThinlbl.Size = new Size(90, 13);
            simfileThinlbl.TabIndex = 29;
            simfileThinlbl.Text = "Intervention file(s)";
            // 
            // simfileBtnSelectInputThinFile
            // 
            simfileBtnSelectInputThinFile.Location = new Point(355, 268);
            simfileBtnSelectInputThinFile.Name = "simfileBtnSelectInputThinFile";
            simfileBtnSelectInputThinFile.Size = new Size(75, 23);
            simfileBtnSelectInputThinFile.TabIndex = 10;
            simfileBtnSelectInputThinFile.Text = "Select...";
            simfileBtnSelectInputThinFile.UseVisualStyleBackColor = true;
            simfileBtnSelectInputThinFile.Click += btnSelectInputInterFile_Click;
            // 
            // simfileSimNamelbl
            // 
            simfileSimNamelbl.AutoSize = true;
            simfileSimNamelbl.ForeColor = SystemColors.ControlText;
            simfileSimNamelbl.Location = new Point(12, 56);
            simfileSimNamelbl.Name = "simfileSimNamelbl";
            simfileSimNamelbl.Size = new Size(120, 13);
            simfileSimNamelbl.TabIndex = 15;
            simfileSimNamelbl.Text = "Name of the simulation :";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(15, 72);
            textBox1.MinimumSize = new Size(322, 20);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(322, 20);
            textBox1.TabIndex = 1;
            // 
            // simfileBtnComments
            // 
            simfileBtnComments.Location = new Point(343, 314);
            simfileBtnComments.Name = "simfileBtnComments";
            simfileBtnComments.Size = new Size(87, 23);
            simfileBtnComments.TabIndex = 11;
            simfileBtnComments.Text = "Comments";
            simfileBtnComments.UseVisualStyleBackColor = true;
            simfileBtnComments.Click += simfileBtnComments_Click;
            // 
            // SimFileForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(442, 447);
            Controls.Add(simfileBtnComments);
            Controls.Add(simfileBtnSelectInputThinFile);
            Controls.Add(simfileThinlbl);
            Controls.Add(textBox5);
            Controls.Add(simfileBtnDelete);
            Controls.Add(label3);
            Controls.Add(textBox4);
            Controls.Add(simfileOutPutlbl);
            Controls.Add(simfileFolderlbl);
            Controls.Add(simfileBtnUpdate);

            Controls.Add(textBox1);
            Controls.Add(simfileSimNamelbl);
            Controls.Add(textBox3);
            Controls.Add(simfileModelDirlbl);
            Controls.Add(simfileBtnSelectInputModel);
            Controls.Add(textBox2);
            Controls.Add(simfileInitlbl);
            Controls.Add(simfileBtnSelectInputInitFile);
            Controls.Add(simfileBtnCancel);
            Controls.Add(simfileBtnAdd);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "SimFileForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SimFileForm";
            Load += SimFileForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Ajout des composantes a la classe utilisée par _languageManager
        /// </summary>
        private void AddComponentsToLanguageManager()
        {
            //add the component in LanguageManager
            Languages.AddComponent(this);
            // Each control is handed to Languages so its text can be switched; ApplyLng runs after
            // all controls are added.
            Languages.AddComponent(simfileBtnComments);
            Languages.AddComponent(simfileFolderlbl);
            Languages.AddComponent(simfileSimNamelbl);
            Languages.AddComponent(simfileModelDirlbl);
            Languages.AddComponent(simfileInitlbl);
            Languages.AddComponent(simfileThinlbl);
            Languages.AddComponent(simfileOutPutlbl);
            Languages.AddComponent(simfileBtnSelectInputModel);
            Languages.AddComponent(simfileBtnSelectInputInitFile);
            Languages.AddComponent(simfileBtnSelectInputThinFile);
            Languages.AddComponent(simfileBtnAdd);
            Languages.AddComponent(simfileBtnCancel);
            Languages.AddComponent(simfileBtnDelete);
            Languages.AddComponent(simfileBtnUpdate);

            //set the text considering the language choosen
            Languages.ApplyLng();
        }

        #endregion

        #endregion

        #region my method

        /// <summary>
        /// method called in button delete, it will remove the simulation in the List&lt;string&gt;
        /// </summary>
        private void deleteSimSelected()
        {
            // Any out-of-range index, for example _simulationPos still -1, is caught and shown in
            // a message box instead of crashing the form.
            try
            {
                // Each simulation is stored as five consecutive entries (name, model,
                // initialization files, intervention files, output files), so removing at the same
                // index five times deletes one whole record. The comment list is removed at
                // _simulationPos so both lists stay aligned.
                var indexPos = _simulationPos * 5;
                // Example: _simulationPos 2 gives indexPos 10; each RemoveAt(10) shifts the later
                // items down, so five calls remove indexes 10 to 14.
                simDataTempList.RemoveAt(indexPos);
                simDataTempList.RemoveAt(indexPos);
                simDataTempList.RemoveAt(indexPos);
                simDataTempList.RemoveAt(indexPos);
                simDataTempList.RemoveAt(indexPos);
                // Removing the comment list at the same position keeps index n in both lists
                // pointing to the same simulation.
                _allCommentListList.RemoveAt(_simulationPos);
                updateFlag = true;
            }
            catch (Exception e1)
            {
                Debug.WriteLine(e1.Message);
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// method called in button update, it will update the simulation in the List&lt;string&gt;
        /// </summary>
        private void updateLocalData()
        {
            // Rebuilds the five strings of the current record from the text boxes and writes them
            // into the slots at _simulationPos, leaving the rest of the list alone.
            StringReader initFileReader = null;
            StringReader thinFileReader = null;
            string modelDirectory = null;
            string initFilePath = null, initFilePathLine = null;
            string thinFilePath = null, thinFilereaderLine = null;
            StringReader outputReader = null;
            string outputPlace = null, outputPlaceLine = null;
            wrongNameFlag = false;
            try
            {
                modelDirectory = textBox3.Text;
                // Each multiline box is cut into lines, whitespace-only lines are dropped and the
                // rest are joined with "\n". Example: "a.txt\r\n\r\nb.txt\r\n" becomes
                // "a.txt\nb.txt\n".
                using (initFileReader = new StringReader(textBox2.Text))
                {
                    while (initFileReader.Peek() != -1) // peek () = responsable de vérifier la prochaine ligne
                    {
                        // Peek()= if there is nothing to read, then peek reads nothing ( cf. doc )
                        initFilePathLine = initFileReader.ReadLine(); // recup du parametre de la ligne actuel ( string )
                        if (!string.IsNullOrWhiteSpace(initFilePathLine))
                        {
                            // initFilePath starts as null, so if textBox2 holds only blank lines
                            // the stored value is null rather than "".
                            initFilePath = initFilePath + initFilePathLine + "\n";
                        }
                    }

                    using (thinFileReader = new StringReader(textBox5.Text))
                    {
                        // Intervention and output strings start empty, so an empty box stores "".
                        thinFilePath = "";
                        while (thinFileReader.Peek() != -1) // peek () = responsable de vérifier la prochaine ligne
                        {
                            // Peek()= if there is nothing to read, then peek reads nothing ( cf. doc )

                            thinFilereaderLine = thinFileReader.ReadLine();
                            if (!string.IsNullOrWhiteSpace(thinFilereaderLine))
                            {
                                thinFilePath = thinFilePath + thinFilereaderLine + "\n";
                            }
                        }

                        using (outputReader = new StringReader(textBox4.Text))
                        {
                            outputPlace = "";
                            while (outputReader.Peek() != -1) // peek () = responsable de vérifier la prochaine ligne
                            {
                                // Peek()= if there is nothing to read, then peek read nothing ( cf. doc )

                                outputPlaceLine = outputReader.ReadLine();
                                if (!string.IsNullOrWhiteSpace(outputPlaceLine))
                                {
                                    outputPlace = outputPlace + outputPlaceLine + "\n";
                                }
                            }
                            // The record is the one at _simulationPos. The five slots are
                            // overwritten in the same order that addSimulation appends them.
                            int tempPos = _simulationPos * 5;
                            // Example: _simulationPos 1 writes indexes 5 to 9. The name is taken
                            // from textBox1 as typed, without trimming.
                            simDataTempList[tempPos] = textBox1.Text;
                            simDataTempList[tempPos + 1] = modelDirectory;
                            simDataTempList[tempPos + 2] = initFilePath;
                            simDataTempList[tempPos + 3] = thinFilePath;
                            simDataTempList[tempPos + 4] = outputPlace;
                            updateFlag = true;
                        }
                    }
                }
            }
            catch (Exception es)
            {
                // A bad position or an empty list ends here; updateFlag then stays as it was.
                Debug.WriteLine(es.Message);
                MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// check if a name is already existing
        /// cf. GboutFormMainMethod.cs
        /// </summary>
        /// <returns> true/false</returns>
        private bool simNameError()
        {
            try
            {
                // Steps five at a time so only name slots (0, 5, 10, ...) are compared with
                // textBox1. The comparison is exact and case-sensitive.
                for (var pos = 0; pos < simDataTempList.Count; pos = pos + 5)
                {
                    if (simDataTempList[pos] == textBox1.Text)
                    {
                        // The flag stays set until SetWrongNameMessage or a later update clears
                        // it, so a caller can read WrongName after the form closes.
                        wrongNameFlag = true; //cf. gbout form
                        return true;
                    }
                }
                // An empty list returns false, so the first simulation can always be added.
                return false;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
                // A failure is treated as "no duplicate", which lets the save continue.
                return false;
            }
        }

        /// <summary>
        /// check that the simulation has a name, a model and an initialization file; otherwise say which one is missing
        /// </summary>
        /// <returns> true when the data cannot be used</returns>
        private bool simDataError()
        {
            string english = null;
            string french = null;
            // Checks run in order name, model, initialization file; only the first missing one is
            // reported.
            if (string.IsNullOrWhiteSpace(textBox1.Text))
            {
                english = "Please give the simulation a name";
                french = "Veuillez donner un nom à la simulation";
            }
            else if (!DirectoryHasPath)
            {
                english = "Please select a model";
                french = "Veuillez sélectionner un modèle";
            }
            else if (!InitFileHasFilePath)
            {
                english = "Please select at least one initialization file";
                french = "Veuillez sélectionner au moins un fichier d'initialisation";
            }
            // No missing field means the data can be used and label3 is left as it is.
            if (english == null)
            {
                return false;
            }
            // Any language other than "Français" gets the English text.
            if (Languages.getInitLng() == "Français")
            {
                label3.Text = french;
            }
            else
            {
                label3.Text = english;
            }
            return true;
        }

        /// <summary>
        ///  method that add a new simulation ( will enter the data in the panel 'Simulations' used later for the file .pro)
        /// </summary>
        private void addSimulation()
        {
            // Same line cleanup as updateLocalData, but the five strings are appended as a new
            // record at the end of the list.
            using (var initFileReader = new StringReader(textBox2.Text))
            {
                string initFileLine; // to got the value of the line
                string initFilePath = null; //who will content the entire path
                while (initFileReader.Peek() != -1) // peek () gives -1 if never reach
                {
                    initFileLine = initFileReader.ReadLine();
                    if (!string.IsNullOrWhiteSpace(initFileLine))
                    {
                        // initFilePath collects the initialization file lines from
                        // textBox2. It stays null when that box has no non-blank lines.
                        initFilePath = initFilePath + initFileLine + "\n";
                    }
                }

                using (var thinFileReader = new StringReader(textBox5.Text))
                {
                    string thinFileLine; // to got the value of the line
                    string thinFilePath = "";
                    while (thinFileReader.Peek() != -1) // peek () gives -1 if never reach
                    {
                        thinFileLine = thinFileReader.ReadLine();
                        if (!string.IsNullOrWhiteSpace(thinFileLine))
                        {
                            thinFilePath = thinFilePath + thinFileLine + "\n";
                        }
                    }

                    using (var outputReader = new StringReader(textBox4.Text))
                    {
                        string outputLine; // to got the value of the line
                        string outputPath = "";
                        while (outputReader.Peek() != -1) // peek () gives -1 if never reach
                        {
                            outputLine = outputReader.ReadLine();
                            if (!string.IsNullOrWhiteSpace(outputLine))
                            {
                                outputPath = outputPath + outputLine + "\n";
                            }
                        }
                        // These five Add calls must keep this order because updateLocalData,
                        // deleteSimSelected and simNameError use offsets 0 to 4.
                        simDataTempList.Add(textBox1.Text);
                        simDataTempList.Add(textBox3.Text);
                        simDataTempList.Add(initFilePath);
                        simDataTempList.Add(thinFilePath);
                        simDataTempList.Add(outputPath);
                        // Makes SimulHasName true and lets the caller read back the name that was
                        // added.
                        SelectedSimName = textBox1.Text;

                        // Adds the current comments as the new record's entry, keeping the comment
                        // list the same length as the record count. The same list object is
                        // stored, not a copy.
                        _allCommentListList.Add(_commentLocalList);

                        addFlag = true; //cf. gbout form, no need to be used to much
                        // Closes the helper form as well; btnAdd_Click closes this form again
                        // afterwards.
                        SimData.Close();
                        Close();
                    }
                }
            }
        }

        #endregion

        #region action on buttons

        /// <summary>
        /// To prepare before that the window appear
        /// </summary>
        private void SimFileForm_Load(object sender, EventArgs e)
        {
            // The helper form takes the project name set through SelectedProjName.
            SimData.Text = _SelectedProjName;

            // test to send Comments from GboutFormSim to SimFileForm if simulation already exist
            if (_simulationPos != -1)
            {
                // When editing, the existing comments are copied into the local list so the
                // Comments dialog can show them. This needs _allCommentListList to have an entry
                // at _simulationPos.
                _commentLocalList.Clear();
                foreach (var cTmp in _allCommentListList[_simulationPos])
                {
                    _commentLocalList.Add(cTmp);
                }
            }
        }

        #region po

        /// <summary>
        /// Button ADD -> use that btnAdd_click from GBoutSimForm
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Missing fields keep the form open, with the reason shown in label3.
            if (simDataError())
            {
                return;
            }
            //check validity of the name of the simulation
            if (!simNameError())
            {
                // A duplicate name skips the add but still closes the form with wrongNameFlag set,
                // so the caller can tell what happened.
                addSimulation();
            }
            Close();
        }

        /// <summary>
        /// Cancel Button the same as reset
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // addFlag is cleared so a caller reading ADD after Cancel sees false.
            addFlag = false;
            cancelFlag = true;
            Close();
        }

        #endregion

        #region file/directory

        /// <summary>
        /// Select the initialization directory ( initialization file ( .ini ) )
        /// </summary>
        private void btnSelectInputInitFile_Click(object sender, EventArgs e)
        {
            // Lets the user pick one .txt or .csv file from the project folder and adds its file
            // name as a new line in textBox2.
            OpenFileDialog dlgOpenFile = null;
            dlgOpenFile = new OpenFileDialog();
            dlgOpenFile.CheckFileExists = true;
            dlgOpenFile.CheckPathExists = true;
            dlgOpenFile.DefaultExt = ".txt";
            dlgOpenFile.FileName = SelectedFilePathInitFile;
            dlgOpenFile.Filter = "Text input files (*.txt)|*.txt|" + "CSV input files (*.csv)|*.csv";
            dlgOpenFile.FilterIndex = 0;
            dlgOpenFile.Multiselect = false;
            dlgOpenFile.RestoreDirectory = true;
            dlgOpenFile.Title = "Select an initialization file";
            // Without a project folder the dialog opens at its default location.
            if (SelectedDirectory != null)
            {
                dlgOpenFile.InitialDirectory = SelectedDirectory;
            }
            // Cleared before the dialog so a cancelled dialog leaves no path from an earlier pick.
            _NewSelectedFilePathInitFile = string.Empty;
            if (dlgOpenFile.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen file's folder must match SelectedDirectory exactly as a string. If
                // SelectedDirectory is null, every choice fails this test.
                if (Path.GetDirectoryName(dlgOpenFile.FileName) != SelectedDirectory)
                {
                    // For a language that is neither "Français" nor "English" the file is rejected
                    // with no message.
                    if (Languages.getInitLng() == "Français")
                    {
                        MessageBox.Show("Veillez demeurer dans le dossier précédemment sélectionné");
                    }
                    else if (Languages.getInitLng() == "English")
                    {
                        MessageBox.Show("You need to stay in the current directory");
                    }
                }
                else
                {
                    _NewSelectedFilePathInitFile = dlgOpenFile.FileName;
                    if (_NewSelectedFilePathInitFile != null)
                    {
                        // Only the file name is kept and "\r\n" is added, so repeated picks build
                        // a list with one file per line.
                        textBox2.Text = textBox2.Text + Path.GetFileName(_NewSelectedFilePathInitFile) + "\r\n";
                    }
                }
            }
        }

        /// <summary>
        /// Select the model directory ( .EXE ) ( model )
        /// </summary>
        private void btnSelectModelDirectory_Click(object sender, EventArgs e)
        {
            // Unlike the other dialogs this one has no folder check: any .exe or .bat can be
            // chosen.
            OpenFileDialog dlgOpenFile;
            dlgOpenFile = new OpenFileDialog();
            _NewSelectedDirectory = string.Empty;
            dlgOpenFile.CheckFileExists = true;
            dlgOpenFile.CheckPathExists = true;
            dlgOpenFile.DefaultExt = ".exe";
            dlgOpenFile.FileName = SelectedFilePathInitFile;
            dlgOpenFile.Filter = "Model (*.exe)|*.exe|" + "bat files (*.bat)|*.bat";
            dlgOpenFile.FilterIndex = 0;
            dlgOpenFile.Multiselect = false;
            dlgOpenFile.RestoreDirectory = true;
            dlgOpenFile.Title = "Select the model";
            if (SelectedDirectory != null)
            {
                dlgOpenFile.InitialDirectory = SelectedDirectory;
            }
            if (dlgOpenFile.ShowDialog(this) == DialogResult.OK)
            {
                // Example: picking C:\p\model.exe sets _NewSelectedDirectory to C:\p and
                // _NewModelName to "\model.exe".
                _NewSelectedDirectory = Path.GetDirectoryName(dlgOpenFile.FileName);
                _NewModelName = "\\" + Path.GetFileName(dlgOpenFile.FileName);
                // The setter stores the full path and writes it into textBox3; the next line
                // replaces the box text with the file name alone.
                SelectedPathModel = dlgOpenFile.FileName;
                textBox3.Text = Path.GetFileName(dlgOpenFile.FileName);
            }
        }

        /// <summary>
        /// Select the intervention file
        /// </summary>
        private void btnSelectInputInterFile_Click(object sender, EventArgs e)
        {
            // Works like the initialization file dialog but fills textBox5, and it does not use
            // the current box text as a default file name.
            OpenFileDialog dlgOpenFile = null;
            dlgOpenFile = new OpenFileDialog();
            dlgOpenFile.CheckFileExists = true;
            dlgOpenFile.CheckPathExists = true;
            dlgOpenFile.DefaultExt = ".txt";
            dlgOpenFile.Filter = "Text input files (*.txt)|*.txt|" + "CSV input files (*.csv)|*.csv";
            dlgOpenFile.FilterIndex = 0;
            dlgOpenFile.Multiselect = false;
            dlgOpenFile.RestoreDirectory = true;
            dlgOpenFile.Title = "Select an intervention file";
            if (SelectedDirectory != null)
            {
                dlgOpenFile.InitialDirectory = SelectedDirectory;
            }
            if (dlgOpenFile.ShowDialog(this) == DialogResult.OK)
            {
                // Same rule as for initialization files: the file must come from the project
                // folder.
                if (Path.GetDirectoryName(dlgOpenFile.FileName) != SelectedDirectory)
                {
                    if (Languages.getInitLng() == "Français")
                    {
                        MessageBox.Show("Veillez demeurer dans le dossier précédemment sélectionné");
                    }
                    else if (Languages.getInitLng() == "English")
                    {
                        MessageBox.Show("You need to stay in the current directory");
                    }
                }
                else
                {
                    string interFilePath = dlgOpenFile.FileName;
                    if (interFilePath != null)
                    {
                        // Appended as a new line so several intervention files can be listed.
                        textBox5.Text = textBox5.Text + Path.GetFileName(interFilePath) + "\r\n";
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Update button, function used to update the simulation
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The update follows the same checks as an add, but a clash with its own name is
            // allowed.
            if (simDataError())
            {
                return;
            }
            // A name found in the list blocks the update unless it is the name this record was
            // opened with.
            if (simNameError())
            {
                if (textBox1.Text == _SelectedSimName)
                {
                    // The match was this record's own name, so the duplicate flag set by
                    // simNameError is cleared before saving.
                    wrongNameFlag = false;
                    updateLocalData();
                    Close();
                }
                else
                {
                    // The new name belongs to another simulation: the form closes without saving
                    // and wrongNameFlag stays true.
                    Close();
                }
            }
            else
            {
                updateLocalData();
                Close();
            }
        }

        /// <summary>
        /// btn delete_click
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The record at _simulationPos and its comment list are removed, then the form closes.
            deleteSimSelected();
            Close();
        }

        #endregion

        #region Component form locals

        private void simfileBtnComments_Click(object sender, EventArgs e)
        {
            try
            {
                // Comments can only be edited once the name, model and initialization file are
                // filled in.
                if (!simDataError())
                {
                    /**
                     * reuse of btnDoneClick from btnDone_Click in GBoutSimForm.cs but without all the processing of data
                     */
                    Comment componentTmp;
                    List<string> listTempLocal;
                    // Rebuilt from scratch each time so lines removed from the boxes no longer get
                    // comments.
                    _componentLocalList.Clear();

                    var simulationName = textBox1.Text;

                    listTempLocal = new List<string>();

                    // The five fields are cleaned the same way addSimulation does, so comment
                    // positions match the lines that get saved.
                    using (var initFileReader = new StringReader(textBox2.Text))
                    {
                        string initFileLine;
                        var initFile = "";
                        while (initFileReader.Peek() != -1)
                        {
                            initFileLine = initFileReader.ReadLine();
                            if (!string.IsNullOrWhiteSpace(initFileLine))
                            {
                                initFile = initFile + initFileLine + "\n";
                            }
                        }

                        using (var thinFileReader = new StringReader(textBox5.Text))
                        {
                            string thinFileLine;
                            var thinFile = "";
                            while (thinFileReader.Peek() != -1)
                            {
                                thinFileLine = thinFileReader.ReadLine();
                                if (!string.IsNullOrWhiteSpace(thinFileLine))
                                {
                                    thinFile = thinFile + thinFileLine + "\n";
                                }
                            }

                            using (var outputReader = new StringReader(textBox4.Text))
                            {
                                string outputLine;
                                var outputFile = "";
                                while (outputReader.Peek() != -1)
                                {
                                    outputLine = outputReader.ReadLine();
                                    if (!string.IsNullOrWhiteSpace(outputLine))
                                    {
                                        outputFile = outputFile + outputLine + "\n";
                                    }
                                }

                                listTempLocal.Add(textBox1.Text);
                                listTempLocal.Add(textBox3.Text);
                                listTempLocal.Add(initFile);
                                listTempLocal.Add(thinFile);
                                listTempLocal.Add(outputFile);

                                // componentType counts the five fields: 0 name, 1 model, 2
                                // initialization, 3 intervention, 4 output.
                                var componentType = 0;

                                foreach (var line in listTempLocal)
                                {
                                    // componentPos is the line number within one field and starts
                                    // at 0 for each field.
                                    var componentPos = 0;

                                    using (var lineReader = new StringReader(line))
                                    {
                                        while (lineReader.Peek() != -1)
                                        {
                                            componentTmp = new Comment();

                                            // A stored comment is carried over when its field type
                                            // and line position match. Example: a note on the
                                            // second initialization file (type 2, pos 1) stays on
                                            // whatever file is now on that line.
                                            foreach (var commentTmp in _commentLocalList)
                                            {
                                                if (commentTmp.ComponentPos == componentPos &&
                                                    commentTmp.ComponentType == componentType)
                                                {
                                                    componentTmp.Text = commentTmp.Text;
                                                }
                                            }
                                            componentTmp.ComponentType = componentType;
                                            // ReadLine drops the "\n" added during cleanup, so
                                            // each Comment holds one bare line.
                                            componentTmp.Component_Text = lineReader.ReadLine();
                                            componentTmp.SimulationName = simulationName;
                                            componentTmp.ComponentPos = componentPos;
                                            _componentLocalList.Add(componentTmp);
                                            componentPos = componentPos + 1;
                                        }
                                        // Increments once per field, even for an empty field, so
                                        // type numbers stay fixed at 0 to 4.
                                        componentType = componentType + 1;
                                    }
                                }

                                var dialog = new CommentsForm();
                                dialog.CommentsToDisplay = _componentLocalList;
                                dialog.Editable = true;
                                // The dialog is modal; edits made in it to the Comment objects are
                                // read back right after it closes.
                                dialog.ShowDialog();
                                _commentLocalList.Clear();

                                foreach (var commentTmp in _componentLocalList)
                                {
                                    // Only comments that got non-blank text are kept, so lines
                                    // without notes are not stored.
                                    if (!string.IsNullOrWhiteSpace(commentTmp.Text))
                                    {
                                        _commentLocalList.Add(commentTmp);
                                    }
                                }

                                // Writes back only in edit mode and when a slot exists at
                                // _simulationPos. A new simulation keeps its comments in
                                // _commentLocalList until addSimulation stores them.
                                if (_allCommentListList.Count > _simulationPos)
                                {
                                    if (updateFormSelectedFlag)
                                    {
                                        _allCommentListList[_simulationPos] = _commentLocalList;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                // The method name is put in front of the message so the box shows where the
                // failure happened.
                MessageBox.Show("simfileBtnComments_Click()\n" + ex.Message);
            }
        }

        #endregion
    }
}

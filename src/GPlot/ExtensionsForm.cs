/*
 * Lets the user edit a list of executable file names through a working copy. The ExtensionsList
 * setter fills both the committed list and the working list. The Add and Delete menu entries
 * change only the working list. OK copies the working list back into the committed list and
 * closes, while Cancel closes without copying. After each change, displayData rebuilds both the
 * list box and the Delete submenu from the working list. What the form shows on load is whatever
 * ExtensionsList was last set to, or nothing if it was never set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using System.Collections.Generic;

namespace GPlot
{
        public class ExtensionsForm : System.Windows.Forms.Form
	{
                #region " Variables "
                /// <summary>
                /// Committed list. The getter hands out this same object, and its contents change
                /// only in the ExtensionsList setter and on OK.
                /// </summary>
                private List<string> extensions_List;
                /// <summary>
                /// Working copy edited by Add and Delete. It is what displayData shows and what OK
                /// commits.
                /// </summary>
                private List<string> extensionsTEMP_List;
                /// <summary>
                /// Used only as the Add dialog's starting folder.
                /// </summary>
                private string _workplacePath;
                private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.MenuStrip menuStrip1;
                private System.Windows.Forms.ToolStripMenuItem extensionstoolstripDelete;
                private System.Windows.Forms.ToolStripItemCollection reservoir;
                private System.Windows.Forms.ToolStripMenuItem extensionstoolstripAdd;
                private System.Windows.Forms.Button extensionsbtnCANCEL;
                private System.Windows.Forms.Button extensionsbtnOK;
                #endregion

                #region " Constructor "
                public ExtensionsForm()
                {
                    extensions_List = new List<string>();
                    extensionsTEMP_List = new List<string>();

                    //
                    // Required for Windows Form Designer support
                    //
                    InitializeComponent();
                    // Runs after InitializeComponent because it passes controls that method
                    // creates.
                    AddComponentsToLanguageManager();
                }
#endregion

                #region "Properties"
                public List<string> ExtensionsList
                {
                    get { return extensions_List; }
                    // Copies each entry into both lists, so later changes to the caller's list do
                    // not reach the form. Both lists are cleared before value is read, so a null
                    // value throws and leaves both lists empty.
                    set 
                    {
                        
                        extensionsTEMP_List.Clear();
                        extensions_List.Clear();

                        foreach (string ext in value )
                        {
                            extensionsTEMP_List.Add(ext);
                            extensions_List.Add(ext);
                        }
                    
                    }
                
                }

                public string WorkplacePath
                {
                    get { return _workplacePath; }
                    set { _workplacePath = value; }
                }
#endregion
                #region "Events"
                /// <summary>
                /// Adds only the chosen file's name, not its folder: a file picked at
                /// tools\plot.exe adds "plot.exe". No duplicate check is made, so the same name can
                /// appear twice. When the dialog is cancelled, the list is unchanged but
                /// displayData still runs.
                /// </summary>
                private void addExtension_Click(object sender, System.EventArgs e)
                {
                    OpenFileDialog _openFileDialog;

                    _openFileDialog = new OpenFileDialog();

                    _openFileDialog.InitialDirectory = WorkplacePath;
                    _openFileDialog.CheckFileExists = true;
                    _openFileDialog.CheckPathExists = true;
                    _openFileDialog.DefaultExt = ".exe";
                    _openFileDialog.Filter = "Application type (*.exe)|*.exe";
                    _openFileDialog.FilterIndex = 0;
                    _openFileDialog.Multiselect = false;
                    _openFileDialog.RestoreDirectory = true;
                    _openFileDialog.Title = "Select the extension to add (.exe)";

                    if (_openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {

                        extensionsTEMP_List.Add(System.IO.Path.GetFileName(_openFileDialog.FileName)); 
                    }
                    _openFileDialog.Dispose();

                    displayData();

                }

                /// <summary>
                /// Each Delete submenu item carries its entry as Name, so the clicked item's Name
                /// tells which entry to remove. List.Remove drops only the first equal entry. With
                /// a duplicate name, one copy stays, and the rebuilt submenu still shows it.
                /// </summary>
                private void deleteExtensions_Click(object sender, System.EventArgs e)
                {
                    ToolStripItem ExtToDelete;

                    ExtToDelete = (ToolStripItem)sender;
                    extensionsTEMP_List.Remove(ExtToDelete.Name);
                    
                    displayData();
                
                
                }

                /// <summary>
                /// Refills the existing committed list object entry by entry instead of replacing
                /// it, so a reference a caller took from the getter sees the new contents.
                /// </summary>
                private void btnOK_Click(object sender, System.EventArgs e)
                {
                    extensions_List.Clear();
                    foreach (string ext in extensionsTEMP_List)
                    {
                        extensions_List.Add(ext);
                    }

                    Close();

                }
                /// <summary>
                /// Leaves the committed list untouched, so edits made to the working list are not
                /// visible through ExtensionsList.
                /// </summary>
                private void btnCANCEL_Click(object sender, System.EventArgs e)
                {
                    Close();
                }

                private void ExtensionsForm_Load(object sender, System.EventArgs e)
                {
                    displayData();
                }
#endregion

                #region "gestion des extensions"
                /// <summary>
                /// Rebuilds both views from the working list. A header line is added only when
                /// Languages.getInitLng() returns "English" or "Français"; for any other value the
                /// list box has no header. Entries are listed newest first: a working list [a, b,
                /// c] shows "-c", "-b", "-a". The Delete submenu keeps list order a, b, c.
                /// </summary>
                public void displayData()
                {
                    try
                    {
                        listBox1.Items.Clear();

                        if (Languages.getInitLng() == "English")
                        {
                            listBox1.Items.Add("Available extension(s) : ");

                        }
                        else if (Languages.getInitLng() == "Français")
                        {
                            listBox1.Items.Add("Extension(s) disponible(s): ");

                        }

                        for (int i = extensionsTEMP_List.Count; i > 0; i--)
                        {
                            listBox1.Items.Add("\t-" + extensionsTEMP_List[i - 1]);
                        }
                    }catch(Exception e)
                    {
                        Debug.WriteLine(e.Message);
                        MessageBox.Show(e.Message);
                    }

                    // This second try is separate from the first, so a failure while filling the
                    // list box still lets the Delete submenu be rebuilt. Each failure gets its own
                    // message box.
                    try
                    {
                        int cpt = 0;
             
                        int count;

                        ToolStripMenuItem _toolStripMenuItem;

                        count = extensionsTEMP_List.Count;
                        // Old items are cleared first, so each rebuild leaves exactly one submenu
                        // item per working-list entry.
                        extensionstoolstripDelete.DropDownItems.Clear();
                     

                        while (cpt < count)
                        {
                          
                            _toolStripMenuItem = new ToolStripMenuItem();

                            _toolStripMenuItem.Name = extensionsTEMP_List[cpt];
                            _toolStripMenuItem.Text = extensionsTEMP_List[cpt];

                            _toolStripMenuItem.Click += new System.EventHandler(this.deleteExtensions_Click);

                            extensionstoolstripDelete.DropDownItems.Add(_toolStripMenuItem);
                            cpt += 1;
                        }
                  

               }catch(Exception e)
                    {
                        Debug.WriteLine(e.Message);
                        MessageBox.Show(e.Message);
                    }
                }
                #endregion

                #region "Component designer generated code"
                /// <summary>
                /// Only ever assigned null in this class, so the disposing branch below does
                /// nothing beyond the null check.
                /// </summary>
                private System.ComponentModel.Container components = null;
              
            
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
                protected override void Dispose(bool disposing)
                {
                    // The finally block makes base.Dispose run even if disposing components
                    // throws.
                    try
                    {

                        if (disposing)
                        {
                            if ((components != null))
                            {
                                components.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        base.Dispose(disposing);
                    }
                }
                /// <summary>
                ///  initialize all form objects
                /// </summary>
                private void InitializeComponent()
                {
                    this.listBox1 = new System.Windows.Forms.ListBox();
                    this.menuStrip1 = new System.Windows.Forms.MenuStrip();
                    this.extensionstoolstripAdd = new System.Windows.Forms.ToolStripMenuItem();
                    this.extensionstoolstripDelete = new System.Windows.Forms.ToolStripMenuItem();
                    this.extensionsbtnCANCEL = new System.Windows.Forms.Button();
                    this.extensionsbtnOK = new System.Windows.Forms.Button();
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
                    this.listBox1.Size = new System.Drawing.Size(441, 121);
                    this.listBox1.TabIndex = 0;
                    // 
                    // menuStrip1
                    // 
                    this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extensionstoolstripAdd,
            this.extensionstoolstripDelete});
                    this.menuStrip1.Location = new System.Drawing.Point(0, 0);
                    this.menuStrip1.Name = "menuStrip1";
                    this.menuStrip1.Size = new System.Drawing.Size(441, 24);
                    this.menuStrip1.TabIndex = 2;
                    this.menuStrip1.Text = "menuStrip1";
                    // 
                    // extensionstoolstripAdd
                    // 
                    this.extensionstoolstripAdd.Name = "extensionstoolstripAdd";
                    this.extensionstoolstripAdd.Size = new System.Drawing.Size(94, 20);
                    this.extensionstoolstripAdd.Text = "Add extension";
                    this.extensionstoolstripAdd.Click += new System.EventHandler(this.addExtension_Click);
                    // 
                    // extensionstoolstripDelete
                    // 
                    this.extensionstoolstripDelete.Name = "extensionstoolstripDelete";
                    this.extensionstoolstripDelete.Size = new System.Drawing.Size(105, 20);
                    this.extensionstoolstripDelete.Text = "Delete extension";
                    // 
                    // extensionsbtnCANCEL
                    // 
                    this.extensionsbtnCANCEL.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
                    this.extensionsbtnCANCEL.Location = new System.Drawing.Point(230, 181);
                    this.extensionsbtnCANCEL.Name = "extensionsbtnCANCEL";
                    this.extensionsbtnCANCEL.Size = new System.Drawing.Size(81, 29);
                    this.extensionsbtnCANCEL.TabIndex = 4;
                    this.extensionsbtnCANCEL.Text = "Cancel";
                    this.extensionsbtnCANCEL.UseVisualStyleBackColor = true;
                    this.extensionsbtnCANCEL.Click += new System.EventHandler(this.btnCANCEL_Click);
                    // 
                    // extensionsbtnOK
                    // 
                    this.extensionsbtnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
                    this.extensionsbtnOK.Location = new System.Drawing.Point(130, 181);
                    this.extensionsbtnOK.Name = "extensionsbtnOK";
                    this.extensionsbtnOK.Size = new System.Drawing.Size(81, 29);
                    this.extensionsbtnOK.TabIndex = 6;
                    this.extensionsbtnOK.Text = "OK";
                    this.extensionsbtnOK.UseVisualStyleBackColor = true;
                    this.extensionsbtnOK.Click += new System.EventHandler(this.btnOK_Click);
                    // 
                    // ExtensionsForm
                    // 
                    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.ClientSize = new System.Drawing.Size(441, 222);
                    this.Controls.Add(this.extensionsbtnOK);
                    this.Controls.Add(this.extensionsbtnCANCEL);
                    this.Controls.Add(this.listBox1);
                    this.Controls.Add(this.menuStrip1);
                    this.MainMenuStrip = this.menuStrip1;
                    this.MinimumSize = new System.Drawing.Size(283, 260);
                    this.Name = "ExtensionsForm";
                    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    this.Text = "Extension manager";
                    this.Load += new System.EventHandler(this.ExtensionsForm_Load);
                    this.menuStrip1.ResumeLayout(false);
                    this.menuStrip1.PerformLayout();
                    this.ResumeLayout(false);
                    this.PerformLayout();

                }
#endregion

                /// <summary>
                /// The form, both menu entries and the Cancel button are passed to
                /// Languages.AddComponent before Languages.ApplyLng is called.
                /// </summary>
                private void AddComponentsToLanguageManager()
                {
                    Languages.AddComponent(this);
                    Languages.AddComponent(this.extensionstoolstripAdd);
                    Languages.AddComponent(this.extensionstoolstripDelete);
                    Languages.AddComponent(this.extensionsbtnCANCEL);
                    Languages.ApplyLng();
                }
	 }
}

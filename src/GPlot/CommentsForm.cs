using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;



namespace GPlot
{
    /// <summary>
    /// Dialog that builds one row per comment at run time inside panel1, grouped per simulation and
    /// by kind; edits are written back into the Comment objects only when Save is pressed in edit
    /// mode.
    /// </summary>
    public class CommentsForm : Form
    {

     

        private int _componentType;
        private bool _editable;
        private List<Comment> _listOFComment;
        /// <summary>
        /// Each inner list holds the comments of one simulation; its first element supplies the
        /// simulation name used for the title and for matching on save.
        /// </summary>
        private List<List<Comment>> _listlistOfComment;                              //list of the _listOfComment when comments are
                                                                                     //associated with more than one simulation
        private Panel panel1;
        private Button button1;
        private Container components;
        private Font titleFont = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        private Font kindFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));



        public CommentsForm()
        {

            _listOFComment = new List<Comment>();
            _listlistOfComment = new List<List<Comment>>();

            InitializeComponent();

        }


        /// <summary>
        /// Rebuilds the panel from the current lists; usable as an event handler so other windows
        /// can refresh this dialog.
        /// </summary>
        public void Reload(object sender, EventArgs e)
        {
            // _listOFComment is added to _listlistOfComment only once, so repeated reloads show
            // each comment once.
            CommentsForm_Load(sender, e);
        }

        #region properties


        public bool Editable
        {
            set { _editable = value; }
        }

        public List<Comment> CommentsToDisplay
        {
            set { _listOFComment = value; }
        }

        public List<List<Comment>> LocalCommentListList
        {
            set { _listlistOfComment = value; }
        }


        #endregion

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /*****************************************************************************************************/
        //FUNCTION DisplayComponents
        //function to display + Textbox (txtbox) or Label (lbl) which contain comments
        //CALLED BY COMMENTSFORM_LOAD(SENDER,E)
        private void DisplayComponents()
        {
            // Indexed by Comment.ComponentType, so a type of 0 to 4 maps to simulation, model,
            // initialization, intervention and output; a type of 5 or more throws. If the language
            // is neither English nor Français the list stays empty and the first non-title comment
            // throws.
            List<string> listOfTypeName = null;

            int tempTypeSave = 0;                //temporary value of the type of comment component
            int positionY = 0;
            int parite = 0;
            int maxLengthControl = 0;

            Label lbl = null;
            Label lblTitle = null;

            Label lbl3 = null;

            TextBox txtBox = null;

            Label lbl2 = null;

            IEnumerator componentEnumerator = null;
            Control panelComponent = null;

            string temp = null;


     
            listOfTypeName = new List<string>();
            temp = Languages.getInitLng();
            //list of comment component type name 

            if (temp == Languages.English)
            {
                listOfTypeName.Add("Simulation ");        //0
                listOfTypeName.Add("Model :");            //1
                listOfTypeName.Add("Initialization file(s) :");            //2
                listOfTypeName.Add("Intervention file(s) :");           //3
                listOfTypeName.Add("Output file(s) :");
            }
            else if (temp == Languages.Francais)
            {
                listOfTypeName.Add("Simulation ");        //0
                listOfTypeName.Add("Modèle : ");            //1
                listOfTypeName.Add("Fichier(s) d'initialisation :");            //2
                listOfTypeName.Add("Fichier(s) d'Intervention :");           //3
                listOfTypeName.Add("Extrant :");
            }

            // displaying all the comments contained in _listlistOfComment
            //_listlistOfComment is needed to display the comment linked to simulations
            //which are using the same exp and excel file
            //*****diving the gui: *****
            //********2 columns => control column + value *****


            foreach (List<Comment> list in _listlistOfComment)
            {
                // Reset per simulation so the first kind header of every simulation is always
                // drawn, even when it repeats the last kind of the previous one.
                tempTypeSave = -1;
                
                foreach (Comment comment in list)
                {
                        // Type 0 marks the simulation title row; it draws no value control.
                        if (comment.ComponentType == 0)
                    {
                        //initialise an offset to make a little skip space between each categories of comments
                        if (positionY != 0)
                        {
                            // No gap before the first title, so the panel starts at the top edge.
                            positionY += 26;
                        }
                        //"Title" label initialisation

                        lblTitle = new Label();
                        lblTitle.AutoSize = true;
                        lblTitle.Location = new Point(205, positionY);
                        // Control names are the keys used later by IndexOfKey, so they are built
                        // from the component text.
                        lblTitle.Name = "labelSimulationName" + list[0].Component_Text;
                        lblTitle.Text = list[0].SimulationName;
                        lblTitle.Anchor = AnchorStyles.Top;
                        lblTitle.Font = titleFont;

                        panel1.Controls.Add(lblTitle);
                        parite++;
                    }
                    else
                    {
                        // A kind header is drawn only when the kind changes, which assumes
                        // comments of the same kind are adjacent in the list.
                        if (comment.ComponentType != tempTypeSave)
                        {
                            //initialise an offset to make a little skip space between each categories of comments
                            positionY = positionY + 26;


                            //label2 will display the name of the new type
                            //instanciation of label 
                            lbl2 = new Label();
                            lbl2.Name = "label" + listOfTypeName[comment.ComponentType];
                            // 17 pixels high: Mono draws nothing in a label lower than a line of its text.
                            lbl2.Size = new Size(157, 17);
                            lbl2.Location = new Point(0, positionY);
                            lbl2.Text = listOfTypeName[comment.ComponentType];
                            lbl2.Font = kindFont;
                            panel1.Controls.Add(lbl2);

                            tempTypeSave = comment.ComponentType;
                        }
                        // Holds the component text, indented under the kind header.
                        lbl3 = new Label();                //class "../Windows.Forms/Label" to contain the name of the Type

                        //instanciation of label 
                        lbl3.Location = new Point(12, positionY + 15);
                        lbl3.Name = "label" + comment.Component_Text;
                        lbl3.Size = new Size(182, 17);
                        lbl3.Text = comment.Component_Text;

                        panel1.Controls.Add(lbl3);

                        //Give a name to individualise the textbox (-> and eventually to modify the contxt
                        if (_editable == true)
                        {
                            //class "Windows.Forms/Textbox" to get the comments output related with the Type_Label
                            txtBox = new TextBox();

                            txtBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                            txtBox.Location = new Point(200, positionY + 12);
                            // The text box name packs simulation name, component type and
                            // component position on three lines; btnOk_Click reads them back in
                            // that order to find the comment to update. Changing this format
                            // breaks saving.
                            temp = comment.SimulationName + "\n";
                            temp += comment.ComponentType.ToString() + "\n";
                            temp += comment.ComponentPos.ToString() + "\n";
                            txtBox.Name = temp;
                            txtBox.Text = comment.Text;

                            panel1.Controls.Add(txtBox);
                            txtBox = null;

                            // A throw-away auto-sized label with the same text, used only to
                            // measure the width the text needs; it is removed again right after.
                            lbl2 = new Label();
                            lbl2.AutoSize = true;
                            lbl2.Name = "label2" + comment.Component_Text;
                            lbl2.Text = comment.Text;
                            panel1.Controls.Add(lbl2);
                            // IndexOfKey returns the first control with that name, so two comments
                            // with the same component text are measured from the first one.
                            int index = panel1.Controls.IndexOfKey("label2"+comment.Component_Text);
                            if (panel1.Controls[index].Width > maxLengthControl)
                            {
                                maxLengthControl  = panel1.Controls[index].Width;
                            }
                            panel1.Controls.RemoveAt(index);
                            lbl2.Dispose();
                        }
                        else
                        {
                            lbl = new Label();

                            lbl.AutoSize = true;
                            lbl.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                            lbl.BackColor = SystemColors.ControlLightLight;
                            lbl.BorderStyle = BorderStyle.FixedSingle;
                            lbl.Location = new Point(200, positionY + 12);
                            lbl.Name = "label2" + comment.Component_Text;
                            lbl.Text = comment.Text;

                            panel1.Controls.Add(lbl);
                            int index = panel1.Controls.IndexOfKey("label2"+comment.Component_Text);
                            if (panel1.Controls[index].Width > maxLengthControl)
                            {
                                maxLengthControl  = panel1.Controls[index].Width;
                            }

                        }

                        //increment positrion to contain the next Type_Label and comments in the next position
                        positionY = positionY + 26;
                        parite++;
                        if (parite > 4)
                        {
                            parite = 0;
                        }
                    }
                }
            }
            // Reset here because the form keeps this minimum regardless of how wide the content
            // is.
            MinimumSize = new Size(630, 320);
            componentEnumerator = panel1.Controls.GetEnumerator();
            while (componentEnumerator.MoveNext())
            {
                panelComponent = (Control)componentEnumerator.Current;
                // Widens every value control to the widest measured text, with a floor of 360; for
                // example widths 250 and 410 give all values 410 pixels.
                if (panelComponent.Name.Contains("label2") || LANTETIX.Module1.IsTextBox(panelComponent))
                {
                    if (maxLengthControl > 360)
                    {
                        panelComponent.MinimumSize = new Size(maxLengthControl, 17);
                    }
                    else
                    {
                        panelComponent.MinimumSize = new Size(360, 17);
                    }
                }
            }
           
        }



        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.MinimumSize = new System.Drawing.Size(472, 236);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(589, 236);
            this.panel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom)));
            this.button1.Location = new System.Drawing.Point(270, 252);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // CommentsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 282);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(630, 320);
            this.Name = "CommentsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit/View comments";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.btnX_Click);
            this.Load += new System.EventHandler(this.CommentsForm_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clears the panel first so a reload does not stack new rows over old ones.
        /// </summary>
        private void CommentsForm_Load(object sender, EventArgs e)
        {
            for (int i = panel1.Controls.Count - 1; i >= 0; i--)
                panel1.Controls[i].Dispose();
            panel1.Controls.Clear();
            if (_listOFComment.Count > 0 && !_listlistOfComment.Contains(_listOFComment))
            {
                _listlistOfComment.Add(_listOFComment);
            }
            DisplayComponents();

            // Edit mode turns the Close button into Save; in an unsupported language the designer
            // texts stay in place.
            if (_editable == true)
            {
                if (Languages.getInitLng() == Languages.English)
                {
                    button1.Text = "Save";
                    Text = "Edits comments";
                }
                else if (Languages.getInitLng() == Languages.Francais)
                {
                    button1.Text = "Sauvegarder";
                    Text = "Éditer les commentaires";
                }

            }
            else
            {
                if (Languages.getInitLng() == Languages.English)
                {
                    Text = "View comments";
                }
                else if (Languages.getInitLng() == Languages.Francais)
                {
                    Text = "Commentaires enregistrés";
                }
            }
     
        }

        /*****************************************************************************************************/
     //void btnOk_click(object sender, EventArgs e* )
     //function that records contxt associated with the labels
        void btnOk_Click(object sender, EventArgs e)
        {
           
            StringReader tempNameString = null;
            Control controlUsed = null;
            string simulationName = null;
            

            if (_editable == true)
            {
                try
                {

                    //search for matching nextSimulationPos
                    for (IEnumerator componentEnumerator = panel1.Controls.GetEnumerator(); componentEnumerator.MoveNext(); )
                    {
                        controlUsed = (Control)componentEnumerator.Current;
                        // Only TextBoxes (LANTETIX.Module1.IsTextBox) are read back; others on the panel
                        // are skipped.
                        if (LANTETIX.Module1.IsTextBox(controlUsed))
                        {
                            //take the _componentType of the servor user selected form the control name
                            using (tempNameString = new StringReader(controlUsed.Name))
                            {
                                //take the simulation_Pos of the textbox
                                simulationName = tempNameString.ReadLine();
                                // The component type, from the second line of the control name.
                                _componentType = Int32.Parse(tempNameString.ReadLine());
                                int pos = Int32.Parse(tempNameString.ReadLine());

                            
                                foreach (List<Comment> list in _listlistOfComment)
                                {
                                    if (simulationName == list[0].SimulationName)
                                    {
                                        foreach (Comment comment in list)
                                        {
                                            // A comment is updated only when simulation name, type
                                            // and position all match; several matches all receive
                                            // the same text.
                                            if (comment.ComponentType == _componentType && comment.ComponentPos == pos)
                                            {
                                                comment.Text = controlUsed.Text;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The editable form is a modal dialog (one per SimFileForm Comments click):
                    // the dialog result ends it. Hiding it instead leaves its owner disabled under Mono.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // A parse or lookup failure leaves the form open; comments updated before the
                    // failure keep their new text.
                    Debug.WriteLine(ex.Message);
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                Visible = false;
            }
        }

        /*****************************************************************************************************/
        //void btnX_Click(objec sender, closeForm e)
        //event when the form is sended by X 
        //button X=> no modif

        void btnX_Click(object sender, FormClosingEventArgs e)
        {

            // Closing with X only hides the form and discards nothing in memory, but unsaved text
            // box edits are not copied into the comments; closes for other reasons such as
            // shutdown proceed normally. The modal (editable) dialog closes for real: a cancelled close
            // of a modal dialog leaves its owner disabled under Mono.
            if (e.CloseReason == CloseReason.UserClosing && !Modal)
            {
                e.Cancel = true;
                Visible = false;
            }
        }


        /*****************************************************************************************************/
        //disposing form
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    // Called in finally so the base form is disposed even if disposing the
                    // components throws.
                    base.Dispose(true);
                    titleFont.Dispose();
                    kindFont.Dispose();
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}

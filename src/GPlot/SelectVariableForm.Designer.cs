namespace GPlot
{
    partial class SelectVariableForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Combobox Var
        /// </summary>
        private System.Windows.Forms.ComboBox categVarComboBox;
        /// <summary>
        /// Combobox label
        /// </summary>
        private System.Windows.Forms.Label labelCateg;
        /// <summary>
        /// Button Ok
        /// </summary>
        private System.Windows.Forms.Button lineBtnOK;
        /// <summary>
        /// Button Back
        /// </summary>
        private System.Windows.Forms.Button lineBtnBack;
        /// <summary>
        /// Label List
        /// </summary>
        private System.Windows.Forms.Label AvailableVariable;
        /// <summary>
        /// Button For list one to list two
        /// </summary>
        private System.Windows.Forms.Button StartVarAvToSelectButton;
        /// <summary>
        /// List one
        /// </summary>
        private System.Windows.Forms.ListBox stratVarSelectListBox;
        /// <summary>
        /// Button for List two remove
        /// </summary>
        private System.Windows.Forms.Button StratVarSelectToRemoveButton;
        /// <summary>
        /// Label List
        /// </summary>
        private System.Windows.Forms.Label SelectedVariable;
        /// <summary>
        /// List two
        /// </summary>
        private System.Windows.Forms.ListBox stratVarListBox;
        /// <summary>
        /// Label title
        /// </summary>
        private System.Windows.Forms.Label variableType;
        /// <summary>
        /// textBox1 for graph Title input
        /// </summary>
        private System.Windows.Forms.TextBox graphicTitleBox;
        /// <summary>
        /// Label textbox1
        /// </summary>
        private System.Windows.Forms.Label labelGraphicTitle;
        /// <summary>
        /// Label in-form files labels
        /// </summary>
        private System.Windows.Forms.CheckedListBox outputVarCheckListBox;
        /// <summary>
        /// Label for listing the selected files in the top right of the selectvariable determinate intial position
        /// </summary>
        private System.Windows.Forms.Label lblSelectedFiles;
        ///Title label for selected files
        private System.Windows.Forms.Label lblSelectedFilesTitle;
        /// <summary>
        /// Label for outputvar
        /// </summary>
        private System.Windows.Forms.Label labelOutput;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.categVarComboBox = new System.Windows.Forms.ComboBox();
            this.labelCateg = new System.Windows.Forms.Label();
            this.lineBtnOK = new System.Windows.Forms.Button();
            this.lineBtnBack = new System.Windows.Forms.Button();
            this.AvailableVariable = new System.Windows.Forms.Label();
            this.labelOutput = new System.Windows.Forms.Label();
            this.StartVarAvToSelectButton = new System.Windows.Forms.Button();
            this.stratVarSelectListBox = new System.Windows.Forms.ListBox();
            this.StratVarSelectToRemoveButton = new System.Windows.Forms.Button();
            this.SelectedVariable = new System.Windows.Forms.Label();
            this.stratVarListBox = new System.Windows.Forms.ListBox();
            this.variableType = new System.Windows.Forms.Label();
            this.graphicTitleBox = new System.Windows.Forms.TextBox();
            this.labelGraphicTitle = new System.Windows.Forms.Label();
            this.outputVarCheckListBox = new System.Windows.Forms.CheckedListBox();
            this.lblSelectedFiles = new System.Windows.Forms.Label();
            this.lblSelectedFilesTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // categVarComboBox
            // 
            this.categVarComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categVarComboBox.FormattingEnabled = true;
            this.categVarComboBox.Location = new System.Drawing.Point(352, 45);
            this.categVarComboBox.Name = "categVarComboBox";
            this.categVarComboBox.Size = new System.Drawing.Size(115, 21);
            this.categVarComboBox.TabIndex = 7;
            // 
            // labelCateg
            // 
            this.labelCateg.AutoSize = true;
            this.labelCateg.Location = new System.Drawing.Point(363, 28);
            this.labelCateg.Name = "labelCateg";
            this.labelCateg.Size = new System.Drawing.Size(89, 13);
            this.labelCateg.TabIndex = 8;
            this.labelCateg.Text = "Category variable";
            // 
            // lineBtnOK
            // 
            this.lineBtnOK.Enabled = false;
            this.lineBtnOK.Location = new System.Drawing.Point(388, 202);
            this.lineBtnOK.Name = "lineBtnOK";
            this.lineBtnOK.Size = new System.Drawing.Size(84, 31);
            this.lineBtnOK.TabIndex = 9;
            this.lineBtnOK.Text = "Ok";
            this.lineBtnOK.UseVisualStyleBackColor = true;
            this.lineBtnOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // lineBtnBack
            // 
            this.lineBtnBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.lineBtnBack.Location = new System.Drawing.Point(293, 202);
            this.lineBtnBack.Name = "lineBtnBack";
            this.lineBtnBack.Size = new System.Drawing.Size(83, 31);
            this.lineBtnBack.TabIndex = 10;
            this.lineBtnBack.Text = "Back";
            this.lineBtnBack.UseVisualStyleBackColor = true;
            this.lineBtnBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // AvailableVariable
            // 
            this.AvailableVariable.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AvailableVariable.Location = new System.Drawing.Point(18, 25);
            this.AvailableVariable.Name = "AvailableVariable";
            this.AvailableVariable.Size = new System.Drawing.Size(120, 17);
            this.AvailableVariable.TabIndex = 11;
            this.AvailableVariable.Text = "Available";
            this.AvailableVariable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelOutput
            // 
            this.labelOutput.AutoSize = true;
            this.labelOutput.Location = new System.Drawing.Point(349, 69);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(117, 13);
            this.labelOutput.TabIndex = 14;
            this.labelOutput.Text = "Output variable (Max 5)";
            // 
            // StartVarAvToSelectButton
            // 
            this.StartVarAvToSelectButton.Location = new System.Drawing.Point(143, 84);
            this.StartVarAvToSelectButton.Name = "StartVarAvToSelectButton";
            this.StartVarAvToSelectButton.Size = new System.Drawing.Size(68, 26);
            this.StartVarAvToSelectButton.TabIndex = 15;
            this.StartVarAvToSelectButton.Text = ">";
            this.StartVarAvToSelectButton.UseVisualStyleBackColor = true;
            this.StartVarAvToSelectButton.Click += new System.EventHandler(this.StartVarAvToSelectButton_Click);
            // 
            // stratVarSelectListBox
            // 
            this.stratVarSelectListBox.FormattingEnabled = true;
            this.stratVarSelectListBox.Location = new System.Drawing.Point(214, 45);
            this.stratVarSelectListBox.Name = "stratVarSelectListBox";
            this.stratVarSelectListBox.Size = new System.Drawing.Size(120, 134);
            this.stratVarSelectListBox.TabIndex = 16;
            // 
            // StratVarSelectToRemoveButton
            // 
            this.StratVarSelectToRemoveButton.Location = new System.Drawing.Point(143, 116);
            this.StratVarSelectToRemoveButton.Name = "StratVarSelectToRemoveButton";
            this.StratVarSelectToRemoveButton.Size = new System.Drawing.Size(68, 22);
            this.StratVarSelectToRemoveButton.TabIndex = 17;
            this.StratVarSelectToRemoveButton.Text = "Remove";
            this.StratVarSelectToRemoveButton.UseVisualStyleBackColor = true;
            this.StratVarSelectToRemoveButton.Click += new System.EventHandler(this.StratVarSelectToRemoveButton_Click);
            // 
            // SelectedVariable
            // 
            this.SelectedVariable.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SelectedVariable.Location = new System.Drawing.Point(214, 25);
            this.SelectedVariable.Name = "SelectedVariable";
            this.SelectedVariable.Size = new System.Drawing.Size(120, 17);
            this.SelectedVariable.TabIndex = 18;
            this.SelectedVariable.Text = "Selected";
            this.SelectedVariable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // stratVarListBox
            // 
            this.stratVarListBox.FormattingEnabled = true;
            this.stratVarListBox.Location = new System.Drawing.Point(21, 45);
            this.stratVarListBox.Name = "stratVarListBox";
            this.stratVarListBox.Size = new System.Drawing.Size(120, 134);
            this.stratVarListBox.TabIndex = 19;
            // 
            // variableType
            // 
            this.variableType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.variableType.Location = new System.Drawing.Point(6, 11);
            this.variableType.Name = "variableType";
            this.variableType.Size = new System.Drawing.Size(326, 17);
            this.variableType.TabIndex = 20;
            this.variableType.Text = "Stratified variables";
            this.variableType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // graphicTitleBox
            // 
            this.graphicTitleBox.Location = new System.Drawing.Point(21, 208);
            this.graphicTitleBox.Name = "graphicTitleBox";
            this.graphicTitleBox.Size = new System.Drawing.Size(253, 20);
            this.graphicTitleBox.TabIndex = 21;
            this.graphicTitleBox.TextChanged += new System.EventHandler(this.OnTitleChanged);
            // 
            // labelGraphicTitle
            // 
            this.labelGraphicTitle.AutoSize = true;
            this.labelGraphicTitle.Location = new System.Drawing.Point(51, 192);
            this.labelGraphicTitle.Name = "labelGraphicTitle";
            this.labelGraphicTitle.Size = new System.Drawing.Size(63, 13);
            this.labelGraphicTitle.TabIndex = 22;
            this.labelGraphicTitle.Text = "Graphic title";
            // 
            // outputVarCheckListBox
            // 
            this.outputVarCheckListBox.CheckOnClick = true;
            this.outputVarCheckListBox.FormattingEnabled = true;
            this.outputVarCheckListBox.Location = new System.Drawing.Point(352, 85);
            this.outputVarCheckListBox.Name = "outputVarCheckListBox";
            this.outputVarCheckListBox.Size = new System.Drawing.Size(115, 94);
            this.outputVarCheckListBox.TabIndex = 23;
            this.outputVarCheckListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // lblSelectedFiles
            // 
            this.lblSelectedFiles.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblSelectedFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSelectedFiles.Location = new System.Drawing.Point(349, 45);
            this.lblSelectedFiles.Name = "lblSelectedFiles";
            this.lblSelectedFiles.Size = new System.Drawing.Size(123, 134);
            this.lblSelectedFiles.TabIndex = 27;
            this.lblSelectedFiles.Visible = false;
            // 
            // lblSelectedFilesTitle
            // 
            this.lblSelectedFilesTitle.AutoSize = true;
            this.lblSelectedFilesTitle.Location = new System.Drawing.Point(363, 9);
            this.lblSelectedFilesTitle.Name = "lblSelectedFilesTitle";
            this.lblSelectedFilesTitle.Size = new System.Drawing.Size(73, 13);
            this.lblSelectedFilesTitle.TabIndex = 28;
            this.lblSelectedFilesTitle.Text = "Selected Files";
            this.lblSelectedFilesTitle.Visible = false;
            // 
            // SelectVariableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 242);
            this.Controls.Add(this.lblSelectedFilesTitle);
            this.Controls.Add(this.lblSelectedFiles);
            this.Controls.Add(this.outputVarCheckListBox);
            this.Controls.Add(this.labelGraphicTitle);
            this.Controls.Add(this.graphicTitleBox);
            this.Controls.Add(this.variableType);
            this.Controls.Add(this.stratVarListBox);
            this.Controls.Add(this.SelectedVariable);
            this.Controls.Add(this.StratVarSelectToRemoveButton);
            this.Controls.Add(this.stratVarSelectListBox);
            this.Controls.Add(this.StartVarAvToSelectButton);
            this.Controls.Add(this.labelOutput);
            this.Controls.Add(this.AvailableVariable);
            this.Controls.Add(this.lineBtnBack);
            this.Controls.Add(this.lineBtnOK);
            this.Controls.Add(this.labelCateg);
            this.Controls.Add(this.categVarComboBox);
            this.MaximumSize = new System.Drawing.Size(500, 280);
            this.MinimumSize = new System.Drawing.Size(500, 280);
            this.Name = "SelectVariableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "s";
            this.Load += new System.EventHandler(this.SelectVariableForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

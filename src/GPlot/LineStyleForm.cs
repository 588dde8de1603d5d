/*
 * Provides a line-style picker whose owner-drawn drop-down lists an "[Auto]" entry followed by one
 * entry per row of a fixed on/off pattern table, each drawn with a sample of its dash pattern.
 * LineStyle is read when the form loads and written when OK is clicked, with -1 standing for
 * "[Auto]" and 0 upward for a pattern row. The Load handler fills the list and maps LineStyle to a
 * list index by adding one, and the OK handler maps the selection back by subtracting one. The
 * pattern table is built once in the constructor and is only read while items are painted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GPlot
{
	/// <summary>
	/// Summary description for LineStyleForm.
	/// </summary>
	public class LineStyleForm : Form
	{
		/// <summary>
		/// Five rows of 65 on/off flags. Each flag covers half a pixel of the sample line, so one
		/// pass through a row spans 32.5 pixels before it repeats.
		/// </summary>
		int[,] patterns;
		/// <summary>
		/// Backing value for the selected style. It starts at 0, so unless LineStyle is set first,
		/// the dialog opens on the first pattern rather than on "[Auto]".
		/// </summary>
		int lineStyleValue;

		private ComboBox cbLineStyle;
		private Label linestyleVariablelbl;
		private Label lblVariableName;
		private Label linestyleLineStylelbl;
		private Button linestyleBtnOK;
		private Button linestyleBtnCancel;
		private System.ComponentModel.Container components;

		int lineStyle
		{
		    get => lineStyleValue;
            set => lineStyleValue = value;
        }

		public LineStyleForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            AddComponentsToLanguageManager();

            // The first dimension sets how many pattern entries the list shows. The second must
            // stay at 65 because the drawing loop wraps its offset after index 64. Index 0 of
            // every row is 0, so the first drawing step only moves the line start to the left
            // margin instead of drawing from x = 0.
            patterns = new int[5,65];

			// pattern 1
			patterns[0,0] = 0;
			// Row 0 is on for every index after 0, which gives an unbroken line.
			patterns[0,1] = 1;
			patterns[0,2] = 1;
			patterns[0,3] = 1;
			patterns[0,4] = 1;
			patterns[0,5] = 1;
			patterns[0,6] = 1;
			patterns[0,7] = 1;
			patterns[0,8] = 1;
			patterns[0,9] = 1;
			patterns[0,10] = 1;
			patterns[0,11] = 1;
			patterns[0,12] = 1;
			patterns[0,13] = 1;
			patterns[0,14] = 1;
			patterns[0,15] = 1;
			patterns[0,16] = 1;
			patterns[0,17] = 1;
			patterns[0,18] = 1;
			patterns[0,19] = 1;
			patterns[0,20] = 1;
			patterns[0,21] = 1;
			patterns[0,22] = 1;
			patterns[0,23] = 1;
			patterns[0,24] = 1;
			patterns[0,25] = 1;
			patterns[0,26] = 1;
			patterns[0,27] = 1;
			patterns[0,28] = 1;
			patterns[0,29] = 1;
			patterns[0,30] = 1;
			patterns[0,31] = 1;
			patterns[0,32] = 1;
			patterns[0,33] = 1;
			patterns[0,34] = 1;
			patterns[0,35] = 1;
			patterns[0,36] = 1;
			patterns[0,37] = 1;
			patterns[0,38] = 1;
			patterns[0,39] = 1;
			patterns[0,40] = 1;
			patterns[0,41] = 1;
			patterns[0,42] = 1;
			patterns[0,43] = 1;
			patterns[0,44] = 1;
			patterns[0,45] = 1;
			patterns[0,46] = 1;
			patterns[0,47] = 1;
			patterns[0,48] = 1;
			patterns[0,49] = 1;
			patterns[0,50] = 1;
			patterns[0,51] = 1;
			patterns[0,52] = 1;
			patterns[0,53] = 1;
			patterns[0,54] = 1;
			patterns[0,55] = 1;
			patterns[0,56] = 1;
			patterns[0,57] = 1;
			patterns[0,58] = 1;
			patterns[0,59] = 1;
			patterns[0,60] = 1;
			patterns[0,61] = 1;
			patterns[0,62] = 1;
			patterns[0,63] = 1;
			patterns[0,64] = 1;

			// pattern  2
			patterns[1,0] = 0;
			patterns[1,1] = 1;
			patterns[1,2] = 1;
			patterns[1,3] = 1;
			patterns[1,4] = 1;
			patterns[1,5] = 1;
			patterns[1,6] = 1;
			patterns[1,7] = 1;
			patterns[1,8] = 1;
			patterns[1,9] = 1;
			patterns[1,10] = 1;
			patterns[1,11] = 1;
			patterns[1,12] = 1;
			patterns[1,13] = 0;
			patterns[1,14] = 0;
			patterns[1,15] = 0;
			patterns[1,16] = 0;
			patterns[1,17] = 0;
			patterns[1,18] = 0;
			patterns[1,19] = 0;
			patterns[1,20] = 0;
			patterns[1,21] = 1;
			patterns[1,22] = 1;
			patterns[1,23] = 1;
			patterns[1,24] = 1;
			patterns[1,25] = 0;
			patterns[1,26] = 0;
			patterns[1,27] = 0;
			patterns[1,28] = 0;
			patterns[1,29] = 0;
			patterns[1,30] = 0;
			patterns[1,31] = 0;
			patterns[1,32] = 0;
			patterns[1,33] = 1;
			patterns[1,34] = 1;
			patterns[1,35] = 1;
			patterns[1,36] = 1;
			patterns[1,37] = 0;
			patterns[1,38] = 0;
			patterns[1,39] = 0;
			patterns[1,40] = 0;
			patterns[1,41] = 0;
			patterns[1,42] = 0;
			patterns[1,43] = 0;
			patterns[1,44] = 0;
			patterns[1,45] = 1;
			patterns[1,46] = 1;
			patterns[1,47] = 1;
			patterns[1,48] = 1;
			patterns[1,49] = 1;
			patterns[1,50] = 1;
			patterns[1,51] = 1;
			patterns[1,52] = 1;
			patterns[1,53] = 1;
			patterns[1,54] = 1;
			patterns[1,55] = 1;
			patterns[1,56] = 1;
			patterns[1,57] = 0;
			patterns[1,58] = 0;
			patterns[1,59] = 0;
			patterns[1,60] = 0;
			patterns[1,61] = 0;
			patterns[1,62] = 0;
			patterns[1,63] = 0;
			patterns[1,64] = 0;

			// pattern  3
			patterns[2,0] = 0;
			patterns[2,1] = 1;
			patterns[2,2] = 1;
			patterns[2,3] = 1;
			patterns[2,4] = 1;
			patterns[2,5] = 1;
			patterns[2,6] = 1;
			patterns[2,7] = 1;
			patterns[2,8] = 1;
			patterns[2,9] = 0;
			patterns[2,10] = 0;
			patterns[2,11] = 0;
			patterns[2,12] = 0;
			patterns[2,13] = 0;
			patterns[2,14] = 0;
			patterns[2,15] = 0;
			patterns[2,16] = 0;
			patterns[2,17] = 1;
			patterns[2,18] = 1;
			patterns[2,19] = 1;
			patterns[2,20] = 1;
			patterns[2,21] = 1;
			patterns[2,22] = 1;
			patterns[2,23] = 1;
			patterns[2,24] = 1;
			patterns[2,25] = 0;
			patterns[2,26] = 0;
			patterns[2,27] = 0;
			patterns[2,28] = 0;
			patterns[2,29] = 0;
			patterns[2,30] = 0;
			patterns[2,31] = 0;
			patterns[2,32] = 0;
			patterns[2,33] = 1;
			patterns[2,34] = 1;
			patterns[2,35] = 1;
			patterns[2,36] = 1;
			patterns[2,37] = 1;
			patterns[2,38] = 1;
			patterns[2,39] = 1;
			patterns[2,40] = 1;
			patterns[2,41] = 0;
			patterns[2,42] = 0;
			patterns[2,43] = 0;
			patterns[2,44] = 0;
			patterns[2,45] = 0;
			patterns[2,46] = 0;
			patterns[2,47] = 0;
			patterns[2,48] = 0;
			patterns[2,49] = 1;
			patterns[2,50] = 1;
			patterns[2,51] = 1;
			patterns[2,52] = 1;
			patterns[2,53] = 1;
			patterns[2,54] = 1;
			patterns[2,55] = 1;
			patterns[2,56] = 1;
			patterns[2,57] = 0;
			patterns[2,58] = 0;
			patterns[2,59] = 0;
			patterns[2,60] = 0;
			patterns[2,61] = 0;
			patterns[2,62] = 0;
			patterns[2,63] = 0;
			patterns[2,64] = 0;

			// pattern  4
			patterns[3,0] = 0;
			patterns[3,1] = 1;
			patterns[3,2] = 1;
			patterns[3,3] = 1;
			patterns[3,4] = 1;
			patterns[3,5] = 1;
			patterns[3,6] = 1;
			patterns[3,7] = 1;
			patterns[3,8] = 1;
			patterns[3,9] = 1;
			patterns[3,10] = 1;
			patterns[3,11] = 1;
			patterns[3,12] = 1;
			patterns[3,13] = 1;
			patterns[3,14] = 1;
			patterns[3,15] = 1;
			patterns[3,16] = 1;
			patterns[3,17] = 0;
			patterns[3,18] = 0;
			patterns[3,19] = 0;
			patterns[3,20] = 0;
			patterns[3,21] = 0;
			patterns[3,22] = 0;
			patterns[3,23] = 0;
			patterns[3,24] = 0;
			patterns[3,25] = 1;
			patterns[3,26] = 1;
			patterns[3,27] = 1;
			patterns[3,28] = 1;
			patterns[3,29] = 0;
			patterns[3,30] = 0;
			patterns[3,31] = 0;
			patterns[3,32] = 0;
			patterns[3,33] = 0;
			patterns[3,34] = 0;
			patterns[3,35] = 0;
			patterns[3,36] = 0;
			patterns[3,37] = 1;
			patterns[3,38] = 1;
			patterns[3,39] = 1;
			patterns[3,40] = 1;
			patterns[3,41] = 1;
			patterns[3,42] = 1;
			patterns[3,43] = 1;
			patterns[3,44] = 1;
			patterns[3,45] = 1;
			patterns[3,46] = 1;
			patterns[3,47] = 1;
			patterns[3,48] = 1;
			patterns[3,49] = 1;
			patterns[3,50] = 1;
			patterns[3,51] = 1;
			patterns[3,52] = 1;
			patterns[3,53] = 0;
			patterns[3,54] = 0;
			patterns[3,55] = 0;
			patterns[3,56] = 0;
			patterns[3,57] = 0;
			patterns[3,58] = 0;
			patterns[3,59] = 0;
			patterns[3,60] = 0;
			patterns[3,61] = 0;
			patterns[3,62] = 0;
			patterns[3,63] = 0;
			patterns[3,64] = 0;

			// pattern 5
			patterns[4,0] = 0;
			patterns[4,1] = 1;
			patterns[4,2] = 1;
			patterns[4,3] = 1;
			patterns[4,4] = 1;
			patterns[4,5] = 1;
			patterns[4,6] = 1;
			patterns[4,7] = 1;
			patterns[4,8] = 1;
			patterns[4,9] = 1;
			patterns[4,10] = 1;
			patterns[4,11] = 1;
			patterns[4,12] = 1;
			patterns[4,13] = 1;
			patterns[4,14] = 1;
			patterns[4,15] = 0;
			patterns[4,16] = 0;
			patterns[4,17] = 0;
			patterns[4,18] = 0;
			patterns[4,19] = 0;
			patterns[4,20] = 0;
			patterns[4,21] = 0;
			patterns[4,22] = 0;
			patterns[4,23] = 1;
			patterns[4,24] = 1;
			patterns[4,25] = 1;
			patterns[4,26] = 1;
			patterns[4,27] = 1;
			patterns[4,28] = 1;
			patterns[4,29] = 0;
			patterns[4,30] = 0;
			patterns[4,31] = 0;
			patterns[4,32] = 0;
			patterns[4,33] = 0;
			patterns[4,34] = 0;
			patterns[4,35] = 0;
			patterns[4,36] = 0;
			patterns[4,37] = 1;
			patterns[4,38] = 1;
			patterns[4,39] = 1;
			patterns[4,40] = 1;
			patterns[4,41] = 1;
			patterns[4,42] = 1;
			patterns[4,43] = 0;
			patterns[4,44] = 0;
			patterns[4,45] = 0;
			patterns[4,46] = 0;
			patterns[4,47] = 0;
			patterns[4,48] = 0;
			patterns[4,49] = 0;
			patterns[4,50] = 0;
			patterns[4,51] = 1;
			patterns[4,52] = 1;
			patterns[4,53] = 1;
			patterns[4,54] = 1;
			patterns[4,55] = 1;
			patterns[4,56] = 1;
			patterns[4,57] = 0;
			patterns[4,58] = 0;
			patterns[4,59] = 0;
			patterns[4,60] = 0;
			patterns[4,61] = 0;
			patterns[4,62] = 0;
			patterns[4,63] = 0;
			patterns[4,64] = 0;
		}

		/// <summary>
		/// Public style index: -1 for "[Auto]", 0 to 4 for a pattern row after OK.
		/// </summary>
		public int LineStyle
		{
			get => lineStyle;
			set => lineStyle = value;
		}

		/// <summary>
		/// Disposes the designer container only on explicit disposal. The finally block makes sure
		/// the base form is still disposed if that call throws.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
			    try
			    {
			        if (components != null) components.Dispose();
			    }
                finally
			    {
			        base.Dispose( disposing );
                }
			}
			else
            {
                base.Dispose(false);
            }
		}

        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    linestyleBtnCancel = new Button();
		    lblVariableName = new Label();
		    linestyleVariablelbl = new Label();
		    linestyleBtnOK = new Button();
		    linestyleLineStylelbl = new Label();
		    cbLineStyle = new ComboBox();
		    SuspendLayout();
		    // 
		    // linestyleBtnCancel
		    // 
		    linestyleBtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		    linestyleBtnCancel.DialogResult = DialogResult.Cancel;
		    linestyleBtnCancel.Location = new System.Drawing.Point(151, 76);
		    linestyleBtnCancel.Name = "linestyleBtnCancel";
		    linestyleBtnCancel.Size = new System.Drawing.Size(75, 23);
		    linestyleBtnCancel.TabIndex = 4;
		    linestyleBtnCancel.Text = "Cancel";
		    linestyleBtnCancel.UseVisualStyleBackColor = true;
		    // 
		    // lblVariableName
		    // 
		    lblVariableName.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | 
		                              AnchorStyles.Right);
		    lblVariableName.Location = new System.Drawing.Point(91, 13);
		    lblVariableName.Name = "lblVariableName";
		    lblVariableName.Size = new System.Drawing.Size(135, 13);
		    lblVariableName.TabIndex = 2;
		    // 
		    // linestyleVariablelbl
		    // 
		    linestyleVariablelbl.AutoSize = true;
		    linestyleVariablelbl.Location = new System.Drawing.Point(37, 13);
		    linestyleVariablelbl.Name = "linestyleVariablelbl";
		    linestyleVariablelbl.Size = new System.Drawing.Size(48, 13);
		    linestyleVariablelbl.TabIndex = 1;
		    linestyleVariablelbl.Text = "Variable:";
		    linestyleVariablelbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		    // 
		    // linestyleBtnOK
		    // 
		    linestyleBtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		    linestyleBtnOK.DialogResult = DialogResult.OK;
		    linestyleBtnOK.Location = new System.Drawing.Point(70, 76);
		    linestyleBtnOK.Name = "linestyleBtnOK";
		    linestyleBtnOK.Size = new System.Drawing.Size(75, 23);
		    linestyleBtnOK.TabIndex = 3;
		    linestyleBtnOK.Text = "OK";
		    linestyleBtnOK.UseVisualStyleBackColor = true;
		    linestyleBtnOK.Click += new EventHandler(btnOK_Click);
		    // 
		    // linestyleLineStylelbl
		    // 
		    linestyleLineStylelbl.AutoSize = true;
		    linestyleLineStylelbl.Location = new System.Drawing.Point(31, 41);
		    linestyleLineStylelbl.Name = "linestyleLineStylelbl";
		    linestyleLineStylelbl.Size = new System.Drawing.Size(54, 13);
		    linestyleLineStylelbl.TabIndex = 1;
		    linestyleLineStylelbl.Text = "Line style:";
		    linestyleLineStylelbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		    // 
		    // cbLineStyle
		    // 
		    cbLineStyle.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | 
		                          AnchorStyles.Right);
		    cbLineStyle.DrawMode = DrawMode.OwnerDrawFixed;
		    cbLineStyle.DropDownStyle = ComboBoxStyle.DropDownList;
		    cbLineStyle.FormattingEnabled = true;
		    cbLineStyle.Location = new System.Drawing.Point(91, 38);
		    cbLineStyle.Name = "cbLineStyle";
		    cbLineStyle.Size = new System.Drawing.Size(133, 21);
		    cbLineStyle.TabIndex = 0;
		    cbLineStyle.DrawItem += new DrawItemEventHandler(cbLineStyle_DrawItem);
		    // 
		    // LineStyleForm
		    // 
		    AcceptButton = linestyleBtnOK;
		    AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    AutoScaleMode = AutoScaleMode.Font;
		    CancelButton = linestyleBtnCancel;
		    ClientSize = new System.Drawing.Size(238, 111);
		    Controls.Add(linestyleBtnCancel);
		    Controls.Add(linestyleBtnOK);
		    Controls.Add(lblVariableName);
		    Controls.Add(linestyleLineStylelbl);
		    Controls.Add(linestyleVariablelbl);
		    Controls.Add(cbLineStyle);
		    FormBorderStyle = FormBorderStyle.FixedDialog;
		    Name = "LineStyleForm";
		    ShowIcon = false;
		    ShowInTaskbar = false;
		    StartPosition = FormStartPosition.CenterParent;
		    Text = "Select Line Style";
		    Load += new EventHandler(LineStyleForm_Load);
		    ResumeLayout(false);
		    PerformLayout();

		}
		#endregion

        /// <summary>
        /// Hands the form and its fixed-text labels and buttons to Languages, then calls ApplyLng.
        /// This must run after InitializeComponent because the controls have to exist first. The
        /// variable-name label and the combo box are not registered.
        /// </summary>
        private void AddComponentsToLanguageManager()
        {
            Languages.AddComponent(this);
            Languages.AddComponent(linestyleVariablelbl);
            Languages.AddComponent(linestyleLineStylelbl);
            Languages.AddComponent(linestyleBtnOK);
            Languages.AddComponent(linestyleBtnCancel);
            Languages.ApplyLng();
        }

        private void LineStyleForm_Load(object sender, EventArgs e)
		{
			// Item 0 is "[Auto]", so pattern row r appears at list index r + 1. Both handlers and
			// the draw routine rely on this offset.
			cbLineStyle.Items.Add("[Auto]");
			for( int i = 0; i < patterns.GetLength(0); i ++ )
			{
				// Only the number is stored as text; the dash sample after it is painted in
				// cbLineStyle_DrawItem. With five rows, the list holds "[Auto]" and then "1: " to
				// "5: ".
				cbLineStyle.Items.Add(string.Format("{0}: ", i+1));
			}

			// For example, LineStyle 2 selects list index 3 ("3: "), and any negative value
			// selects "[Auto]".
			cbLineStyle.SelectedIndex = LineStyle >= 0 ? LineStyle+1 : 0;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Choosing "[Auto]" gives -1, and choosing "1: " gives 0. The Cancel button never
			// reaches this handler, so on cancel LineStyle keeps its previous value.
			LineStyle = cbLineStyle.SelectedIndex-1;
		}

		/// <summary>
		/// Paints one list item: the background, its text, and for pattern items a horizontal
		/// sample line built from the matching pattern row, then the focus rectangle.
		/// </summary>
		private void cbLineStyle_DrawItem(object sender, DrawItemEventArgs e) 
		{
			Brush fgBrush = null;
			Pen p = null;

			int index = e.Index >= 0 ? e.Index : 0;
			fgBrush = Brushes.Black;
			

			// The background is painted first so the selection highlight sits beneath the text and
			// the line.
			e.DrawBackground();

				
			RectangleF rectangle = e.Bounds;
				       
			e.Graphics.DrawString( cbLineStyle.Items[e.Index].ToString(), e.Font, fgBrush, rectangle, StringFormat.GenericDefault );
				
			// Index 0 is "[Auto]" and gets text only. Pattern rows are offset by one, hence
			// e.Index - 1 below.
			if( e.Index > 0 ) 
			{

				// Height / 2 is integer division, so a 15-pixel item with Top 30 puts the line at
				// y = 37.
				float verticalCenter = e.Bounds.Top + e.Bounds.Height/2;

				float xoffset = 20;

				// Leaves 20 pixels at the left for the number text and 10 at the right. A
				// 133-pixel item gives maxwidth 103, so x runs from 20 to 123.
				float maxwidth = e.Bounds.Width - xoffset - 10;

				p = new Pen(e.ForeColor);

				int patternOffset = 0;
				float start = 0;
				float x;
				// Steps are half a pixel, so 103 pixels take 207 steps, about 3.2 passes through a
				// 65-entry row.
				for( x = xoffset; x <= ( xoffset + maxwidth ); x = x + (float)0.5)
				{
					// An "on" flag draws from the previous step's x to this one, so a run of ones
					// joins into one dash. An "off" flag only moves start, which leaves a gap.
					if( patterns[e.Index-1, patternOffset] == 1 )
					{
						e.Graphics.DrawLine(p, start, verticalCenter, x, verticalCenter);
						start = x;
					}
					else
					{
						start = x;
					}

					patternOffset++;
					// Wraps back to index 0, whose flag is 0, so each repeat begins with a
					// half-pixel gap.
					if( patternOffset > 64 )
						patternOffset = 0;
				}

				// The pen is created each time a pattern item is painted and is released here.
				p?.Dispose();
			}
			// The focus cue is drawn last so it sits over the sample.
			e.DrawFocusRectangle();
		}
    }
}

/*
 * A generic WinForms control that lets the user move values between an available list and a
 * selected list, capped at MaxSelection. Setting Objects wraps each value in a
 * DisplayValueItem<T>, builds two BindingLists and binds them to the two ListBoxes. The two
 * buttons move the highlighted item from one list to the other, and SelectedValues reads the
 * selected list back out. Objects must be set before SelectedValues is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Helper
{
    /// <summary>
    /// A control that moves items between an available list and a selected list, with at most
    /// MaxSelection items selected.
    /// </summary>
    public class ValueSelectorForm<T> : UserControl
    {
        /// <summary>
        /// Static captions shared by every instance; the constructor copies their Value into the
        /// labels and buttons.
        /// </summary>
        static LanguageString AvailableText = new LanguageString("Available", "Disponible(s)");
        static LanguageString SelectedText = new LanguageString("Selected", "Sélectionné(s)");
        static LanguageString MaximumText = new LanguageString("Maximum", "Maximum");
        static LanguageString RemoveText = new LanguageString("Remove", "Enlever");
        static LanguageString AddText = new LanguageString(">", ">");

        private Label MaximumLabel;
        private Panel panel4;
        private Panel panel5;
        private Panel panel3;
        private GroupBox SelectorGroup;
        private Panel panel2;
        private Button RemoveValueButton;
        private Button AddValueButton;
        private ListBox AvailableValuesList;
        private ListBox SelectedValuesList;
        private Panel panel1;
        private Label selectedLabel;
        private Label availableLabel;
        private Container components;

        /// <summary>
        /// A new list is built on every read; it is in display order, and it is empty until Objects
        /// has been set.
        /// </summary>
        public IEnumerable<T> SelectedValues
        {
            get 
            {
                List<T> vals = new List<T>(); 
                // This throws a NullReferenceException if Objects was never set, because
                // selectedValues is still null.
                foreach (DisplayValueItem<T> item in selectedValues)
                {
                    vals.Add(item.value);
                }
                return vals;
            }
        }

        /// <summary>
        /// Reads and writes the group box caption, which is the title shown above both lists.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return SelectorGroup.Text;
            }
            set
            {
                SelectorGroup.Text = value;
            }
        }

        /// <summary>
        /// It starts at 0, so nothing can be added until MaxSelection is set above 0.
        /// </summary>
        int maxSelection = 0;
        /// <summary>
        /// Lowering the maximum below the current count keeps the selected items and only blocks
        /// adds: with 3 selected and a new maximum of 1, nothing more can be added until the list
        /// is emptied.
        /// </summary>
        public int MaxSelection
        {
            get
            {
                return maxSelection;
            }
            set
            {
                maxSelection = value;
                // This replaces the localized "Maximum" caption with fixed English text.
                MaximumLabel.Text = string.Format("Maximum {0}", value);
            }
        }

        /// <summary>
        /// Starts as an empty list, but the ListBoxes stay unbound until the setter runs.
        /// </summary>
        IEnumerable<T> objects = new List<T>();
        public IEnumerable<T> Objects
        {
            get
            {
                return objects;
            }
            // Setting Objects clears the current selection and rebuilds both lists; a null value
            // leaves the lists as they were but still stores null.
            set
            {
                SetAvailableValues(value);
                // The caller's sequence is stored after the lists are rebuilt, so if enumerating
                // it throws, the previous Objects value is kept.
                objects = value;
            }
        }

        void SetAvailableValues(IEnumerable<T> values)
        {
            if (values != null)
            {
                List<DisplayValueItem<T>> items = new List<DisplayValueItem<T>>();
                // Each value is enumerated once and wrapped, so the ListBoxes show DisplayText
                // while SelectedValues can return the raw value.
                foreach (T val in values)
                {
                    items.Add(new DisplayValueItem<T>(val));
                }
                // BindingList raises change events, so the ListBoxes update when items are moved
                // between the lists.
                selectedValues = new BindingList<DisplayValueItem<T>>();
                availableValues = new BindingList<DisplayValueItem<T>>(items);
                // DisplayMember and ValueMember are set before DataSource, so the binding uses
                // these names when it is made.
                AvailableValuesList.DisplayMember = "DisplayText";
                AvailableValuesList.ValueMember = "Value";
                AvailableValuesList.DataSource = availableValues;
                SelectedValuesList.DisplayMember = "DisplayText";
                SelectedValuesList.ValueMember = "Value";
                SelectedValuesList.DataSource = selectedValues;
            }
        }

        /// <summary>
        /// Both lists hold the same DisplayValueItem instances; a move adds an item to one list and
        /// removes it from the other, so together they contain every wrapped value.
        /// </summary>
        IList<DisplayValueItem<T>> availableValues;
        IList<DisplayValueItem<T>> selectedValues;

        /// <summary>
        /// The captions are set after InitializeComponent, which first creates the controls with
        /// English default text.
        /// </summary>
        public ValueSelectorForm()
        {
            try
            {
                InitializeComponent();
                availableLabel.Text = AvailableText.Value;
                selectedLabel.Text = SelectedText.Value;
                MaximumLabel.Text = MaximumText.Value;
                RemoveValueButton.Text = RemoveText.Value;
                AddValueButton.Text = AddText.Value;
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added first sit at the front of the z-order and are docked last, so panel2,
        /// docked Fill, takes the space left between the two side lists and the header panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SelectorGroup = new GroupBox();
            this.panel2 = new Panel();
            this.RemoveValueButton = new Button();
            this.AddValueButton = new Button();
            this.AvailableValuesList = new ListBox();
            this.SelectedValuesList = new ListBox();
            this.panel1 = new Panel();
            this.panel4 = new Panel();
            this.MaximumLabel = new Label();
            this.panel5 = new Panel();
            this.selectedLabel = new Label();
            this.panel3 = new Panel();
            this.availableLabel = new Label();
            this.SelectorGroup.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // SelectorGroup
            // 
            this.SelectorGroup.Controls.Add(this.panel2);
            this.SelectorGroup.Controls.Add(this.AvailableValuesList);
            this.SelectorGroup.Controls.Add(this.SelectedValuesList);
            this.SelectorGroup.Controls.Add(this.panel1);
            this.SelectorGroup.Dock = DockStyle.Fill;
            this.SelectorGroup.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.SelectorGroup.Location = new Point(0, 0);
            this.SelectorGroup.MinimumSize = new Size(300, 130);
            this.SelectorGroup.Name = "SelectorGroup";
            this.SelectorGroup.Size = new Size(353, 146);
            this.SelectorGroup.TabIndex = 6;
            this.SelectorGroup.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RemoveValueButton);
            this.panel2.Controls.Add(this.AddValueButton);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(123, 45);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(107, 98);
            this.panel2.TabIndex = 6;
            // 
            // RemoveValueButton
            // 
            this.RemoveValueButton.Anchor = AnchorStyles.Bottom;
            this.RemoveValueButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.RemoveValueButton.Location = new Point(22, 61);
            this.RemoveValueButton.Margin = new Padding(5);
            this.RemoveValueButton.Name = "RemoveValueButton";
            this.RemoveValueButton.Size = new Size(65, 23);
            this.RemoveValueButton.TabIndex = 0;
            this.RemoveValueButton.Text = "Remove";
            this.RemoveValueButton.UseVisualStyleBackColor = true;
            this.RemoveValueButton.Click += new EventHandler(this.RemoveValueButton_Click);
            // 
            // AddValueButton
            // 
            this.AddValueButton.Anchor = AnchorStyles.Top;
            this.AddValueButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.AddValueButton.Location = new Point(22, 14);
            this.AddValueButton.Name = "AddValueButton";
            this.AddValueButton.Size = new Size(65, 23);
            this.AddValueButton.TabIndex = 1;
            this.AddValueButton.Text = ">";
            this.AddValueButton.UseVisualStyleBackColor = true;
            this.AddValueButton.Click += new EventHandler(this.AddValueButton_Click);
            // 
            // AvailableValuesList
            // 
            this.AvailableValuesList.Dock = DockStyle.Left;
            this.AvailableValuesList.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.AvailableValuesList.FormattingEnabled = true;
            this.AvailableValuesList.ItemHeight = 15;
            this.AvailableValuesList.Location = new Point(3, 45);
            this.AvailableValuesList.Name = "AvailableValuesList";
            this.AvailableValuesList.Size = new Size(120, 98);
            this.AvailableValuesList.TabIndex = 2;
            // 
            // SelectedValuesList
            // 
            this.SelectedValuesList.Dock = DockStyle.Right;
            this.SelectedValuesList.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.SelectedValuesList.FormattingEnabled = true;
            this.SelectedValuesList.ItemHeight = 15;
            this.SelectedValuesList.Location = new Point(230, 45);
            this.SelectedValuesList.Name = "SelectedValuesList";
            this.SelectedValuesList.Size = new Size(120, 98);
            this.SelectedValuesList.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(3, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(347, 25);
            this.panel1.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.MaximumLabel);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(120, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(107, 25);
            this.panel4.TabIndex = 3;
            // 
            // MaximumLabel
            // 
            this.MaximumLabel.Dock = DockStyle.Fill;
            this.MaximumLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.MaximumLabel.ImageAlign = ContentAlignment.BottomRight;
            this.MaximumLabel.Location = new Point(0, 0);
            this.MaximumLabel.Name = "MaximumLabel";
            this.MaximumLabel.Size = new Size(107, 25);
            this.MaximumLabel.TabIndex = 1;
            this.MaximumLabel.Text = "Maximum";
            this.MaximumLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.MaximumLabel.TextChanged += new EventHandler(this.MaximumLabel_TextChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.selectedLabel);
            this.panel5.Dock = DockStyle.Right;
            this.panel5.Location = new Point(227, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(120, 25);
            this.panel5.TabIndex = 4;
            // 
            // selectedLabel
            // 
            this.selectedLabel.Dock = DockStyle.Fill;
            this.selectedLabel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.selectedLabel.Location = new Point(0, 0);
            this.selectedLabel.Name = "selectedLabel";
            this.selectedLabel.Size = new Size(120, 25);
            this.selectedLabel.TabIndex = 0;
            this.selectedLabel.Text = "Selected";
            this.selectedLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.availableLabel);
            this.panel3.Dock = DockStyle.Left;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(120, 25);
            this.panel3.TabIndex = 2;
            // 
            // availableLabel
            // 
            this.availableLabel.Dock = DockStyle.Fill;
            this.availableLabel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.availableLabel.Location = new Point(0, 0);
            this.availableLabel.Name = "availableLabel";
            this.availableLabel.Size = new Size(120, 25);
            this.availableLabel.TabIndex = 0;
            this.availableLabel.Text = "Available";
            this.availableLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ValueSelectorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.SelectorGroup);
            this.MinimumSize = new Size(320, 130);
            this.Name = "ValueSelectorForm";
            this.Size = new Size(353, 146);
            this.SelectorGroup.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        void AddValueButton_Click(object sender, EventArgs e)
        {
            // The count check compares the items in the selected list with maxSelection. With a
            // maximum of 3 and 3 items selected, the add is ignored.
            if (AvailableValuesList.SelectedItem != null && SelectedValuesList.Items != null && SelectedValuesList.Items.Count < maxSelection)
            {
                // The as cast yields null for any item that is not a DisplayValueItem<T>, and such
                // an item is left where it is.
                DisplayValueItem<T> item = AvailableValuesList.SelectedItem as DisplayValueItem<T>;
                if (item != null)
                {
                    // Add first, then remove. Removing from the available list changes its current
                    // item.
                    selectedValues.Add(item);
                    availableValues.Remove(item);
                }
            }
        }

        /// <summary>
        /// Removing has no count limit, and the item goes to the end of the available list, not
        /// back to its first place. Moving the second of three available items out and back leaves
        /// it third.
        /// </summary>
        void RemoveValueButton_Click(object sender, EventArgs e)
        {
            if (SelectedValuesList.SelectedItem != null && AvailableValuesList.Items != null)
            {
                DisplayValueItem<T> item = SelectedValuesList.SelectedItem as DisplayValueItem<T>;
                if (item != null)
                {
                    availableValues.Add(item);
                    selectedValues.Remove(item);
                }
            }
        }

        /// <summary>
        /// The new location has the same X and Y as the old one, so the label does not move.
        /// </summary>
        void MaximumLabel_TextChanged(object sender, EventArgs e)
        {
            Point location = MaximumLabel.Location;
            MaximumLabel.Location = new Point(location.X, location.Y);
        }
    }
}

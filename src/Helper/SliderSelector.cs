/*
 * A captioned track bar that picks one integer. Setting PossibleValues sets the track bar's limits
 * and tick spacing from the lowest and highest of the range's values. The label on the right
 * mirrors the current value.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Helper
{
    /// <summary>
    /// A captioned track bar choosing one integer within a range.
    /// </summary>
    public class SliderSelector : PropertyValuesContainer<int>
    {
        private Label titleLabel;
        private TrackBar trackBar;
        private Label valueLabel;
        private IValues<int> range;

        public SliderSelector(string title, RangeValues<int> range) : base(title)
        {
            InitializeComponent();
            titleLabel.Text = title;
            // Set after InitializeComponent, because the setter uses trackBar.
            PossibleValues = range;
        }

        /// <summary>
        /// A value outside the range is clamped to its nearer end.
        /// </summary>
        public SingleValue<int> SelectedValue
        {
            get => new SingleValue<int>(trackBar.Value);
            // Clamped by hand: with a range of 0 to 50, setting 70 stores 50.
            set => trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value.Value));
        }

        public override IValues<int> PossibleValues
        {
            get => range;
            set
            {
                range = value;
                // Taking Min and Max of the values means ends given in reverse still work:
                // RangeValues(10, 0) gives 0 to 10.
                trackBar.SetRange(value.Values.Min(), value.Values.Max());
                // Ticks every tenth of the span, never less than 1: a span of 25 gives 2, and a
                // span of 5 gives 0, raised to 1.
                trackBar.TickFrequency = Math.Max(1, (trackBar.Maximum - trackBar.Minimum) / 10);
                valueLabel.Text = trackBar.Value.ToString();
            }
        }

        public override IValues<int> SelectedValues => SelectedValue;

        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            valueLabel.Text = trackBar.Value.ToString();
        }

        private void InitializeComponent()
        {
            this.titleLabel = new Label();
            this.trackBar = new TrackBar();
            this.valueLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(300, 20);
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // trackBar
            // 
            this.trackBar.Dock = DockStyle.Fill;
            this.trackBar.Name = "trackBar";
            this.trackBar.ValueChanged += new EventHandler(this.trackBar_ValueChanged);
            // 
            // valueLabel
            // 
            this.valueLabel.Dock = DockStyle.Right;
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new Size(50, 45);
            this.valueLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SliderSelector
            // 
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.titleLabel);
            this.MinimumSize = new Size(200, 70);
            this.Name = "SliderSelector";
            this.Size = new Size(300, 70);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Drawing;

namespace GPlot
{
    /// <summary>
    /// View settings of one data column of a graph: caption, selection, colour, line style
    /// and scaling. Saved with GraphData through BinaryFormatter.
    /// </summary>
    [Serializable]
    public class GraphItemDetails
    {
        /// <summary>
        /// Default trace colours by item index (item 0 is the X axis); GraphData.AllocateDataLabels
        /// gives them out.
        /// </summary>
        public static readonly Color[] DefaultColors = new Color[] {
            Color.Black, Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple,
            Color.Brown, Color.DarkCyan, Color.Magenta, Color.Olive, Color.Navy };

        private string labelName;
        private bool selected;
        private Color traceColor;
        private int lineStyle;
        private bool autoScaling;
        private double scaleMin;
        private double scaleMax;
        private bool isNullScaleMin;
        private bool isNullScaleMax;

        public GraphItemDetails()
        {
            labelName = "";
            selected = false;
            traceColor = DefaultColors[1];
            lineStyle = -1;
            autoScaling = true;
            isNullScaleMin = true;
            isNullScaleMax = true;
        }

        /// <summary>
        /// Series or axis caption.
        /// </summary>
        public string LabelName
        {
            get { return labelName; }
            set { labelName = value; }
        }

        /// <summary>
        /// Whether the series is shown.
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public Color TraceColor
        {
            get { return traceColor; }
            set { traceColor = value; }
        }

        /// <summary>
        /// -1 = automatic, 0..4 = the pattern rows of LineStyleForm.
        /// </summary>
        public int LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = value; }
        }

        /// <summary>
        /// Scale from the data (true) or from ScaleMin/ScaleMax (false).
        /// </summary>
        public bool AutoScaling
        {
            get { return autoScaling; }
            set { autoScaling = value; }
        }

        public double ScaleMin
        {
            get { return scaleMin; }
            set { scaleMin = value; isNullScaleMin = false; }
        }

        public double ScaleMax
        {
            get { return scaleMax; }
            set { scaleMax = value; isNullScaleMax = false; }
        }

        /// <summary>
        /// True until ScaleMin has been assigned.
        /// </summary>
        public bool IsNullScaleMin
        {
            get { return isNullScaleMin; }
        }

        /// <summary>
        /// True until ScaleMax has been assigned.
        /// </summary>
        public bool IsNullScaleMax
        {
            get { return isNullScaleMax; }
        }
    }
}

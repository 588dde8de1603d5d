using System;
using System.Drawing;

namespace GPlot
{
    /// <summary>
    /// View settings of a graph: title, axis ticks, colours, bar settings and one
    /// GraphItemDetails per data column (item 0 is the time/X axis). Saved with GraphData
    /// through BinaryFormatter, so every field must stay serializable and keep its name.
    /// </summary>
    [Serializable]
    public class GraphDetails
    {
        /// <summary>
        /// Kind of graph. Unknown and Line_and_Histogram are one value: the open dialog
        /// gets both filters for it.
        /// </summary>
        public enum GraphTypeType
        {
            Unknown = 0,
            Line_and_Histogram = 0,
            Line = 1,
            Histogram = 2
        }

        /// <summary>
        /// Kind of line graph. simpleGraph and tmpgraph are one value (simple graph of state
        /// variables); stratGraphNOcateg is a stratified graph whose file has no category column.
        /// </summary>
        public enum GraphTypeParameter
        {
            simpleGraph = 0,
            tmpgraph = 0,
            stratifiedGraph = 1,
            stratGraphNOcateg = 2,
            density = 3,
            biomass = 4
        }

        /// <summary>
        /// Single result (Default and NoAverage are one value) or average of several runs.
        /// </summary>
        public enum GraphTypeComputation
        {
            Default = 0,
            NoAverage = 0,
            Average = 1,
            StatDistAverage = 2,
            Slavelet = 3
        }

        private GraphItemDetails[] items;
        private string title;
        private string titleOfForm;
        private GraphTypeType graphType;
        private int ticksX;
        private int ticksY;
        private Color foreColor;
        private Color backgroundColor;
        private double factor;
        private int lineStep;
        private bool lines;

        public GraphDetails()
        {
            items = new GraphItemDetails[0];
            title = "";
            titleOfForm = "";
            graphType = GraphTypeType.Unknown;
            ticksX = 5;
            ticksY = 5;
            foreColor = Color.Black;
            backgroundColor = Color.White;
            factor = 0.7;
            lineStep = 4;
            lines = false;
        }

        /// <summary>
        /// One entry per data column; item 0 is the time/X axis.
        /// </summary>
        public GraphItemDetails[] Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Graph title drawn above the plot.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Window caption.
        /// </summary>
        public string TitleOfForm
        {
            get { return titleOfForm; }
            set { titleOfForm = value; }
        }

        public GraphTypeType GraphType
        {
            get { return graphType; }
            set { graphType = value; }
        }

        /// <summary>
        /// Number of intervals on the X axis (3..25).
        /// </summary>
        public int TicksX
        {
            get { return ticksX; }
            set { ticksX = value; }
        }

        /// <summary>
        /// Number of intervals on the Y axis (3..25).
        /// </summary>
        public int TicksY
        {
            get { return ticksY; }
            set { ticksY = value; }
        }

        /// <summary>
        /// Axis and text colour.
        /// </summary>
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>
        /// Bar width as a fraction of its slot (0..1).
        /// </summary>
        public double Factor
        {
            get { return factor; }
            set { factor = value; }
        }

        /// <summary>
        /// Hatch spacing of the bars in pixels (1..10).
        /// </summary>
        public int LineStep
        {
            get { return lineStep; }
            set { lineStep = value; }
        }

        /// <summary>
        /// Hatched (true) or solid (false) bar fill.
        /// </summary>
        public bool Lines
        {
            get { return lines; }
            set { lines = value; }
        }

        /// <summary>
        /// Number of selected items, item 0 included.
        /// </summary>
        public int GetSelectedItemCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].Selected)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Index in Items of the n-th selected item, counting from 0; -1 if there are fewer.
        /// </summary>
        public int GetNthSelectedIndex(int n)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Selected)
                {
                    if (n == 0)
                        return i;
                    n--;
                }
            }
            return -1;
        }

        /// <summary>
        /// The n-th selected item, or a new unselected item if there are fewer.
        /// </summary>
        public GraphItemDetails GetNthGraphItemDetails(int n)
        {
            int index = GetNthSelectedIndex(n);
            if (index < 0)
                return new GraphItemDetails();
            return items[index];
        }
    }
}

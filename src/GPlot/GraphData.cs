using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace GPlot
{
    /// <summary>
    /// Marked serializable, but the class does not implement ISerializable, so formatters serialize
    /// fields directly and neither GetObjectData nor the private constructor runs unless called
    /// explicitly.
    /// </summary>
    [Serializable]
    public class GraphData
    {
        /// <summary>
        /// One label per item; its length sets the item count reported by GetDataItemCount.
        /// </summary>
        private string[] dataLabels;
        /// <summary>
        /// Indexed [row, item]; AllocateLeftMarg reads items from 1, so column 0 is not scanned
        /// there.
        /// </summary>
        private double[,] dataItems;

        private double[,] deviations;

        private bool showErrorBars;
        // number of items that receive error bars on years
        private int errBarsIntrvls;
        // number of ticks on years
        private int yrsIntrvls;
        
        private int nbroferrorbar;
        private int yearMin;
        private int yearMax;

        private List<int> errorBarsYear;
        private List<double> stdDeviations;
        private string varName;
        private int[] numberTypeLine;
        private int[] integerDigitsCountLine;

        private GraphDetails graphDetails;

        /// <summary>
        /// Initial constructor
        /// </summary>
        public GraphData()
        {
            /* Init class members */
            Init();
        }

        /// <summary>
        /// Always zero here, so the version check below never throws.
        /// </summary>
        private static int SerializationVersion = 0;
        /// <summary>
        /// Constructor for serialization
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        private GraphData(SerializationInfo si, StreamingContext sc)
        {
            /* Init class members */
            Init();

            // Init runs first so every field is non-null before the stored values overwrite some
            // of them.
            if (SerializationVersion != 0)
            {
                throw new SerializationException("Unsupported file version");
            }

            // Init leaves dataLabels and dataItems null, so their types are named here.
            dataLabels = (string[])si.GetValue("dataLabels", typeof(string[]));
            dataItems = (double[,])si.GetValue("dataItems", typeof(double[,]));
            // GetType is called on the instance Init just created, which is why Init must precede
            // these reads.
            graphDetails = (GraphDetails)si.GetValue(
                    "graphDetails", graphDetails.GetType()
                );
            numberTypeLine = (int[])si.GetValue("numberTypeLine", numberTypeLine.GetType());
        }

        /// <summary>
        /// Initialisation of all variables
        /// </summary>
        private void Init()
        {
            /* Init the details: view & colors */
            graphDetails = new GraphDetails();

            errorBarsYear = new List<int>();

            // array with standard deviations prepared to be used in graph/grid
            stdDeviations = new List<double>();

            varName = "";

            // Six slots for line formats: slot 0 gets type 0 and slots 1 to 5 get type 1.
            numberTypeLine = new int[6];
            for (int i = 1; i < 6; i++)
            {
                numberTypeLine[i] = 1;
            }
            numberTypeLine[0] = 0;
            // Every slot starts at one integer digit; AllocateLeftMarg overwrites slots 1 up to
            // the selected count minus one.
            integerDigitsCountLine = new int[6];
            for (int i = 1; i < 6; i++)
            {
                integerDigitsCountLine[i] = 1;
            }
            integerDigitsCountLine[0] = 1;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        public void GetObjectData(SerializationInfo si, StreamingContext sc)
        {
            si.AddValue("dataLabels", dataLabels);
            si.AddValue("dataItems", dataItems);
            si.AddValue("graphDetails", graphDetails);
            si.AddValue("numberTypeLine", numberTypeLine);
        }


        /// <summary>
        /// Get/Set Details
        /// </summary>
        public GraphDetails Details
        {
            get { return graphDetails; }
            set { this.graphDetails = value; }
        }

        /// <summary>
        /// Get/Set ShowErrorBars
        /// </summary>
        public bool ShowErrorBars
        {
            get { return showErrorBars; }
            set { this.showErrorBars = value; }
        }

        /// <summary>
        /// Get/Set ErrBarsIntrvls
        /// </summary>
        public int ErrBarsIntrvls
        {
            get { return errBarsIntrvls; }
            set { this.errBarsIntrvls = value; }
        }

        /// <summary>
        /// Get/Set YrsIntrvls
        /// </summary>
        public int YrsIntrvls
        {
            get { return yrsIntrvls; }
            set { this.yrsIntrvls = value; }
        }

        /// <summary>
        /// Get/Set YearMin
        /// </summary>
        public int YearMin
        {
            get { return yearMin; }
            set { this.yearMin = value; }
        }

        /// <summary>
        /// Get/Set YearMax
        /// </summary>
        public int YearMax
        {
            get { return yearMax; }
            set { this.yearMax = value; }
        }

        /// <summary>
        /// Allocates space for the data labels, creates items and select the first
        /// </summary>
        /// <param name="count">The wanted count</param>
        public void AllocateDataLabels(int count)
        {
            // Reallocating replaces all item details, so earlier colours and selection are lost;
            // only item 0 ends up selected.
            dataLabels = new string[count];
            graphDetails.Items = new GraphItemDetails[count];

            for (int i = 0; i < count; i++)
            {
                graphDetails.Items[i] = new GraphItemDetails();
                graphDetails.Items[i].TraceColor = GraphItemDetails.DefaultColors[i % GraphItemDetails.DefaultColors.Length];
                
                if (i == 0)
                {
                    graphDetails.Items[i].Selected = true;
                }
            }
        }

        /// <summary>
        /// Gets the data labels
        /// </summary>
        public String[] DataLabels
        {
            get { return dataLabels; }
        }

        /// <summary>
        /// Allocates space for the numeric data items
        /// </summary>
        /// <param name="rows">The wanted rows</param>
        /// <param name="items">The wanted columns</param>
        public void AllocateDataItems(int rows, int items)
        {
            dataItems = new double[rows, items];
        }

        /// <summary>
        /// Gets the data items
        /// </summary>
        public double[,] DataItems
        {
            get { return dataItems; }
        }

        /// <summary>
        /// Gets or sets the deviations
        /// </summary>
        public double[,] Deviations
        {
            get { return deviations; }
            set { deviations = value; }
        }
        
        /// <summary>
        /// Gets or sets the standard deviations
        /// </summary>
        public List<double> StdDeviations
        {
            get { return stdDeviations; }
            set { stdDeviations = value; }
        }

        /// <summary>
        /// Gets or sets the years that receive error bars
        /// </summary>
        public List<int> ErrorBarsYear
        {
            get { return errorBarsYear; }
            set { errorBarsYear = value; }
        }

        /// <summary>
        /// Gets the data items count
        /// </summary>
        public int GetDataItemCount
        {
            // Throws if AllocateDataLabels has not run, because dataLabels starts null.
            get { return this.dataLabels.Length; }
        }

        /// <summary>
        /// Gets the data rows count
        /// </summary>
        public int GetDataRowCount
        {
            // Throws if AllocateDataItems has not run.
            get { return this.dataItems.GetLength(0); }
        }

        /// <summary>
        /// Gets or sets the variable name
        /// </summary>
        public string VarName
        {
            get { return varName; }
            set { varName = value; }
        }

        /// <summary>
        /// Get or set numberTypeLine
        /// </summary>
        public int[] NumberTypeLine
        {
            get { return numberTypeLine; }
            set { numberTypeLine = value; }
        }

        /// <summary>
        /// Get or set integerDigitsCountLine
        /// </summary>
        public int[] IntegerDigitsCountLine
        {
            get { return integerDigitsCountLine; }
            set { integerDigitsCountLine = value; }
        }

        /// <summary>
        /// Get or set nbroferrorbar
        /// </summary>
        /// 
        public int NbrOfErrorBar
        {
            get { return nbroferrorbar; }
            set { nbroferrorbar = value; }
        }

        /// <summary>
        /// allocate leftmargin
        /// /// </summary>
        /// 
        public void AllocateLeftMarg()
        {
            // For each selected item except index 0, stores the digit count before the decimal
            // point of its largest value.
            int i;
            int j;

            string sMaxDataValue;

            double currDataValue;
            double maxDataValue;


            int dotIndex;
            int itemCount;

            double[,] graphdata = null;
            sMaxDataValue = null;


            graphdata = this.DataItems;

            // Selected items are assumed to map to columns 1 to itemCount-1; with none or one
            // selected, the outer loop does nothing.
            itemCount = this.Details.GetSelectedItemCount;

            int lastItemIndex;
            int rowCount;

            lastItemIndex = itemCount - 1;
            rowCount = this.GetDataRowCount;

            // Index i also addresses IntegerDigitsCountLine, so more than six selected items go
            // past its six slots and throw.
            for (i = 1; i <= lastItemIndex; i++)
            {
                // Starting at zero means negative values never win; if every value is negative the
                // result is the width of "0", which is 1.
                maxDataValue = 0;

                for (j = 0; j < rowCount; j++)
                {
                    currDataValue = graphdata[j, i];

                    if (currDataValue > maxDataValue)
                        maxDataValue = currDataValue;

                }



                // The invariant culture makes the separator '.' whatever the user's culture.
                sMaxDataValue = maxDataValue.ToString(CultureInfo.InvariantCulture);

                dotIndex = sMaxDataValue.IndexOf('.');

                // Example: 1234.5 becomes "1234.5", the dot is at index 4, giving 4 digits; 250
                // has no dot and gives 3.
                if (dotIndex == -1)
                {
                    IntegerDigitsCountLine[i] = sMaxDataValue.Length;

                }
                else
                {
                    IntegerDigitsCountLine[i] = sMaxDataValue.Substring(0, dotIndex).Length;

                }
            }
        }
    }
}

/*
 * Turns a HistogramData selection into display data for the plot, either as one labelled summary
 * or as a grid of single-pair panels. The constructor records the selected time and category
 * values and gives one legend item to each category value, with item 0 naming the histogram type.
 * GetHistogramDetails then builds a fresh instance for each category/time pair, and
 * SetGraphDataForTimeCatValue narrows that instance's data to the pair and fills its interval
 * rows, deviations and title. Panels left with no selected items are dropped, and each kept panel
 * takes its trace colour and bar settings from this instance.
 */
using System;
using System.Collections.Generic;
using Histogram;
using Helper;
using System.Linq;
using System.Drawing;

namespace GPlot
{
    public  class HistogramDisplayData : GraphData
    {
        /// <summary>
        /// When true, panels are filled with the Average computation, which also copies
        /// per-interval deviations. Otherwise the deviations stay zero, so no error bars are
        /// recorded for them.
        /// </summary>
        public  bool isAverage;
        
        HistogramData data;
        private static LanguageString GraphTitle = new LanguageString("{0} Histogram", "Histogramme {0}");

        SortedSet<float> possibleTimeValues;
        SortedSet<string> possibleCategoryValues;
        SortedSet<HistogramInterval> intervals;

        public IEnumerable<float> PossibleTimeValues { get { return possibleTimeValues; } }
        public IEnumerable<string> PossibleCatValues { get { return possibleCategoryValues; } }

        public string YUnits { get { return data.YUnits; } }

        /// <summary>
        /// Built from data.Intervals with IntervalComparer on first use and then cached, so later
        /// changes to the data's intervals are not seen here.
        /// </summary>
        public SortedSet<HistogramInterval> Intervals
        {
            get
            {
                if (intervals == null)
                {
                    intervals = new SortedSet<HistogramInterval>(data.Intervals, new HistogramInterval.IntervalComparer());
                }
                return intervals;
            }
        }

        public HistogramDisplayData(HistogramData data)
        {
            this.isAverage = false;
            this.data = data;
            KeyValuePair<string, SortedSet<string>> category = data.SelectedCategoryValues;
            Details.TitleOfForm = string.Format(GraphTitle.Value, category.Key);
            possibleTimeValues = new SortedSet<float>(data.SelectedTimeValues);
            // Only the selected values of the category get tiles in GetHistogramDetails.
            possibleCategoryValues = new SortedSet<string>(data.SelectedCategoryValues.Value);
            // One label slot for each selected category value plus slot 0 for the histogram type;
            // for example, values A and B give three slots.
            AllocateDataLabels(data.SelectedCategoryValues.Value.Count() + 1);
            DataLabels[0] = data.HistogramType;
            Details.Items[0].LabelName = DataLabels[0];
            int i = 1;
            foreach (string item in data.SelectedCategoryValues.Value)
            {
                DataLabels[i] = item;
                Details.Items[i].LabelName = DataLabels[i];
                Details.Items[i].Selected = true;
                i++;
            }
        }

        /// <summary>
        /// Keys are grid cells. X counts the category rows that kept at least one panel, and Y
        /// counts the kept time columns within that row, so skipped pairs leave no gaps. For
        /// example, with categories A, B and C where B has no selected items at any time, A's
        /// panels go in row 0 and C's in row 1.
        /// </summary>
        public IDictionary<Point, GraphData> GetHistogramDetails()
        {
            Dictionary<Point, GraphData> results = null;
            int j;
            HistogramDisplayData panelData = null;
            results = new Dictionary<Point, GraphData>();
            int i = 0;

            foreach (string catValue in possibleCategoryValues)
            {
                j = 0;
                foreach (float time in possibleTimeValues)
                {
                    // Must create a new HistogramDisplayData because in 
                    // SetGraphDataForTimeCatValue, SelectedTimeValues
                    // and SelectedCategoryValues is modified
                    panelData = new HistogramDisplayData(new HistogramData(data));

                    if (isAverage)
                    {
                        // We need to keep the deviation + the average for the provided re/dim/time
                        panelData.SetGraphDataForTimeCatValue(time, catValue, GraphDetails.GraphTypeComputation.Average);
                    }
                    else
                    {
                        // We need to keep the deviation + the value for the provided re/dim/time
                        panelData.SetGraphDataForTimeCatValue(time, catValue, GraphDetails.GraphTypeComputation.Default);
                    }

                    // Narrowing left nothing to plot for this pair, so no panel is added and j
                    // does not advance.
                    if (!panelData.data.SelectedItems.Any())
                        continue;
                    
                    // The colour comes from this instance's legend item whose label equals the
                    // category value; item 1 of the panel carries that value as its label.
                    Color color = GetColorForCategoryValue(catValue);
                    panelData.Details.Items[1].TraceColor = color;
                    panelData.Details.Factor = this.Details.Factor;
                    panelData.Details.Lines = this.Details.Lines;
                    panelData.Details.LineStep = this.Details.LineStep;
                    results.Add(new Point(i, j++), panelData);
                }
                if (j != 0)
                {
                    i++;
                }
            }
            return results;
        }

        /// <summary>
        /// Retrieve the Histogram Result that can be stored into the graph data.
        /// <b>Only 1 time and 1 category value must be provided</b>.
        /// </summary>
        /// <param name="time">
        /// Time value to select.
        /// </param>
        /// <param name="catValue">
        /// Category value to select in the SelectedCategoryValues KeyValuePair.
        /// </param>
        private void SetGraphDataForTimeCatValue(float time, string catValue, GraphDetails.GraphTypeComputation typeComputation)
        {
            int j;
            List<float> timeValues = null;
            SortedSet<string> categoryValues = null;
            double[,] deviation = null;
            List<string> listStratificationValue = null;

            // The category key is kept and only its set of values is replaced, so the selection
            // holds exactly one time and one category value.
            timeValues = new List<float>();
            timeValues.Add(time);
            data.SelectedTimeValues = timeValues;

            categoryValues = new SortedSet<string>();
            categoryValues.Add(catValue);

            data.SelectedCategoryValues = new KeyValuePair<string, SortedSet<string>>(data.SelectedCategoryValues.Key, categoryValues);

            // Returns before any labels or rows are set, leaving the constructor's labels in
            // place; GetHistogramDetails drops such panels.
            if (!data.SelectedItems.Any())
                return;

            AllocateDataLabels(2);
            DataLabels[0] = data.HistogramType;
            Details.Items[0].LabelName = DataLabels[0];
            DataLabels[1] = catValue;
            Details.Items[1].LabelName = DataLabels[1];
            Details.Items[1].Selected = true;

            // One row per interval. Column 0 holds the interval's lower bound, and column 1 adds
            // up the counts of every selected item for that interval, matched by position in each
            // item's intervals.
            AllocateDataItems(data.Intervals.Count(), 2);
            deviation = new double[DataItems.GetUpperBound(0) + 1, 1];
            foreach (var value in data.SelectedItems)
            {
                j = 0;
                foreach (KeyValuePair<HistogramInterval, float> interval in value.intervals)
                {
                    DataItems[j, 0] = interval.Key.LowerBound;
                    DataItems[j, 1] += interval.Value;
                    if (typeComputation == GraphDetails.GraphTypeComputation.Average)
                    {
                        // Deviations are matched by position in stdvalues; with several selected
                        // items, each row keeps the value from the last item.
                        KeyValuePair<HistogramInterval, float> stdVal = value.stdvalues.ElementAt(j);
                        deviation[j, 0] = stdVal.Value;
                    }
                    j++;
                }
            }
            this.Deviations = deviation;
            this.VarName = data.YUnits;
            listStratificationValue = new List<string>();
            foreach (var stratification in data.SelectedStratificationValues)
            {
                listStratificationValue.Add(string.Format("{0} : {1}", stratification.Key, string.Join(", ", stratification.Value)));
            }

            // For example, key Sex, value F, one stratification Age with 20 and 30, time variable
            // Year and time 2 give "Sex : F - Age : 20, 30 - Year 2".
            this.Details.Title = data.SelectedCategoryValues.Key + " : " +
                                 string.Join(", ", data.SelectedCategoryValues.Value) + " - " +
                                 string.Join(" - ", listStratificationValue) + " - " + data.TimeVariable + " " + time;
        }

        /// <summary>
        /// Linear search over the legend items; returns default(Color) when no label matches.
        /// </summary>
        private Color GetColorForCategoryValue(string catVal)
        {
            foreach (GraphItemDetails detail in Details.Items)
            {
                if (catVal.Equals(detail.LabelName))
                {
                    return detail.TraceColor;
                }
            }
            return default(Color);
        }
    }
}

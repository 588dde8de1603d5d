/*
 * Draws a line graph from GraphData in one DrawGraphic pass. It first picks the series columns and
 * computes a Y range for each: the data widened by any error bars, the item's fixed range, or a
 * shared range when VarName is set. It also computes the X range, then sizes the left margin and
 * the wrapped legend from font measurements before anything is drawn. Drawing then goes title, X
 * axis, Y caption, stacked Y axes, clipped polylines with error bars, and legend. CreateSeriesPen
 * gives each series and its legend entry the same pen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GPlot
{
    /// <summary>
    /// Draws a line graph: title, X axis of years, one Y scale per selected series in the series
    /// colour, the series as polylines with their dash patterns, error bars and a legend.
    /// </summary>
    public class LineGraph : BaseGraph
    {
        /// <summary>
        /// Dash patterns of LineStyleForm's rows 1 to 5 (row 1 is solid), in pixels.
        /// </summary>
        private static readonly float[][] dashPatterns = new float[][] {
            null,
            new float[] { 6, 4, 2, 4, 2, 4, 6, 4 },
            new float[] { 4, 4 },
            new float[] { 8, 4, 2, 4, 8, 6 },
            new float[] { 7, 4, 3, 4, 3, 4, 3, 4 } };

        public LineGraph(Form graphForm) : base()
        {
            this.graphForm = graphForm;
        }

        /// <summary>
        /// A row is a data point when it lies on the time step grid and holds a value; the rows
        /// in between are allocated by the Get...GraphData methods but never filled.
        /// </summary>
        private static bool IsDataPoint(GraphData graphData, int row, int column)
        {
            double value = graphData.DataItems[row, column];
            // The year is truncated to an int so the interval test below works on whole years.
            int year = (int)graphData.DataItems[row, 0];

            // With YearMin 2000 and YrsIntrvls 5, year 2007 gives 7 % 5 = 2 and is skipped, while
            // 2010 passes; an interval of 0 or less keeps every row.
            if (graphData.YrsIntrvls > 0 && (year - graphData.YearMin) % graphData.YrsIntrvls != 0)
                return false;
            // int.MinValue marks an unfilled cell, and NaN or infinite values would break the
            // scale and the pixel arithmetic.
            return value != int.MinValue && !double.IsNaN(value) && !double.IsInfinity(value);
        }

        /// <summary>
        /// Deviation of a point, or 0 when the graph has none for it.
        /// </summary>
        private static double GetDeviation(GraphData graphData, int row, int column)
        {
            double[,] deviations = graphData.Deviations;

            // Deviations has no year column, so data column c maps to deviation column c - 1;
            // points outside its bounds get no error bar.
            if (deviations == null || row >= deviations.GetLength(0) || column - 1 >= deviations.GetLength(1))
                return 0;
            double deviation = deviations[row, column - 1];
            return (double.IsNaN(deviation) || double.IsInfinity(deviation)) ? 0 : deviation;
        }

        /// <summary>
        /// Text of a scale value with the given number of decimals.
        /// </summary>
        private static string FormatValue(double value, int decimals)
        {
            // FormatValue(3.14159, 2) gives "3.14"; a negative count is clamped to "F0".
            return value.ToString("F" + Math.Max(0, decimals));
        }

        public override void DrawGraphic(Graphics g, Rectangle graphClientArea, GraphData graphData)
        {
            GraphDetails graphDetails = graphData.Details;
            double[,] dataItems = graphData.DataItems;
            Pen pen = null;
            SolidBrush brush = null;

            g.Clear(graphDetails.BackgroundColor);
            // The background is cleared before this check, so an empty graph still shows its
            // colour.
            if (dataItems == null || dataItems.GetLength(0) == 0)
                return;

            int rowCount = dataItems.GetLength(0);
            int[] numberType = graphData.NumberTypeLine;
            int[] integerDigits = graphData.IntegerDigitsCountLine;

            // The series: the selected items after item 0, whose columns exist in the data.
            List<int> columns = new List<int>();
            // GetNthSelectedIndex returns -1 past the last selected item, which ends the loop; n
            // starts at 1 to skip the first selected item.
            for (int n = 1; graphDetails.GetNthSelectedIndex(n) >= 0; n++)
            {
                int column = graphDetails.GetNthSelectedIndex(n);
                // Selected items with no matching data column are dropped, so every later index
                // into dataItems stays in range.
                if (column < dataItems.GetLength(1))
                    columns.Add(column);
            }

            try
            {
                pen = new Pen(graphDetails.ForeColor);
                brush = new SolidBrush(graphDetails.ForeColor);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Every spacing below comes from the size of "0" in the current font, so the
                // layout follows the font size.
                float lineHeight = g.MeasureString("0", fontCurrent).Height;
                float digitWidth = g.MeasureString("0", fontCurrent).Width;

                // Scale of each series: its data range (with the error bars shown), or the fixed
                // range of the item.
                double[] scaleMin = new double[columns.Count];
                double[] scaleMax = new double[columns.Count];
                for (int s = 0; s < columns.Count; s++)
                {
                    int column = columns[s];
                    GraphItemDetails item = graphDetails.Items[column];
                    double min = double.MaxValue;
                    double max = double.MinValue;

                    for (int row = 0; row < rowCount; row++)
                    {
                        if (!IsDataPoint(graphData, row, column))
                            continue;
                        double value = dataItems[row, column];
                        double deviation = 0;
                        // The range takes in the error bars only for the years that draw them, so
                        // every drawn bar fits inside the axis.
                        if (graphData.ShowErrorBars && graphData.ErrorBarsYear.Contains((int)dataItems[row, 0]))
                            deviation = GetDeviation(graphData, row, column);
                        min = Math.Min(min, value - deviation);
                        max = Math.Max(max, value + deviation);
                    }
                    // A fixed range replaces the data range outright, even where the data falls
                    // outside it.
                    if (!item.AutoScaling)
                    {
                        min = item.ScaleMin;
                        max = item.ScaleMax;
                    }
                    // Here min > max only when no row held a data point, because min stays at
                    // MaxValue; such a series gets the range 0..1.
                    if (min > max)
                    {
                        min = 0;
                        max = 1;
                    }
                    // A flat series has a zero range and would divide by zero; for example, all
                    // values 5 give the range 4..6.
                    if (min == max)
                    {
                        min = min - 1;
                        max = max + 1;
                    }
                    scaleMin[s] = min;
                    scaleMax[s] = max;
                }

                // When the series are the categories of one variable (VarName), the automatic
                // scales share one range so that the lines can be compared.
                if (!string.IsNullOrEmpty(graphData.VarName))
                {
                    double min = double.MaxValue;
                    double max = double.MinValue;
                    for (int s = 0; s < columns.Count; s++)
                    {
                        if (graphDetails.Items[columns[s]].AutoScaling)
                        {
                            min = Math.Min(min, scaleMin[s]);
                            max = Math.Max(max, scaleMax[s]);
                        }
                    }
                    for (int s = 0; s < columns.Count; s++)
                    {
                        if (graphDetails.Items[columns[s]].AutoScaling)
                        {
                            scaleMin[s] = min;
                            scaleMax[s] = max;
                        }
                    }
                }

                // X range: the years, or the fixed range of item 0.
                double xMin = graphData.YearMin;
                double xMax = graphData.YearMax;
                if (graphDetails.Items.Length > 0 && !graphDetails.Items[0].AutoScaling)
                {
                    xMin = graphDetails.Items[0].ScaleMin;
                    xMax = graphDetails.Items[0].ScaleMax;
                }
                // A single year, such as 2000..2000, becomes 2000..2001, which keeps the X
                // division from being zero.
                if (xMax <= xMin)
                    xMax = xMin + 1;

                // Left margin: the Y caption, then one axis per series, each as wide as its
                // largest value (integer digits + decimals + sign/point).
                float[] axisWidth = new float[columns.Count];
                float leftMargin = graphMarginLeft;
                bool hasYCaption = !string.IsNullOrEmpty(graphData.VarName);
                if (hasYCaption)
                    leftMargin += lineHeight;
                for (int s = 0; s < columns.Count; s++)
                {
                    int n = s + 1;
                    // NumberTypeLine and IntegerDigitsCountLine are read by series position plus
                    // one, with 0 for the X axis. Three integer digits and two decimals give 3 + 2
                    // + 2 = 7 digit widths, plus 8 pixels.
                    int digits = (n < integerDigits.Length ? integerDigits[n] : 1) + (n < numberType.Length ? numberType[n] : 0) + 2;
                    axisWidth[s] = digits * digitWidth + 8;
                    leftMargin += axisWidth[s];
                }

                // Legend rows under the X axis caption.
                float legendSample = 30;
                List<List<int>> legendRows = new List<List<int>>();
                float maxLegendWidth = graphClientArea.Width - leftMargin - graphMarginRight;
                float rowWidth = 0;
                for (int s = 0; s < columns.Count; s++)
                {
                    float width = legendSample + 5 + g.MeasureString(graphDetails.Items[columns[s]].LabelName, fontCurrent).Width + 15;
                    // The first entry always opens a row. An entry wider than the whole row starts
                    // a new row only when the current one already holds something, so no empty
                    // rows are made.
                    if (legendRows.Count == 0 || (rowWidth + width > maxLegendWidth && rowWidth > 0))
                    {
                        legendRows.Add(new List<int>());
                        rowWidth = 0;
                    }
                    legendRows[legendRows.Count - 1].Add(s);
                    rowWidth += width;
                }

                float left = graphClientArea.Left + leftMargin;
                float top = graphClientArea.Top + graphMarginTop;
                // Half the width of the last X label is kept free on the right, so that label,
                // centred on the axis end, stays inside the area.
                float right = graphClientArea.Right - graphMarginRight - g.MeasureString(FormatValue(xMax, numberType.Length > 0 ? numberType[0] : 0), fontCurrent).Width / 2;
                // Below the axis there is room for the tick labels, the X caption, one line per
                // legend row and 10 more pixels.
                float bottom = graphClientArea.Bottom - graphMarginBottom - lineHeight * (2 + legendRows.Count) - 10;
                // If the plot is too small, the method returns without drawing; the finally block
                // still disposes the pen and brush.
                if (right - left < 10 || bottom - top < 10)
                    return;
                float plotWidth = right - left;
                float height = bottom - top;

                // Title
                SizeF titleSize = MeasureString(g, graphDetails.Title, fontTitle);
                MoveTo(left + plotWidth / 2 - titleSize.Width / 2, top - titleSize.Height - 3);
                DrawString(g, graphDetails.Title, brush, fontTitle);

                // X axis with TicksX intervals
                int ticksX = Math.Max(1, graphDetails.TicksX);
                MoveTo(left, bottom);
                LineTo(g, right, bottom, pen);
                for (int t = 0; t <= ticksX; t++)
                {
                    double value = xMin + (xMax - xMin) * t / ticksX;
                    float x = left + plotWidth * t / ticksX;
                    MoveTo(x, bottom);
                    LineTo(g, x, bottom + 5, pen);
                    string label = FormatValue(value, numberType.Length > 0 ? numberType[0] : 0);
                    MoveTo(x - g.MeasureString(label, fontCurrent).Width / 2, bottom + 6);
                    DrawString(g, label, brush);
                }
                string xCaption = graphDetails.Items.Length > 0 ? graphDetails.Items[0].LabelName : "";
                MoveTo(left + plotWidth / 2 - g.MeasureString(xCaption, fontCurrent).Width / 2, bottom + 6 + lineHeight);
                DrawString(g, xCaption, brush);

                // Y caption
                if (hasYCaption)
                {
                    MoveTo(graphClientArea.Left + graphMarginLeft, top + height / 2);
                    DrawStringVertical(g, graphData.VarName, brush, fontCurrent);
                }

                // One Y axis per series, the first next to the plot
                int ticksY = Math.Max(1, graphDetails.TicksY);
                // The first axis sits on the plot's left edge, and each next axis is moved left by
                // the width of the one before it, inside the margin reserved above.
                float axisX = left;
                for (int s = 0; s < columns.Count; s++)
                {
                    int n = s + 1;
                    using (Pen axisPen = new Pen(graphDetails.Items[columns[s]].TraceColor))
                    using (SolidBrush axisBrush = new SolidBrush(graphDetails.Items[columns[s]].TraceColor))
                    {
                        MoveTo(axisX, top);
                        LineTo(g, axisX, bottom, axisPen);
                        for (int t = 0; t <= ticksY; t++)
                        {
                            double value = scaleMin[s] + (scaleMax[s] - scaleMin[s]) * t / ticksY;
                            float y = bottom - height * t / ticksY;
                            MoveTo(axisX - 4, y);
                            LineTo(g, axisX, y, axisPen);
                            MoveTo(axisX - 5, y - lineHeight / 2);
                            // Labels are right-aligned 5 pixels left of the axis and centred on
                            // the tick, in the series colour.
                            DrawStringRight(g, FormatValue(value, n < numberType.Length ? numberType[n] : 0), axisBrush, fontCurrent);
                        }
                    }
                    axisX -= axisWidth[s];
                }

                // Series, clipped to the plot area
                GraphicsState state = g.Save();
                // The clip reaches 4 pixels beyond each side so that the 3-pixel error bar caps at
                // the first and last years are not cut.
                g.SetClip(new RectangleF(left - 4, top - 1, plotWidth + 8, height + 2));
                for (int s = 0; s < columns.Count; s++)
                {
                    int column = columns[s];
                    GraphItemDetails item = graphDetails.Items[column];
                    using (Pen seriesPen = CreateSeriesPen(item, s))
                    using (Pen barPen = new Pen(item.TraceColor))
                    {
                        bool first = true;
                        for (int row = 0; row < rowCount; row++)
                        {
                            if (!IsDataPoint(graphData, row, column))
                                continue;
                            double x = left + plotWidth * (dataItems[row, 0] - xMin) / (xMax - xMin);
                            // The scale minimum maps to the bottom and the maximum to the top;
                            // with scale 0..10 and height 200, the value 2.5 lands 50 pixels above
                            // the bottom.
                            double y = bottom - height * (dataItems[row, column] - scaleMin[s]) / (scaleMax[s] - scaleMin[s]);
                            // Gaps are not broken: a skipped row simply joins the previous point
                            // to the next data point.
                            if (first)
                                MoveTo(x, y);
                            else
                                LineTo(g, x, y, seriesPen);
                            first = false;

                            // Error bar with caps
                            if (graphData.ShowErrorBars && graphData.Deviations != null && graphData.ErrorBarsYear.Contains((int)dataItems[row, 0]))
                            {
                                double deviation = GetDeviation(graphData, row, column);
                                double yLow = bottom - height * (dataItems[row, column] - deviation - scaleMin[s]) / (scaleMax[s] - scaleMin[s]);
                                double yHigh = bottom - height * (dataItems[row, column] + deviation - scaleMin[s]) / (scaleMax[s] - scaleMin[s]);
                                DrawLineF(g, new PointF((float)x, (float)yLow), new PointF((float)x, (float)yHigh), barPen);
                                // Each cap is 6 pixels wide, centred on the point.
                                DrawLineF(g, new PointF((float)x - 3, (float)yLow), new PointF((float)x + 3, (float)yLow), barPen);
                                DrawLineF(g, new PointF((float)x - 3, (float)yHigh), new PointF((float)x + 3, (float)yHigh), barPen);
                            }
                            // This sets the current point back to the data point after the error
                            // bar, so the next segment starts from the value and not from a cap.
                            MoveTo(x, y);
                        }
                    }
                }
                g.Restore(state);

                // Legend
                float legendY = bottom + 8 + lineHeight * 2;
                foreach (List<int> legendRow in legendRows)
                {
                    float legendX = left;
                    foreach (int s in legendRow)
                    {
                        GraphItemDetails item = graphDetails.Items[columns[s]];
                        using (Pen seriesPen = CreateSeriesPen(item, s))
                        {
                            MoveTo(legendX, legendY + lineHeight / 2);
                            LineTo(g, legendX + legendSample, legendY + lineHeight / 2, seriesPen);
                        }
                        MoveTo(legendX + legendSample + 5, legendY);
                        DrawString(g, item.LabelName, brush);
                        // The step uses the same width formula as the row layout, so the entries
                        // line up with the computed rows.
                        legendX += legendSample + 5 + g.MeasureString(item.LabelName, fontCurrent).Width + 15;
                    }
                    legendY += lineHeight;
                }
            }
            finally
            {
                if (pen != null)
                    pen.Dispose();
                if (brush != null)
                    brush.Dispose();
            }
        }

        /// <summary>
        /// Pen of a series: its colour and its line style (-1 takes the pattern from the series
        /// position).
        /// </summary>
        private Pen CreateSeriesPen(GraphItemDetails item, int seriesIndex)
        {
            Pen seriesPen = new Pen(item.TraceColor);
            // Style -1 cycles through the five patterns by series position, so the sixth series
            // (index 5) is solid again. A style of 5 or more leaves the pen solid, and the caller
            // owns the returned pen and must dispose it.
            int style = item.LineStyle >= 0 ? item.LineStyle : seriesIndex % dashPatterns.Length;
            if (style < dashPatterns.Length && dashPatterns[style] != null)
                seriesPen.DashPattern = dashPatterns[style];
            return seriesPen;
        }
    }
}

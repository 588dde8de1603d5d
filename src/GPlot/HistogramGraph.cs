/*
 * Draws one histogram panel from HistogramDisplayData with GDI+: axes, interval labels, title, Y
 * units, bars and optional error bars. DrawGraphic lays out the plot rectangle inside the client
 * area, draws the axes and text, and copies each row's lower bound and deviation into a two-column
 * array for DrawGraphHelper. DrawGraphHelper scales the bars to the largest value, fills them with
 * hatch lines or a solid fill, records error bar ends clamped to the plot, and writes the Y tick
 * labels. DrawErrorBars then draws those bars with the pen from the pen property. The constructor
 * creates the fonts and pens, and Dispose releases them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace GPlot
{
    public  class HistogramGraph : BaseGraph
    {
        private static int graphBarTitleHeight;
        private static int graphMarginLegendHeight;
        private static int graphYAxisLegengWidth;
        private Pen pencil;
        private bool showErrorBars;

        /// <summary>
        /// When set, error bars are drawn, and the Y scale leaves room for each value plus its
        /// deviation plus one.
        /// </summary>
        public  bool showErrorBar {
            get {
                return this.showErrorBars;
            }
            set {
                this.showErrorBars = value;
            }
        }

        /// <summary>
        /// DrawErrorBars always draws with this pen, whatever pen it is passed.
        /// </summary>
        public  Pen pen {
            get {
                return this.pencil;
            }
            set {
                this.pencil = value;
            }
        }

        /// <summary>
        /// Data of any other type is ignored and nothing is drawn. An InvalidCastException raised
        /// while drawing is caught the same way.
        /// </summary>
        public override void DrawGraphic(Graphics g, System.Drawing.Rectangle graphClientArea, GraphData graphData)
        {
            try
            {
                DrawGraphic(g, graphClientArea, (HistogramDisplayData)graphData);
            }
            catch (InvalidCastException)
            {
                // Not an HistogramDisplayData
            }
        }

        private void DrawGraphic(Graphics g, System.Drawing.Rectangle graphClientArea, HistogramDisplayData graphData)
        {
            double position;
            double bottom;
            double left;
            double width;
            double height;
            double tickStepX;
            double tickStepY;
            double colnumy;
            int rowCount;
            int ticksY;
            double[,] dataItems = null;
            double[,] deviations = null;
            GraphDetails graphDetails = null;
            Pen pen = null;
            SolidBrush brush = null;
            string label = null;
            string legend = null;
            Rectangle pGraphClientArea;
            SizeF stringSize;
            Color key = new Color();
            graphDetails = graphData.Details;
            pen = new Pen(graphDetails.ForeColor);
            brush = new SolidBrush(graphDetails.ForeColor);
            // A negative index skips the Y units and the bars. Otherwise it selects both the
            // DataItems column that gives the bar heights and the legend item whose colour draws
            // them.
            colnumy = (double) graphDetails.GetNthSelectedIndex(1);
            rowCount = graphData.GetDataRowCount;
            dataItems = graphData.DataItems;
            try
            {
                g.Clear(graphDetails.BackgroundColor);
                int yAxisMargin = 90;
                // Margins are 90 px left, 50 top, 22 right and 62 bottom. For example, a 600 by
                // 400 client area gives a 488 by 288 plot starting 90 px right and 50 px down.
                pGraphClientArea = new Rectangle(graphClientArea.Left + yAxisMargin, graphClientArea.Top + 50, graphClientArea.Width - yAxisMargin - 20 - 2, graphClientArea.Height - 50 - 40 - 20 - 2);
                left = (double) pGraphClientArea.Left;
                bottom = (double) pGraphClientArea.Bottom;
                width = (double) pGraphClientArea.Width;
                height = (double) pGraphClientArea.Height;
                ticksY = graphDetails.TicksY;
                // One column for each data row and ticksY equal Y steps; for example, 488 px over
                // 8 rows gives 61 px columns.
                tickStepX = width / ((double) rowCount);
                tickStepY = height / ((double) ticksY);

                MoveTo(left, bottom);
                LineTo(g, left, bottom - height, pen);
                position = bottom;
                // Runs ticksY + 1 times, so both the origin and the top of the axis get a tick.
                for (double tick = 0.0; tick <= ticksY; tick += 1.0)
                {
                    MoveTo(left - 5.0, position);
                    LineTo(g, left, position, pen);
                    position = position - tickStepY;
                }

                MoveTo(left, bottom);
                LineTo(g, left + width, bottom, pen);
                MoveTo(left, bottom);
                LineTo(g, left, bottom + 5.0, pen);
                // Ticks mark the right edge of each column, starting one column past the origin.
                position = (left + 1.0) + tickStepX;
                for (int tick = 1; tick <= rowCount; tick++)
                {
                    MoveTo(position, bottom);
                    LineTo(g, position, bottom + 5.0, pen);
                    position += tickStepX;
                }

                position = left + 2.0;
                // Deviations from SetGraphDataForTimeCatValue has a single column, so its Length
                // is the row count. Column 0 takes the lower bound and column 1 the deviation,
                // which is the layout DrawGraphHelper reads.
                deviations = new double[graphData.Deviations.Length, 2];
                for (int n = 0; n < rowCount; n++)
                {
                    // Labels come from the sorted Intervals set by position and are centred in
                    // their column 14 px under the axis; label n matches DataItems row n only
                    // while both keep the same interval order.
                    label = graphData.Intervals.ElementAt(n).ToString();
                    deviations[n, 0] = dataItems[n, 0];
                    deviations[n, 1] = graphData.Deviations[n, 0];
                    stringSize = g.MeasureString(label, this.fontCurrent);
                    double labelWidth = (double) stringSize.Width;
                    MoveTo((position - labelWidth / 2.0) + tickStepX / 2.0, bottom + 14.0);
                    DrawString(g, label, brush);
                    position = position + tickStepX;
                }

                MoveTo(position - tickStepX / 3.0, bottom + 14.0);
                // The axis legend names the histogram type from item 0 and is centred under the
                // plot.
                legend = graphDetails.Items[0].LabelName + " (Class limits)";
                SizeF legendSize = g.MeasureString(legend, this.fontCurrent);
                double legendX = (left + width / 2.0) - legendSize.Width / 2.0;
                double legendY = bottom + 30.0;
                MoveTo(legendX, legendY);
                DrawString(g, legend, brush);

                stringSize = MeasureString(g, graphData.Details.Title, this.fontTitle);
                // The title is centred over the plot in the bold title font, with its bottom 5 px
                // above the plot top.
                double titleX = (left + width / 2.0) - ((int) stringSize.Width) / 2;
                double titleY = pGraphClientArea.Top - ((int) stringSize.Height) - 5;
                MoveTo(titleX, titleY);
                DrawString(g, graphDetails.Title, brush, this.fontTitle);

                if (colnumy >= 0.0)
                {
                    double unitsX = left - 60.0;
                    double unitsY = bottom - (height / 2.0) - 4.0;
                    string s = graphData.YUnits;
                    MoveTo(unitsX, unitsY);
                    DrawStringVertical(g, s, brush, this.fontCurrent);
                    // The plot geometry and column spacing are passed on so the bars line up with
                    // the ticks and labels drawn above.
                    this.DrawGraphHelper(g, graphDetails, graphData.DataItems, rowCount, colnumy, width, height, left, bottom, tickStepX, tickStepY, ticksY, key, deviations);
                }
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }
                if (brush != null)
                {
                    brush.Dispose();
                }
            }
        }

        public HistogramGraph() : base()
        {
            FontFamily family = null;
            // If any allocation throws, constructed stays false and the finally block runs the
            // base Dispose before the exception propagates.
            bool constructed = false;
            try
            {
                this.penCurrent = new Pen(Color.Red);
                family = new FontFamily("Arial");
                this.fontCurrent = new Font(family, 8f);
                if (family != null)
                {
                    family.Dispose();
                }
                family = new FontFamily("Arial");
                this.fontTitle = new Font(family, 8.5f, FontStyle.Bold);
                if (family != null)
                {
                    family.Dispose();
                }
                this.pencil = new Pen(Color.Black);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Releases the four drawing objects made by the constructor; only Dispose(true) calls it.
        /// </summary>
        private void DisposeResources()
        {
            if (this.penCurrent != null)
            {
                this.penCurrent.Dispose();
            }
            if (this.fontCurrent != null)
            {
                this.fontCurrent.Dispose();
            }
            if (this.fontTitle != null)
            {
                this.fontTitle.Dispose();
            }
            if (this.pencil != null)
            {
                this.pencil.Dispose();
            }
        }

        /// <summary>
        /// Rows of datinput are intervals, and column colnumy holds the values. deviations needs at
        /// least numobs rows, with the deviation in column 1. xbase and ybase are the plot's left
        /// edge and bottom, distxtics is the column width and distbtics is the Y tick spacing.
        /// </summary>
        public void DrawGraphHelper(Graphics g, GraphDetails graphDetails, double[,] datinput, int numobs, double colnumy, double xaxlen, double yaxlen, double xbase, double ybase, double distxtics, double distbtics, int numticy, Color colbarinput, double[,] deviations)
        {
            GraphItemDetails graphItemDetails = graphDetails.Items[(int) colnumy];
            Pen pen = new Pen(graphItemDetails.TraceColor);
            SolidBrush brush = new SolidBrush(graphDetails.ForeColor);
            bool lines = graphDetails.Lines;
            try
            {
                // factor is the bar width in pixels, and offset centres the bar in its column. For
                // example, a 50 px column with Factor 0.6 gives a 30 px bar and an offset of 9.5,
                // so the first bar starts 11.5 px right of xbase.
                double factor = graphDetails.Factor * distxtics;
                double offset = (distxtics - 1.0 - factor) / 2.0;
                double lineStep = graphDetails.LineStep;
                // With error bars on, each value counts as value plus deviation plus one so its
                // error bar fits; values 4 and 9, with a deviation of 2 on 9, give a maximum of
                // 12.
                double maxValue = datinput[0, (int)colnumy];
                for (int j = 0; j < numobs; j++)
                {
                    double value = datinput[j, (int)colnumy];
                    if (showErrorBars)
                    {
                        value += deviations[j, 1] + 1.0;
                    }
                    if (value > maxValue)
                        maxValue = value;
                }
                // A manual scale replaces the computed maximum, and bar heights are not clamped,
                // so values above ScaleMax draw past the top of the axis.
                if (!graphItemDetails.AutoScaling)
                {
                    maxValue = graphItemDetails.ScaleMax;
                }
                double scaleMax = maxValue;
                double position = xbase + (distxtics - (factor + offset)) + 1.0;
                bool[,] hasErrorBar = new bool[numobs, 1];
                PointF[,] errorBarEnds = new PointF[numobs, 2];
                for (int i = 0; i < numobs; i++)
                {
                    // Rows with a zero value draw nothing, but position still advances below so
                    // each bar stays over its label.
                    if (datinput[i, (int)colnumy] != 0.0)
                    {
                        MoveTo(position, ybase - 1.0);
                        // Bar heights snap to whole pixels. For example, 7.9 over a scale of 10 on
                        // a 300 px axis gives 237.
                        double barHeight = datinput[i, (int)colnumy] * yaxlen / scaleMax;
                        double barTop = ybase - (int)barHeight;
                        LineTo(g, position, barTop, pen);
                        LineTo(g, position + factor, barTop, pen);
                        LineTo(g, position + factor, ybase - 1.0, pen);
                        // Error bar ends are recorded whether or not showErrorBars is set; only
                        // the drawing depends on it.
                        if (deviations[i, 1] != 0.0)
                        {
                            hasErrorBar[i, 0] = true;
                            // The results are clamped to the plot area below.
                            float lower = (float)((datinput[i, (int)colnumy] - deviations[i, 1]) * yaxlen / scaleMax);
                            float upper = (float)((datinput[i, (int)colnumy] + deviations[i, 1]) * yaxlen / scaleMax);
                            lower = (float)(ybase - lower);
                            // An end below the axis is pulled to ybase - 1 and one above the plot
                            // to its top. DrawErrorBars compares against these exact values to
                            // leave the caps off clamped ends.
                            if (lower > ybase)
                            {
                                lower = (float)(ybase - 1.0);
                            }
                            upper = (float)(ybase - upper);
                            if (upper < ybase - yaxlen)
                            {
                                upper = (float)(ybase - yaxlen);
                            }
                            errorBarEnds[i, 0] = new PointF((float)(position + factor / 2.0), lower);
                            errorBarEnds[i, 1] = new PointF((float)(position + factor / 2.0), upper);
                        }
                        // With Lines set, translucent hatch rows are drawn every lineStep px from
                        // the axis up. Otherwise every 1 px row is drawn, which fills the bar.
                        // Both stay 1 px inside the outline.
                        if (lines == true)
                        {
                            double lineY = ybase - lineStep;
                            Pen hatchPen = new Pen(Color.FromArgb(90, pen.Color), 1f);
                            while (lineY > barTop)
                            {
                                MoveTo(position + 1.0, lineY);
                                LineTo(g, (position + factor) - 1.0, lineY, hatchPen);
                                lineY -= lineStep;
                            }
                            hatchPen.Dispose();
                        }
                        else
                        {
                            double lineY = ybase;
                            Pen fillPen = new Pen(Color.FromArgb(60, pen.Color), 1f);
                            while (lineY > barTop)
                            {
                                MoveTo(position + 1.0, lineY);
                                LineTo(g, (position + factor) - 1.0, lineY, fillPen);
                                lineY -= 1.0;
                            }
                            fillPen.Dispose();
                        }
                    }
                    position += distxtics;
                }
                if (showErrorBars)
                {
                    DrawErrorBars(g, errorBarEnds, pen, hasErrorBar, yaxlen, ybase, (float)(factor / 2.0));
                }
                // Writes numticy + 1 labels from 0 to maxValue, rounded to whole numbers; maxValue
                // 12 with 4 ticks gives 0, 3, 6, 9 and 12.
                double labelY = ybase - 11.0;
                double labelValue = 0.0;
                double labelStep = maxValue / numticy;
                for (double tick = 1.0; tick <= (numticy + 1); tick += 1.0)
                {
                    MoveTo(xbase - 32.0, labelY + 4.0);
                    string str = labelValue.ToString("0");
                    DrawString(g, str, brush);
                    labelY = labelY - distbtics;
                    labelValue = labelValue + labelStep;
                }
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }
                if (brush != null)
                {
                    brush.Dispose();
                }
            }
        }

        /// <summary>
        /// tickSize is the half-width of the caps, at least 5 px; DrawGraphHelper passes half the
        /// bar width, so caps normally span the bar.
        /// </summary>
        public void DrawErrorBars(Graphics g, PointF[,] errorBars, Pen penLine, bool[,] hasErrorBar, double yaxlen, double ybase, float tickSize)
        {
            int index = 0;
            penLine = pencil;
            if (tickSize < 5f)
            {
                tickSize = 5f;
            }
            // index advances in step with the flags, so errorBars rows line up with hasErrorBar rows.
            // The inner dimension has length 1.
            for (int i = hasErrorBar.GetLowerBound(0); i <= hasErrorBar.GetUpperBound(0); i++)
            {
                for (int j = hasErrorBar.GetLowerBound(1); j <= hasErrorBar.GetUpperBound(1); j++)
                {
                    if (hasErrorBar[i, j])
                    {
                        // Caps are drawn only at ends that were not clamped; the vertical line is
                        // always drawn.
                        if (errorBars[index, 1].Y != (ybase - yaxlen))
                        {
                            PointF upperLeft = new PointF(errorBars[index, 1].X - tickSize, errorBars[index, 1].Y);
                            PointF upperRight = new PointF(errorBars[index, 1].X + tickSize, errorBars[index, 1].Y);
                            this.DrawLineF(g, upperLeft, upperRight, penLine);
                        }
                        if (errorBars[index, 0].Y != (ybase - 1.0))
                        {
                            PointF lowerLeft = new PointF(errorBars[index, 0].X - tickSize, errorBars[index, 0].Y);
                            PointF lowerRight = new PointF(errorBars[index, 0].X + tickSize, errorBars[index, 0].Y);
                            this.DrawLineF(g, lowerLeft, lowerRight, penLine);
                        }
                        this.DrawLineF(g, errorBars[index, 0], errorBars[index, 1], penLine);
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// With disposing set, this class's resources are released first, and the finally makes the
        /// base Dispose run even if releasing one of them throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Sets the shared layout sizes once for the type.
        /// </summary>
        static HistogramGraph()
        {
            graphYAxisLegengWidth = 50;
            graphMarginLegendHeight = 40;
            graphBarTitleHeight = 20;
        }
    }
}

/*
 * Collects histogram rows and serves them grouped by four keys. Each row is an Item with ten bins
 * for one Plot_ID, plot, year and species. AddItem appends to a flat list and clears SortFlag, and
 * the grouped getters call Sort first when the flag is clear. Sort reorders the flat list in place
 * and rebuilds nested item lists together with parallel key lists, so a key's position in a key
 * list is its index in the matching item list. GetGraphData gathers one year and species across
 * several plots and sums or averages the bins into a GraphData. The constructor also loads the
 * plots info table through Trees.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace GPlot
{
    public partial class InputDataHist
    {
        /// <summary>
        /// The constructor fixes each array at ten entries. GetGraphData takes the bin count from
        /// these lengths, and Print writes ten values of var.
        /// </summary>
        public class Item
        {
            public string Plot_ID;
            public int plot;
            public int year;
            public double total;
            public double totalErr;
            public string species;
            /// <summary>
            /// Holds the x position of each bin, which GetGraphData copies into the first data
            /// column.
            /// </summary>
            public double[] varx;
            public double[] var;         //Height
            public double[] err;         //Height Error
            public string varName;

            public Item()
            {
                varx = new double[10];
                var = new double[10];
                err = new double[10];
            }

        }

        private List<Item> itemList;
        /// <summary>
        /// Deepest grouping: [Plot_ID index][plot index][year index][species index] gives the items
        /// of one species. The three item-list fields below hold the upper levels, each with one
        /// index fewer.
        /// </summary>
        private List<List<List<List<List<Item>>>>> itemListListListListListPlot_IDPlotYearSpecies;
        private List<List<List<List<Item>>>> itemListListListListPlot_IDPlotYear;
        private List<List<List<Item>>> itemListListListPlot_IDPlot;
        private List<List<Item>> itemListListPlot_ID;
        /// <summary>
        /// Key lists parallel the item lists: this field's [p][k][y][s] is the species of items
        /// [p][k][y][s], yearListListListPlot_IDPlot[p][k][y] the year, plotListListPlot_ID[p][k]
        /// the plot, and plot_IDList[p] the Plot_ID.
        /// </summary>
        private List<List<List<List<string>>>> speciesListListListListPlot_IDPlotYear;
        private List<List<List<int>>> yearListListListPlot_IDPlot;
        private List<List<int>> plotListListPlot_ID;
        private List<string> plot_IDList;            //List of different sample sets.

        /// <summary>
        /// Plot_ID to a per-plot table, as returned by Trees.ReadPlotsInfoFile. This class only
        /// hands it out through getPlotsInfos.
        /// </summary>
        private Dictionary<string, Dictionary<int, int>> PlotsInfos;
        /// <summary>
        /// True while the nested lists match itemList. AddItem clears it and a Sort that completes
        /// sets it.
        /// </summary>
        private bool SortFlag;

        private string varName;

        public InputDataHist ()
        {
            SortFlag = false;
            plot_IDList = new List<string> ();
            itemList = new List<Item> ();
            itemListListPlot_ID = new List<List<Item>> ();
            itemListListListPlot_IDPlot = new List<List<List<Item>>> ();
            itemListListListListPlot_IDPlotYear = new List<List<List<List<Item>>>> ();
            itemListListListListListPlot_IDPlotYearSpecies = new List<List<List<List<List<Item>>>>> ();
            plotListListPlot_ID = new List<List<int>> ();
            yearListListListPlot_IDPlot = new List<List<List<int>>> ();
            speciesListListListListPlot_IDPlotYear = new List<List<List<List<string>>>> ();
            PlotsInfos = new Dictionary<string, Dictionary<int, int>> ();
            // The plots info file is read at construction, so each new instance reads it again.
            ReadPlotsInfos ();
        }

        /// <summary>
        /// Reads the plots info file the model writes ("plots.info", in the working folder) with the
        /// same reader as Trees: Plot_ID -> (plot -> last year, -999 -> year step).
        /// </summary>
        private void ReadPlotsInfos ()
        {
            PlotsInfos = Trees.ReadPlotsInfoFile ("plots.info");
        }

        public void Print()
        {
            int i;

            // Sorting first prints the items in the grouped order the nested lists use. The ten
            // var values go out with Write, so the total lands on the same trace line.
            if (!SortFlag)
            {
                Sort();
            }

            Trace.WriteLine ("itemNumber = " + itemList.Count);
            foreach (Item I in itemList)
            {
                Trace.WriteLine ("I->plot = " + I.plot);
                Trace.WriteLine ("I->year = " + I.year);
                Trace.WriteLine ("I->species = " + I.species);
                Trace.WriteLine ("I->varName = " + I.varName);
                Trace.WriteLine ("I->var: ");
                for (i = 0; i < 10; i++)
                {
                    Trace.Write (I.var[i] + "  ");
                }
                Trace.WriteLine ("I->total = " + I.total);
            }
        }

        /// <summary>
        /// Rebuilds every grouped list from scratch. itemList is grouped by Plot_ID in place and
        /// split into one list per Plot_ID. Each of those is sorted by plot and split, each plot's
        /// items are sorted by year and split, and each year's items are grouped by species and
        /// split. Plot and year come out ascending; Plot_ID and species are only made contiguous,
        /// not ordered.
        /// </summary>
        public void Sort()
        {
            List<Item> plotList = null;
            List<Item> yearList = null;
            List<Item> speciesList = null;
            Item temp = null;

            try
            {
                // New list objects are assigned rather than cleared, so lists handed out by
                // earlier getters keep their old contents.
                plot_IDList = new List<string> ();
                itemListListPlot_ID = new List<List<Item>> ();
                itemListListListPlot_IDPlot = new List<List<List<Item>>> ();
                itemListListListListPlot_IDPlotYear = new List<List<List<List<Item>>>> ();
                itemListListListListListPlot_IDPlotYearSpecies = new List<List<List<List<List<Item>>>>> ();
                plotListListPlot_ID = new List<List<int>> ();
                yearListListListPlot_IDPlot = new List<List<List<int>>> ();
                speciesListListListListPlot_IDPlotYear = new List<List<List<List<string>>>> ();
                // No items: the lists stay empty.
                if (itemList.Count == 0)
                {
                    SortFlag = true;
                    return;
                }

                // Insertion pass that moves each item left until its left neighbour has the same
                // Plot_ID. Items of one Plot_ID end up adjacent, and an ID not seen before moves
                // to the front: Plot_IDs A, B, A become B, A, A.
                for (int i = 1; i < itemList.Count; i++)
                {
                    for (int j = i; j > 0; j--)
                    {
                        if (itemList[j].Plot_ID == itemList[j - 1].Plot_ID)
                        {
                            break;
                        }
                        else
                        {
                            temp = itemList[j - 1];
                            itemList[j - 1] = itemList[j];
                            itemList[j] = temp;
                        }
                    }
                }

                // With equal Plot_IDs adjacent, a new sublist starts at each change of ID, and
                // plot_IDList records each ID in the same order as the sublists.
                plotList = new List<Item> ();
                itemListListPlot_ID.Add (plotList);
                string plotId = itemList.Count > 0 ? itemList[0].Plot_ID : null;
                plot_IDList.Add (plotId);
                foreach (Item I in itemList)
                {
                    if (I.Plot_ID != plotId)
                    {
                        plotList = new List<Item> ();
                        itemListListPlot_ID.Add (plotList);
                        plotId = I.Plot_ID;
                        plot_IDList.Add (plotId);
                    }
                    plotList.Add (I);
                }

                foreach (List<Item> plotIdItems in itemListListPlot_ID)
                {
                    // Insertion sort ascending by plot. The >= test stops at equal plots, so items
                    // of the same plot keep their relative order.
                    for (int i = 1; i < plotIdItems.Count; i++)
                    {
                        for (int j = i; j > 0; j--)
                        {
                            if (plotIdItems[j].plot >= plotIdItems[j - 1].plot)
                            {
                                break;
                            }
                            else
                            {
                                temp = plotIdItems[j - 1];
                                plotIdItems[j - 1] = plotIdItems[j];
                                plotIdItems[j] = temp;
                            }
                        }
                    }

                    List<int> plotListAux = new List<int> ();
                    List<List<Item>> yearListList = new List<List<Item>> ();
                    List<List<List<Item>>> yearSpeciesListListList = new List<List<List<Item>>> ();
                    List<List<int>> yearListListAux = new List<List<int>> ();
                    List<List<List<List<Item>>>> speciesListListList = new List<List<List<List<Item>>>> ();
                    List<List<List<string>>> speciesListListListAux = new List<List<List<string>>> ();

                    yearList = new List<Item> ();
                    yearListList.Add (yearList);
                    // Splits the sorted items at each change of plot. Despite its name, each
                    // yearList here holds one plot's items, which the next level splits by year.
                    int plotNum = plotIdItems[0].plot;
                    plotListAux.Add (plotNum);
                    foreach (Item I in plotIdItems)
                    {
                        if (I.plot != plotNum)
                        {
                            yearList = new List<Item> ();
                            yearListList.Add (yearList);
                            plotNum = I.plot;
                            plotListAux.Add (plotNum);
                        }
                        yearList.Add (I);
                    }
                    itemListListListPlot_IDPlot.Add (yearListList);
                    plotListListPlot_ID.Add (plotListAux);

                    foreach (List<Item> plotItems in yearListList)
                    {
                        // Same stable ascending insertion sort, now by year within one plot.
                        for (int i = 1; i < plotItems.Count; i++)
                        {
                            for (int j = i; j > 0; j--)
                            {
                                if (plotItems[j].year >= plotItems[j - 1].year)
                                {
                                    break;
                                }
                                else
                                {
                                    temp = plotItems[j - 1];
                                    plotItems[j - 1] = plotItems[j];
                                    plotItems[j] = temp;
                                }
                            }
                        }

                        List<int> yearListAux = new List<int> ();
                        List<List<Item>> speciesListListAux2 = new List<List<Item>> ();
                        List<List<List<Item>>> speciesListListListAux2 = new List<List<List<Item>>> ();
                        List<List<string>> speciesListAux = new List<List<string>> ();
                        speciesList = new List<Item> ();
                        speciesListListAux2.Add (speciesList);
                        // Splits one plot's items at each change of year and records that year in
                        // yearListAux at the matching index.
                        int year = plotItems[0].year;
                        yearListAux.Add (year);
                        foreach (Item I in plotItems)
                        {
                            if (I.year != year)
                            {
                                speciesList = new List<Item> ();
                                speciesListListAux2.Add (speciesList);
                                year = I.year;
                                yearListAux.Add (year);
                            }
                            speciesList.Add (I);
                        }
                        yearSpeciesListListList.Add (speciesListListAux2);
                        yearListListAux.Add (yearListAux);


                        foreach (List<Item> yearItems in speciesListListAux2)
                        {
                            // Same grouping pass as for Plot_ID: items of one species become
                            // adjacent, but species are not ordered by name.
                            for (int i = 1; i < yearItems.Count; i++)
                            {
                                for (int j = i; j > 0; j--)
                                {
                                    if (yearItems[j].species == yearItems[j - 1].species)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        temp = yearItems[j - 1];
                                        yearItems[j - 1] = yearItems[j];
                                        yearItems[j] = temp;
                                    }
                                }
                            }

                            List<string> speciesNameAux = new List<string> ();
                            List<List<Item>> speciesListListListListAux = new List<List<Item>> ();
                            speciesList = new List<Item> ();
                            speciesListListListListAux.Add (speciesList);

                            string species = yearItems[0].species;
                            speciesNameAux.Add (species);
                            foreach (Item I in yearItems)
                            {

                                if (I.species != species)
                                {
                                    speciesList = new List<Item> ();
                                    speciesListListListListAux.Add (speciesList);
                                    species = I.species;
                                    speciesNameAux.Add (species);
                                }
                                speciesList.Add (I);
                            }
                            speciesListListListAux2.Add (speciesListListListListAux);
                            speciesListAux.Add (speciesNameAux);
                        }
                        speciesListListList.Add (speciesListListListAux2);
                        speciesListListListAux.Add (speciesListAux);
                    }
                    // Each Plot_ID's item levels and key levels are appended together, which keeps
                    // index p aligned across all the parallel lists.
                    itemListListListListPlot_IDPlotYear.Add (yearSpeciesListListList);
                    yearListListListPlot_IDPlot.Add (yearListListAux);
                    itemListListListListListPlot_IDPlotYearSpecies.Add (speciesListListList);
                    speciesListListListListPlot_IDPlotYear.Add (speciesListListListAux);
                }

                SortFlag = true;
            }
            catch (Exception e)
            {
                // On an exception the message is shown and SortFlag stays false, so the next
                // getter runs Sort again. The lists may be left partly built until then.
                MessageBox.Show (e.Message);
            }
        }

        /// <summary>
        /// Any new item clears SortFlag. The next grouped getter then re-sorts everything, which
        /// also reorders itemList.
        /// </summary>
        public void AddItem(Item item)
        {
            itemList.Add (item);
            SortFlag = false;
        }

        public int ItemNumber
        {
            get
            {
                return itemList.Count;
            }
        }

        public Dictionary<string, Dictionary<int, int>> getPlotsInfos()
        {
            return PlotsInfos;
        }

        /// <summary>
        /// Each key is turned into an index with IndexOf on the parallel key lists. An absent key
        /// gives -1, and the list indexer then throws ArgumentOutOfRangeException. The returned
        /// list is the internal one, not a copy.
        /// </summary>
        public List<Item> GetItemList(string Plot_ID, int Plot, int Year, string Species)
        {
            if (!SortFlag)
            {
                Sort();
            }
            return itemListListListListListPlot_IDPlotYearSpecies[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)][yearListListListPlot_IDPlot[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)].IndexOf (Year)][speciesListListListListPlot_IDPlotYear[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)][yearListListListPlot_IDPlot[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)].IndexOf (Year)].IndexOf (Species)];
        }

        /// <summary>
        /// Same lookup one level up: all items of that Plot_ID, plot and year, across species,
        /// ordered so that one species' items are adjacent.
        /// </summary>
        public List<Item> GetItemList(string Plot_ID, int Plot, int Year)
        {
            if (!SortFlag)
            {
                Sort();
            }
            return itemListListListListPlot_IDPlotYear[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)][yearListListListPlot_IDPlot[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)].IndexOf (Year)];
        }

        /// <summary>
        /// All items of one plot, ascending by year.
        /// </summary>
        public List<Item> GetItemList(string Plot_ID, int Plot)
        {
            if (!SortFlag)
            {
                Sort();
            }
            return itemListListListPlot_IDPlot[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)];
        }

        /// <summary>
        /// All items of one Plot_ID, ascending by plot.
        /// </summary>
        public List<Item> GetItemList(string Plot_ID)
        {
            if (!SortFlag)
            {
                Sort();
            }
            return itemListListPlot_ID[plot_IDList.IndexOf (Plot_ID)];
        }

        /// <summary>
        /// Does not sort. It returns the internal list in insertion order, or in Sort's grouped
        /// order once Sort has run.
        /// </summary>
        public List<Item> GetItemList()
        {
            return itemList;
        }

        /// <summary>
        /// The species list's order matches the species sublists, so position s here is index s of
        /// the four-key level.
        /// </summary>
        public List<string> GetSpeciesList(string Plot_ID, int Plot, int Year)
        {
            if (!SortFlag)
            {
                Sort();
            }
            return speciesListListListListPlot_IDPlotYear[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)][yearListListListPlot_IDPlot[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)].IndexOf (Year)];
        }

        /// <summary>
        /// Years ascending, in the same order as the year sublists of that plot.
        /// </summary>
        public List<int> GetYearList(string Plot_ID, int Plot)
        {
            if (!SortFlag)
            {
                Sort();
            }
            return yearListListListPlot_IDPlot[plot_IDList.IndexOf (Plot_ID)][plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)].IndexOf (Plot)];
        }

        /// <summary>
        /// Plot numbers ascending, in the same order as the plot sublists of that Plot_ID.
        /// </summary>
        public List<int> GetPlotList(string Plot_ID)
        {
            if (!SortFlag)
            {
                Sort();
            }
            return plotListListPlot_ID[plot_IDList.IndexOf (Plot_ID)];
        }

        /// <summary>
        /// Plot_IDs in grouped order: the ID whose first row was added last comes first.
        /// </summary>
        public List<string> GetPlot_IDList()
        {
            if (!SortFlag)
            {
                Sort();
            }
            return plot_IDList;
        }

        /// <summary>
        /// Scans the flat list without sorting. Returns the err array of the first item that
        /// matches all four keys, as the item's own array rather than a copy, or null when none
        /// matches.
        /// </summary>
        public double[] GetErrList(string Plot_ID, int Plot, int Year, string Species)
        {
            List<Item> itemList = null;
            double[] err = null;

            itemList = GetItemList();

            foreach (Item I in itemList)
            {
                if (I.Plot_ID  == Plot_ID &&
                    I.plot     == Plot    &&
                    I.year     == Year    &&
                    I.species  == Species)
                {
                    err = I.err;
                    break;
                }
            }
            return err;
        }

        /// <summary>
        /// Builds a two-series histogram for one Plot_ID, year and species over the plots in
        /// PlotNums, or returns null when no item was added. Each plot's items come from the
        /// four-key GetItemList, so every plot in PlotNums needs rows for that year and species.
        /// </summary>
        public GraphData GetGraphData(string Plot_ID, List<int> PlotNums, int year, string species, GraphDetails.GraphTypeComputation TypeComputation)
        {
            GraphData data = null;
            double[,] varDeviation = null;
            List<Item> itemList = null;
            string plotS = null;
            Item item = null;

            if (this.itemList.Count != 0)
            {
                if (!SortFlag)
                {
                    Sort();
                }

                data = new GraphData ();
                itemList = new List<Item> ();

                // plotS collects the plot numbers for the title: PlotNums {3, 7} gives "3, 7".
                foreach (int plot in PlotNums)
                {
                    if (!String.IsNullOrEmpty (plotS))
                    {
                        plotS += ", ";
                    }
                    plotS += Convert.ToString (plot);
                    itemList.AddRange (GetItemList (Plot_ID, plot, year, species));
                }

                // The first gathered item sets the bin count through the length of its varx.
                item = itemList[0];

                int n = 0;

                // Label 0 is the x-axis label from Languages and label 1 is the species. Only the
                // species series is marked Selected.
                data.AllocateDataLabels (2);
                data.DataLabels[n++] = Languages.getOneLabel ("graphHistDBHLabel");
                data.Details.Items[n - 1].LabelName = data.DataLabels[n - 1];
                data.DataLabels[n++] = species;
                data.Details.Items[n - 1].LabelName = data.DataLabels[n - 1];
                data.Details.Items[n - 1].Selected = true;
                data.AllocateDataItems (item.varx.Length, 2);

                // DataItems.Length / 2 gives one deviation row per bin when DataItems has the two
                // columns requested above.
                varDeviation = new double[data.DataItems.Length / 2, 1];

                // Column 0 takes each item's bin positions, so the last item's varx remains.
                // Column 1 sums the heights, and varDeviation sums their squares.
                foreach (Item I in itemList)
                {
                    for (int i = 0; i < I.var.Length; i++)
                    {
                        data.DataItems[i, 0] = I.varx[i];
                        data.DataItems[i, 1] += I.var[i];
                        varDeviation[i, 0] += I.var[i] * I.var[i];
                    }
                }

                if (TypeComputation == GraphDetails.GraphTypeComputation.Average)
                {
                    // Turns the sums into a sample standard deviation, sqrt((Σx² − (Σx)²/n)/(n −
                    // 1)), then divides the sum by n to get the mean. For heights 2 and 4: Σx = 6,
                    // Σx² = 20, (20 − 36/2)/1 = 2, deviation about 1.414, mean 3.
                    for (int i = 0; i < varDeviation.Length; i++)
                    {
                        double auxDeviation = (varDeviation[i, 0] - Module1.pow (data.DataItems[i, 1], 2) / itemList.Count) / (itemList.Count - 1);
                        auxDeviation = Module1.sqrt (auxDeviation);
                        varDeviation[i, 0] = auxDeviation;

                        data.DataItems[i, 1] /= itemList.Count;
                    }
                }
                else if (TypeComputation == GraphDetails.GraphTypeComputation.Slavelet)
                {
                    // Here the sums stay as they are, and the deviations are the stored err values
                    // of the first plot in PlotNums rather than the spread across plots. Any other
                    // computation type keeps the sums and the raw sums of squares.
                    double[] err = GetErrList (Plot_ID, PlotNums[0], year, species);

                    for (int i = 0; i < err.Length; i++)
                    {
                        varDeviation[i, 0] = err[i];
                    }
                }

                // The GraphData takes the varName property value, not the varName of the items.
                data.Deviations = varDeviation;
                data.VarName = varName;

                // The title joins localized labels with the species, the plot list built above and
                // the year.
                data.Details.Title = Languages.getOneLabel ("graphHistTitleLabel1") + "ha⁻¹) - " + species + " - " + Languages.getOneLabel ("graphTitleLabel2") + plotS + " - " + Languages.getOneLabel ("graphYearLabel") + year;
            }

            return data;
        }

        public string VarName
        {
            get
            {
                return varName;
            }
            set
            {
                varName = value;
            }
        }

    }
}

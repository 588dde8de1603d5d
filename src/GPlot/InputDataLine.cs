/*
 * Stores parsed data records, groups them by five keys and turns them into year-by-series grids
 * for GraphData charts. Item records flow from AddItem into itemList. ComputeStratifiedAverage may
 * collapse them to per-group means. Sort or Sort_2 then arranges them into nested name lists and
 * item buckets that share indexes level by level, and the lookup methods walk those lists with
 * IndexOf to reach a bucket. SortFlag links the stages: anything that changes itemList clears it,
 * and every lookup rebuilds the hierarchy with Sort while it is false. Item2 records skip the
 * hierarchy and go through ComputeSimpleAverage straight to GetSimpleGraphData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace GPlot
{
    /// <summary>
    /// Every grouping and lookup method works on the instance fields below. Sort and Sort_2 assign
    /// fresh list objects rather than clearing the old ones. A list handed out by a lookup is the
    /// stored instance, not a copy, so editing it edits the hierarchy, while a later rebuild leaves
    /// it holding the old grouping.
    /// </summary>
    public class InputDataLine
    {
        /// <summary>
        /// One stratified record. ThirdStratVar, Plot_ID, plot, year and species form the grouping
        /// path, from outermost to innermost, used by Sort, Sort_2 and ComputeStratifiedAverage.
        /// GetGraphData charts var with stddev, and GetStratNoCategGraphData charts var1 through
        /// var5 with stddev1 through stddev5.
        /// </summary>
        public class Item
        {
            /// <summary>
            /// Outermost grouping key. ThirdStratList holds its distinct values, and every lookup
            /// starts by finding this value's index there.
            /// </summary>
            public string ThirdStratVar;
            public string Plot_ID; //Plot_ID
            /// <summary>
            /// The third grouping level. Sort orders each Plot_ID bucket by this field with
            /// FirstStratComparer before splitting it into plot buckets.
            /// </summary>
            public string plot;
            /// <summary>
            /// Sort orders plot buckets by this field with YearComparer. The graph methods turn it
            /// into a row index as year minus the smallest year charted.
            /// </summary>
            public int year;  //year 
            /// <summary>
            /// Innermost grouping key. GetGraphData places each item in the column that belongs to
            /// its species within the caller's selected list.
            /// </summary>
            public string species;
            /// <summary>
            /// var holds the single measured value. var1 through var5 default to int.MinValue,
            /// which means absent (*** in the file); the graph leaves such a point out.
            /// </summary>
            public double var = 0;
            public double var1 = int.MinValue;
            public double var2 = int.MinValue;
            public double var3 = int.MinValue;
            public double var4 = int.MinValue;
            public double var5 = int.MinValue;
            /// <summary>
            /// Stays 0 unless ComputeStratifiedAverage runs. GetGraphData copies it into Deviations
            /// either way, so data that was never averaged charts with zero deviations.
            /// </summary>
            public double stddev=0;
            public double stddev1 = 0;
            public double stddev2 = 0;
            public double stddev3 = 0;
            public double stddev4 = 0;
            public double stddev5 = 0;
            /// <summary>
            /// Only Print reads this field in this class. GetGraphData labels its result with the
            /// instance-level varName instead.
            /// </summary>
            public string varName;
        }

        /// <summary>
        /// A per-year record without stratum keys. It never enters the Sort hierarchy:
        /// ComputeSimpleAverage reduces item2List to one entry per year, and GetSimpleGraphData
        /// charts it, with column j taken from varj.
        /// </summary>
        public class Item2
        {
            public int year; //year 

            public double var1 = int.MinValue;
            public double var2 = int.MinValue;
            public double var3 = int.MinValue;
            public double var4 = int.MinValue;
            public double var5 = int.MinValue;

            public double stddev1 = 0;
            public double stddev2 = 0;
            public double stddev3 = 0;
            public double stddev4 = 0;
            public double stddev5 = 0;
        }

        /// <summary>
        /// AddItem3 stores these and Item3List returns them. No method in this class groups,
        /// averages or charts them.
        /// </summary>
        public class Item3
        {
            public string FirstStratVar;
            public string SecondStratVar;
            public string ThirdStratVar;
            public int year; //year 
            public double var1 = int.MinValue;
            public double var2 = int.MinValue;
            public double var3 = int.MinValue;
            public double var4 = int.MinValue;
            public double var5 = int.MinValue;
        }


        /// <summary>
        /// Orders by ThirdStratVar in three steps: null before non-null, then shorter before
        /// longer, then String.CompareTo, which uses the current culture. Example: null, "12", "7",
        /// "AB" sort to null, "7", "12", "AB"; "12" and "AB" have equal length and fall to the text
        /// comparison.
        /// </summary>
        public class ThirdStratComparer : IComparer<Item>
        {
            /// <summary>
            /// x and y themselves must be non-null; only their ThirdStratVar may be null. Two nulls
            /// compare equal.
            /// </summary>
            public virtual int Compare(Item x, Item y)
            {
                if (x.ThirdStratVar == null)
                {
                    if (y.ThirdStratVar == null)
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if (y.ThirdStratVar == null)
                        return 1;
                    else
                    {
                        // Shorter strings sort first, so numeric-looking codes order naturally:
                        // "9" comes before "10". Null sorts before every non-null value. The other
                        // string comparers follow the same rule.
                        int retval = x.ThirdStratVar.Length.CompareTo(y.ThirdStratVar.Length);

                        if (retval != 0)
                            return retval;
                        else
                            return x.ThirdStratVar.CompareTo(y.ThirdStratVar);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same null, length, text rule to Plot_ID. So "P9" precedes "P10", while "A9"
        /// and "B1", which are equal in length, order by text.
        /// </summary>
        public class SecondStratComparer : IComparer<Item>
        {
            public virtual int Compare(Item x, Item y)
            {
                if (x.Plot_ID == null)
                {
                    if (y.Plot_ID == null)
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if (y.Plot_ID == null)
                        return 1;
                    else
                    {
                        int retval = x.Plot_ID.Length.CompareTo(y.Plot_ID.Length);

                        if (retval != 0)
                            return retval;
                        else
                            return x.Plot_ID.CompareTo(y.Plot_ID);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the null, length, text rule to plot. Sort relies on it to make equal plot values
        /// adjacent, and the resulting order also becomes the order of the plot name lists that
        /// GetPlotList returns.
        /// </summary>
        public class FirstStratComparer : IComparer<Item>
        {
            public virtual int Compare(Item x, Item y)
            {
                if (x.plot == null)
                {
                    if (y.plot == null)
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if (y.plot == null)
                        return 1;
                    else
                    {
                        int retval = x.plot.Length.CompareTo(y.plot.Length);

                        if (retval != 0)
                            return retval;
                        else
                            return x.plot.CompareTo(y.plot);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the null, length, text rule to species. Because null sorts first, a null
        /// species, when present, takes the first species bucket of its year.
        /// </summary>
        public class SpeciesComparer : IComparer<Item>
        {
            public virtual int Compare(Item x, Item y)
            {
                if (x.species == null)
                {
                    if (y.species == null)
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if (y.species == null)
                        return 1;
                    else
                    {
                        int retval = x.species.Length.CompareTo(y.species.Length);

                        if (retval != 0)
                            return retval;
                        else
                            return x.species.CompareTo(y.species);
                    }
                }
            }
        }

        /// <summary>
        /// Orders by year ascending, except that 0 goes before every other value, negatives
        /// included: years -5, 0 and 3 sort as 0, -5, 3. Sort uses it on each plot bucket, so this
        /// order is the order of the lists GetYearList returns.
        /// </summary>
        public class YearComparer : IComparer<Item>
        {
            public virtual int Compare(Item x, Item y)
            {
                // Year 0, the value left by a failed parse, sorts first. Equal nonzero years
                // return 1 rather than 0, which breaks the comparer contract, but List.Sort still
                // keeps equal years adjacent.
                if (x.year == 0)
                    if (y.year == 0)
                        return 0;
                    else
                        return -1;
                else
                    if (y.year == 0)
                        return 1;
                    else
                        if (x.year < y.year)
                            return -1;
                        else
                            return 1;
            }
        }

        /// <summary>
        /// The flat record lists. itemList is the source for both grouping methods, and neither of
        /// them reorders it. ComputeStratifiedAverage swaps in a new list object, so a reference
        /// obtained earlier through ItemList keeps the raw records.
        /// </summary>
        private  List<Item> itemList;
        private  List<Item2> item2List;
        private  List<Item3> item3List;

        /// <summary>
        /// Per-stratum working lists rooted at Plot_ID. Sort recreates them for each stratum and
        /// appends them to the matching Third* field, so after Sort they refer to the last
        /// stratum's lists. Sort_2 reassigns only the plot, year and species name fields of this
        /// group.
        /// </summary>
        List<List<List<List<List<Item>>>>> itemListListListListListPlot_IDPlotYearSpecies;
        List<List<List<List<Item>>>> itemListListListListPlot_IDPlotYear;
        List<List<List<Item>>> itemListListListPlot_IDPlot;
        List<List<Item>> itemListListPlot_ID;

        List<List<List<List<string>>>> speciesListListListListPlot_IDPlotYear;
        List<List<List<int>>> yearListListListPlot_IDPlot;
        List<List<string>> plotListListPlot_ID;
        /// <summary>
        /// Not set by the constructor. Sort assigns it for each stratum and stores it in
        /// plot_IDListListThird.
        /// </summary>
        List<string> plot_IDList;

        /// <summary>
        /// Position k names stratum k in every Third* field below. Each lookup turns a stratum name
        /// into k with IndexOf and then does the same with the next name inside entry k, so the
        /// name lists and item lists must grow in step at every level.
        /// </summary>
        List<string> ThirdStratList;
        List<List<string>> plot_IDListListThird;
        List<List<List<string>>> plotListListListThirdPlot_ID;
        List<List<List<List<int>>>> yearListListListListThirdPlot_IDPlot;
        List<List<List<List<List<string>>>>> speciesListListListListListThirdPlot_IDPlotYear;
        /// <summary>
        /// Only Sort_2 fills itemListListThird and itemListListListThirdPlot_ID. Sort groups strata
        /// and Plot_IDs in local or per-stratum lists and leaves these two as they were.
        /// </summary>
        List<List<Item>> itemListListThird;
        List<List<List<Item>>> itemListListListThirdPlot_ID;
        List<List<List<List<Item>>>> itemListListListListThirdPlot_IDPlot;
        /// <summary>
        /// Year-level buckets that hold all species of a year together. The four-argument
        /// GetItemList scans these and filters them by species.
        /// </summary>
        List<List<List<List<List<Item>>>>> itemListListListListListThirdPlot_IDPlotYear;
        List<List<List<List<List<List<Item>>>>>> itemListListListListListListThirdPlot_IDPlotYearSpecies;

        /// <summary>
        /// Copied onto the result of GetGraphData as its VarName.
        /// </summary>
        string varName;
        /// <summary>
        /// Read by GetStratNoCategGraphData and GetSimpleGraphData, and it must be set before
        /// either runs, since its Count fixes the number of series. Column j is filled from varj
        /// only for j up to 5, because the switches in those methods have cases for var1 through
        /// var5 alone.
        /// </summary>
        List<string> varNameList;
        string categVarName;

        string _graphicTitle;
        string _timVariable;

        List<string> stratVarName;
        /// <summary>
        /// True only while the hierarchy matches itemList. Sort and Sort_2 set it as their last
        /// step, and AddItem and ComputeStratifiedAverage clear it. When a Sort throws, it stays
        /// false, so each later lookup retries the full rebuild.
        /// </summary>
        private bool SortFlag;
        /// <summary>
        /// Exposed through HasStdDev. No method in this class reads it, and the graph methods fill
        /// deviations regardless of its value.
        /// </summary>
        private bool hasstddev;
        private bool dataLoadStatus = false;

        /// <summary>
        /// Leaves SortFlag false and the Third* hierarchy fields, other than ThirdStratList, null.
        /// If a lookup runs before any item is added, Sort resets the name lists to empty, fails at
        /// itemList[0] and reports it, so GetThirdStratList then returns an empty list.
        /// </summary>
        public InputDataLine()
        {
            SortFlag = false;
            hasstddev = false;
            ThirdStratList = new List<string>();

            itemList = new List<Item>();
            item2List = new List<Item2>();
            item3List = new List<Item3>();

            itemListListPlot_ID = new List<List<Item>>();
            itemListListListPlot_IDPlot = new List<List<List<Item>>>();
            itemListListListListPlot_IDPlotYear = new List<List<List<List<Item>>>>();
            itemListListListListListPlot_IDPlotYearSpecies = new List<List<List<List<List<Item>>>>>();

            plotListListPlot_ID = new List<List<string>>();
            yearListListListPlot_IDPlot = new List<List<List<int>>>();
            speciesListListListListPlot_IDPlotYear = new List<List<List<List<string>>>>();

        }

        /// <summary>
        /// Writes the flat itemList to the trace listeners. It calls Sort when the grouping is
        /// stale, but Sort never reorders itemList itself, so the output follows the order in which
        /// items were added or averaged.
        /// </summary>
        public void Print()
        {
            if (!SortFlag)
                this.Sort();

            Trace.WriteLine("itemNumber = " + itemList.Count);

            foreach (Item item in itemList) 
            {
                Trace.WriteLine("I->plot = " + item.plot);
                Trace.WriteLine("I->year = " + item.year);
                Trace.WriteLine("I->species = " + item.species);
                Trace.WriteLine("I->varName = " + item.varName);
                Trace.WriteLine("I->var = " + item.var);
            }
        }

        /// <summary>
        /// Builds the nested grouping stratum → Plot_ID → plot → year → species from itemList. Name
        /// lists and item lists share the same indexes at each level, so the lookup methods can
        /// turn names into indexes. AddItem clears SortFlag so the next query rebuilds the
        /// grouping.
        /// </summary>
        public void Sort()
        {
            List<List<Item>> itemListByThirdList = null;
            List<Item> itemListByThird;
            List<Item> itemListByPlot_ID;
            string ThirdStratVar_;
            string item_Plot_ID;
            int i;

            try
            {
                // Each output field gets a new list instead of being cleared, so results that the
                // lookup methods returned earlier keep the old grouping.
                ThirdStratList = new List<string>();
                itemListByThirdList = new List<List<Item>>();

                itemListListListListListThirdPlot_IDPlotYear = new List<List<List<List<List<Item>>>>>();
                itemListListListListListListThirdPlot_IDPlotYearSpecies = new List<List<List<List<List<List<Item>>>>>>();
                speciesListListListListListThirdPlot_IDPlotYear = new List<List<List<List<List<string>>>>>();
                yearListListListListThirdPlot_IDPlot = new List<List<List<List<int>>>>();
                plotListListListThirdPlot_ID = new List<List<List<string>>>();
                plot_IDListListThird = new List<List<string>>();

                itemListByThird = new List<Item>();
                // This throws on an empty itemList. The exception is caught below and shown in a
                // message box, and SortFlag stays false.
                ThirdStratVar_ = itemList[0].ThirdStratVar;
                // Bucket 0 is opened for the first item's stratum before the loop, and that item
                // joins it through the final else branch below.
                ThirdStratList.Add(ThirdStratVar_);
                itemListByThirdList.Add(itemListByThird);

                foreach (Item item in itemList)
                {
                    // Grouping by stratum value keeps first-seen order. ThirdStratList[k] and
                    // itemListByThirdList[k] stay index-aligned, and every lookup method depends
                    // on that pairing. Bucket 0 belongs to the value of the first item.
                    if (item.ThirdStratVar != ThirdStratVar_ && (!ThirdStratList.Contains(item.ThirdStratVar)))
                    {
                        itemListByThird = new List<Item>();
                        itemListByThirdList.Add(itemListByThird);
                        ThirdStratList.Add(item.ThirdStratVar);
                        // Example: strata A, B, A, C give ThirdStratList [A, B, C] and buckets [A,
                        // A], [B], [C]. B and C each open a bucket here, and the second A reaches
                        // bucket 0 through the last else. IndexOf returns the index just added,
                        // which is Count - 1.
                        i = ThirdStratList.IndexOf(item.ThirdStratVar);
                        itemListByThirdList[i].Add(item);
                    }
                    else
                    {
                        if (item.ThirdStratVar != ThirdStratVar_ && ThirdStratList.Contains(item.ThirdStratVar))
                        {
                            i = ThirdStratList.IndexOf(item.ThirdStratVar);
                            itemListByThirdList[i].Add(item);
                        }
                        else
                        {
                            itemListByThirdList[0].Add(item);
                        }
                    }
                }

                foreach (List<Item> itemLst in itemListByThirdList)
                {
                    // These per-stratum fields are recreated for every stratum. Each finished set
                    // is appended to the Third* lists below, giving the index path
                    // [stratum][Plot_ID][plot][year][species].
                    plot_IDList = new List<string>();
                    itemListListPlot_ID = new List<List<Item>>();
                    itemListListListPlot_IDPlot = new List<List<List<Item>>>();
                    itemListListListListPlot_IDPlotYear = new List<List<List<List<Item>>>>();
                    itemListListListListListPlot_IDPlotYearSpecies = new List<List<List<List<List<Item>>>>>();
                    plotListListPlot_ID = new List<List<string>>();
                    yearListListListPlot_IDPlot = new List<List<List<int>>>();
                    speciesListListListListPlot_IDPlotYear = new List<List<List<List<string>>>>();

                    itemListByPlot_ID = new List<Item>();
                    // itemLst is never empty, because each stratum bucket receives the item that
                    // caused it to exist, so index 0 is present here. The same holds for the plot,
                    // year and species buckets below.
                    item_Plot_ID = itemLst[0].Plot_ID;
                    plot_IDList.Add(item_Plot_ID);
                    itemListListPlot_ID.Add(itemListByPlot_ID);

                    foreach (Item item in itemLst)
                    {
                        // The Plot_ID level repeats the stratum-level grouping inside one stratum:
                        // first-seen order, no sorting, and bucket 0 belonging to the first item's
                        // Plot_ID.
                        if (item.Plot_ID != item_Plot_ID && (!plot_IDList.Contains(item.Plot_ID)))
                        {
                            itemListByPlot_ID = new List<Item>();
                            itemListListPlot_ID.Add(itemListByPlot_ID);
                            plot_IDList.Add(item.Plot_ID);
                            i = plot_IDList.IndexOf(item.Plot_ID);
                            itemListListPlot_ID[i].Add(item);
                        }
                        else
                        {
                            if (item.Plot_ID != item_Plot_ID && plot_IDList.Contains(item.Plot_ID))
                            {
                                i = plot_IDList.IndexOf(item.Plot_ID);
                                itemListListPlot_ID[i].Add(item);
                            }
                            else
                            {
                                itemListListPlot_ID[0].Add(item);
                            }
                        }
                    }

                    // Position p of plot_IDList pairs with itemListListPlot_ID[p] and with every
                    // per-Plot_ID list appended in the loop below, since that loop walks
                    // itemListListPlot_ID in order.
                    plot_IDListListThird.Add(plot_IDList);

                    foreach (List<Item> itemLst2 in itemListListPlot_ID)
                    {
                        // Sorting by plot (length first, then ordinal text) makes equal plot
                        // values contiguous, so the simple change-detection split below produces
                        // one bucket per plot. Without the sort, a repeated plot would get a
                        // second bucket and a duplicate name in plotList.
                        itemLst2.Sort(new FirstStratComparer());

                        List<string> plotList = new List<string>();
                        List<List<Item>> itemListListPlot = new List<List<Item>>();
                        List<List<List<Item>>> itemListListListPlotYear = new List<List<List<Item>>>();
                        List<List<List<List<Item>>>> itemListListListListPlotYearSpecies = new List<List<List<List<Item>>>>();
                        List<List<List<string>>> speciesListListListPlotYear = new List<List<List<string>>>();
                        List<List<int>> yearListListPlot = new List<List<int>>();

                        List<Item> itemListByPlot = new List<Item>();
                        itemListListPlot.Add(itemListByPlot);

                        string plot = itemLst2[0].plot;
                        plotList.Add(plot);

                        foreach (Item item in itemLst2)
                        {
                            // Because itemLst2 is sorted, a change from the previous plot opens a
                            // bucket. Example: plots sorted as 1, 1, 2, 10 give plotList [1, 2,
                            // 10] and buckets of sizes 2, 1 and 1.
                            if (item.plot != plot)
                            {
                                itemListByPlot = new List<Item>();
                                itemListListPlot.Add(itemListByPlot);
                                plot = item.plot;
                                plotList.Add(plot);
                            }
                            itemListByPlot.Add(item);
                        }

                        // Appended once per Plot_ID bucket, so index p here pairs with
                        // plot_IDList[p]. The appends further down keep the same pairing one level
                        // deeper.
                        itemListListListPlot_IDPlot.Add(itemListListPlot);
                        plotListListPlot_ID.Add(plotList);

                        foreach (List<Item> itemLst3 in itemListListPlot)
                        {
                            Int32 year;

                            // The same contiguity requirement applies to years. YearComparer never
                            // returns 0 for two equal nonzero years, but equal years still end up
                            // adjacent, so the split still works.
                            itemLst3.Sort(new YearComparer());

                            List<int> yearList = new List<int>();
                            List<List<Item>> itemListListYear = new List<List<Item>>();
                            List<List<List<Item>>> itemListListListYearSpecies = new List<List<List<Item>>>();
                            List<List<string>> speciesListListYear = new List<List<string>>();

                            List<Item> itemListByYear = new List<Item>();
                            itemListListYear.Add(itemListByYear);

                            year = itemLst3[0].year;
                            yearList.Add(year);

                            foreach (Item item in itemLst3)
                            {
                                // Example: years sorted as 0, 1999, 1999, 2001 give yearList [0,
                                // 1999, 2001] and buckets of sizes 1, 2 and 1. yearList therefore
                                // keeps YearComparer order.
                                if (item.year != year)
                                {
                                    itemListByYear = new List<Item>();
                                    itemListListYear.Add(itemListByYear);
                                    year = item.year;
                                    yearList.Add(year);
                                }
                                itemListByYear.Add(item);
                            }

                            itemListListListPlotYear.Add(itemListListYear);
                            yearListListPlot.Add(yearList);

                            foreach (List<Item> itemLst4 in itemListListYear)
                            {
                                string species;

                                // The species sort groups equal names for the split below. Each
                                // comparer puts null first and then the shorter string, so "B10"
                                // sorts after "B9".
                                itemLst4.Sort(new SpeciesComparer());

                                List<string> speciesList = new List<string>();
                                List<List<Item>> itemListListSpecies = new List<List<Item>>();

                                List<Item> itemListBySpecies = new List<Item>();
                                itemListListSpecies.Add(itemListBySpecies);

                                species = itemLst4[0].species;
                                speciesList.Add(species);

                                foreach (Item item in itemLst4)
                                {
                                    // The != operator on strings compares values, and two nulls
                                    // compare equal, so items without a species share one bucket
                                    // whose name in speciesList is null.
                                    if (item.species != species)
                                    {
                                        itemListBySpecies = new List<Item>();
                                        itemListListSpecies.Add(itemListBySpecies);
                                        species = item.species;
                                        speciesList.Add(species);
                                    }
                                    itemListBySpecies.Add(item);
                                }

                                itemListListListYearSpecies.Add(itemListListSpecies);
                                speciesListListYear.Add(speciesList);
                            }

                            itemListListListListPlotYearSpecies.Add(itemListListListYearSpecies);
                            speciesListListListPlotYear.Add(speciesListListYear);
                        }

                        // These four appends run once per Plot_ID bucket, and the stratum appends
                        // below run once per stratum, so each level of the Third* fields ends with
                        // as many entries as its name list.
                        itemListListListListListPlot_IDPlotYearSpecies.Add(itemListListListListPlotYearSpecies);
                        speciesListListListListPlot_IDPlotYear.Add(speciesListListListPlotYear);
                        itemListListListListPlot_IDPlotYear.Add(itemListListListPlotYear);
                        yearListListListPlot_IDPlot.Add(yearListListPlot);
                    }

                    // Stored in ThirdStratList order, because the enclosing loop walks
                    // itemListByThirdList, whose index k pairs with ThirdStratList[k].
                    itemListListListListListThirdPlot_IDPlotYear.Add(itemListListListListPlot_IDPlotYear);
                    itemListListListListListListThirdPlot_IDPlotYearSpecies.Add(itemListListListListListPlot_IDPlotYearSpecies);
                    speciesListListListListListThirdPlot_IDPlotYear.Add(speciesListListListListPlot_IDPlotYear);
                    yearListListListListThirdPlot_IDPlot.Add(yearListListListPlot_IDPlot);
                    plotListListListThirdPlot_ID.Add(plotListListPlot_ID);
                }

                // This is set only after the whole hierarchy has been built. The lookup methods
                // call Sort again whenever it is false.
                SortFlag = true;
            }
            catch (Exception ex)
            {
                // Lists assigned before a failure stay in the fields, so a caller that carries on
                // may see a partial hierarchy, and the message box appears again on each retry
                // that fails.
                System.Diagnostics.Debug.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// An alternative single-pass grouping. It keeps first-seen order at every level and does
        /// no sorting. On every first sighting it has to build the whole nested chain of lists at
        /// once, so that the deeper indexes exist for later items.
        /// </summary>
        public void Sort_2()
        {
            int ThirdStratListIndex;
            int Plot_IDListIndex;
            int plot_ListIndex;
            int yearListIndex;
            int speciesListIndex;

            try
            {
                // Unlike Sort, this fills itemListListThird and itemListListListThirdPlot_ID and
                // uses no comparer, so plots, years and species keep the order in which they first
                // appear in itemList.
                ThirdStratList = new List<string>();

                plot_IDListListThird = new List<List<string>>();
                plotListListListThirdPlot_ID = new List<List<List<string>>>();
                yearListListListListThirdPlot_IDPlot = new List<List<List<List<int>>>>();
                speciesListListListListListThirdPlot_IDPlotYear = new List<List<List<List<List<string>>>>>();

                itemListListThird = new List<List<Item>>();
                itemListListListThirdPlot_ID = new List<List<List<Item>>>();
                itemListListListListThirdPlot_IDPlot = new List<List<List<List<Item>>>>();
                itemListListListListListThirdPlot_IDPlotYear = new List<List<List<List<List<Item>>>>>();
                itemListListListListListListThirdPlot_IDPlotYearSpecies = new List<List<List<List<List<List<Item>>>>>>();


                foreach (Item item2 in itemList)
                {
                    // Each item walks down from the stratum level. At every level whose name
                    // already exists it joins that bucket; at the first new name it opens a fresh
                    // chain from that level down to species and stops descending. Example: (A, P1,
                    // 1, 2000, s) then (A, P1, 1, 2001, s) share the stratum, Plot_ID and plot
                    // buckets, and the second item opens a year chain.
                    if (ThirdStratList.Contains(item2.ThirdStratVar))
                    {

                        ThirdStratListIndex = ThirdStratList.IndexOf(item2.ThirdStratVar);

                        // The item is added to the bucket at every level it passes. A stratum
                        // bucket therefore ends up with all its items, a Plot_ID bucket with all
                        // of that Plot_ID's items, and so on down.
                        itemListListThird[ThirdStratListIndex].Add(item2);

                        if (plot_IDListListThird[ThirdStratListIndex].Contains(item2.Plot_ID))
                        {
                            Plot_IDListIndex = plot_IDListListThird[ThirdStratListIndex].IndexOf(item2.Plot_ID);
                            // ToArray copies only the outer list. The inner lists are the stored
                            // objects, so Add through the array changes the hierarchy itself.
                            itemListListListThirdPlot_ID.ToArray()[ThirdStratListIndex][Plot_IDListIndex].Add(item2);

                            if (plotListListListThirdPlot_ID.ToArray()[ThirdStratListIndex][Plot_IDListIndex].Contains(item2.plot))
                            {
                                plot_ListIndex = plotListListListThirdPlot_ID.ToArray()[ThirdStratListIndex][Plot_IDListIndex].IndexOf(item2.plot);
                                itemListListListListThirdPlot_IDPlot.ToArray()[ThirdStratListIndex].ToArray()[Plot_IDListIndex][plot_ListIndex].Add(item2);

                                if (yearListListListListThirdPlot_IDPlot.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex].Contains(item2.year))
                                {
                                    yearListIndex = yearListListListListThirdPlot_IDPlot.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex].IndexOf(item2.year);
                                    itemListListListListListThirdPlot_IDPlotYear.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex][yearListIndex].Add(item2);

                                    if (speciesListListListListListThirdPlot_IDPlotYear.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex][yearListIndex].Contains(item2.species))
                                    {
                                        speciesListIndex = speciesListListListListListThirdPlot_IDPlotYear.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex][yearListIndex].IndexOf(item2.species);

                                        itemListListListListListListThirdPlot_IDPlotYearSpecies.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex][yearListIndex].ToArray()[speciesListIndex].Add(item2);

                                    }
                                    else
                                    {
                                        // The species name and its bucket are appended together at
                                        // the same position, which keeps the name list and the
                                        // item list aligned for IndexOf lookups.
                                        speciesListListListListListThirdPlot_IDPlotYear.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex][yearListIndex].Add(item2.species);

                                        List<Item> speciesItems = new List<Item>();
                                        speciesItems.Add(item2);

                                        itemListListListListListListThirdPlot_IDPlotYearSpecies.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex][yearListIndex].Add(speciesItems);

                                    }

                                }
                                else
                                {
                                    // A new year under an existing plot appends the year name, a
                                    // year bucket, a species-bucket list and a species-name list.
                                    // All four land at the same new index in their parent lists.
                                    yearListListListListThirdPlot_IDPlot.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex].Add(item2.year);

                                    List<Item> yearItems = new List<Item>();
                                    yearItems.Add(item2);
                                    itemListListListListListThirdPlot_IDPlotYear.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex].Add(yearItems);

                                    List<Item> yearSpeciesItems = new List<Item>();
                                    yearSpeciesItems.Add(item2);
                                    List<List<Item>> yearSpeciesItems2 = new List<List<Item>>();
                                    yearSpeciesItems2.Add(yearSpeciesItems);
                                    itemListListListListListListThirdPlot_IDPlotYearSpecies.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex].Add(yearSpeciesItems2);

                                    List<string> yearSpeciesNames = new List<string>();
                                    yearSpeciesNames.Add(item2.species);
                                    speciesListListListListListThirdPlot_IDPlotYear.ToArray()[ThirdStratListIndex][Plot_IDListIndex].ToArray()[plot_ListIndex].Add(yearSpeciesNames);

                                }

                            }
                            else
                            {
                                // A new plot opens entries at the plot, year and species levels in
                                // both the item and the name hierarchies, each seeded with this
                                // item or its names.
                                plotListListListThirdPlot_ID.ToArray()[ThirdStratListIndex][Plot_IDListIndex].Add(item2.plot);

                                List<Item> plotItems = new List<Item>();
                                plotItems.Add(item2);
                                itemListListListListThirdPlot_IDPlot.ToArray()[ThirdStratListIndex][Plot_IDListIndex].Add(plotItems);

                                List<Item> plotYearItems = new List<Item>();
                                plotYearItems.Add(item2);
                                List<List<Item>> plotYearItems2 = new List<List<Item>>();
                                plotYearItems2.Add(plotYearItems);
                                itemListListListListListThirdPlot_IDPlotYear.ToArray()[ThirdStratListIndex][Plot_IDListIndex].Add(plotYearItems2);

                                List<Item> plotSpeciesItems = new List<Item>();
                                plotSpeciesItems.Add(item2);
                                List<List<Item>> plotSpeciesItems2 = new List<List<Item>>();
                                plotSpeciesItems2.Add(plotSpeciesItems);
                                List<List<List<Item>>> plotSpeciesItems3 = new List<List<List<Item>>>();
                                plotSpeciesItems3.Add(plotSpeciesItems2);
                                itemListListListListListListThirdPlot_IDPlotYearSpecies.ToArray()[ThirdStratListIndex][Plot_IDListIndex].Add(plotSpeciesItems3);

                                List<int> plotYears = new List<int>();
                                plotYears.Add(item2.year);
                                yearListListListListThirdPlot_IDPlot.ToArray()[ThirdStratListIndex][Plot_IDListIndex].Add(plotYears);

                                List<string> plotSpeciesNames = new List<string>();
                                plotSpeciesNames.Add(item2.species);
                                List<List<string>> plotSpeciesNames2 = new List<List<string>>();
                                plotSpeciesNames2.Add(plotSpeciesNames);
                                speciesListListListListListThirdPlot_IDPlotYear.ToArray()[ThirdStratListIndex][Plot_IDListIndex].Add(plotSpeciesNames2);

                            }

                        }
                        else
                        {
                            // A new Plot_ID opens entries at the Plot_ID, plot, year and species
                            // levels in each hierarchy, matching the depth the existing strata
                            // already have.
                            plot_IDListListThird[ThirdStratListIndex].Add(item2.Plot_ID);

                            List<Item> plot_IDItems = new List<Item>();
                            plot_IDItems.Add(item2);
                            itemListListListThirdPlot_ID[ThirdStratListIndex].Add(plot_IDItems);

                            List<Item> plot_IDPlotItems = new List<Item>();
                            plot_IDPlotItems.Add(item2);
                            List<List<Item>> plot_IDPlotItems2 = new List<List<Item>>();
                            plot_IDPlotItems2.Add(plot_IDPlotItems);
                            itemListListListListThirdPlot_IDPlot[ThirdStratListIndex].Add(plot_IDPlotItems2);

                            List<Item> plot_IDYearItems = new List<Item>();
                            plot_IDYearItems.Add(item2);
                            List<List<Item>> plot_IDYearItems2 = new List<List<Item>>();
                            plot_IDYearItems2.Add(plot_IDYearItems);
                            List<List<List<Item>>> plot_IDYearItems3 = new List<List<List<Item>>>();
                            plot_IDYearItems3.Add(plot_IDYearItems2);
                            itemListListListListListThirdPlot_IDPlotYear[ThirdStratListIndex].Add(plot_IDYearItems3);

                            List<Item> plot_IDSpeciesItems = new List<Item>();
                            plot_IDSpeciesItems.Add(item2);
                            List<List<Item>> plot_IDSpeciesItems2 = new List<List<Item>>();
                            plot_IDSpeciesItems2.Add(plot_IDSpeciesItems);
                            List<List<List<Item>>> plot_IDSpeciesItems3 = new List<List<List<Item>>>();
                            plot_IDSpeciesItems3.Add(plot_IDSpeciesItems2);
                            List<List<List<List<Item>>>> plot_IDSpeciesItems4 = new List<List<List<List<Item>>>>();
                            plot_IDSpeciesItems4.Add(plot_IDSpeciesItems3);
                            itemListListListListListListThirdPlot_IDPlotYearSpecies[ThirdStratListIndex].Add(plot_IDSpeciesItems4);

                            List<string> plot_IDPlots = new List<string>();
                            plot_IDPlots.Add(item2.plot);
                            plotListListListThirdPlot_ID[ThirdStratListIndex].Add(plot_IDPlots);

                            List<int> plot_IDYears = new List<int>();
                            plot_IDYears.Add(item2.year);
                            List<List<int>> plot_IDYears2 = new List<List<int>>();
                            plot_IDYears2.Add(plot_IDYears);
                            yearListListListListThirdPlot_IDPlot[ThirdStratListIndex].Add(plot_IDYears2);

                            List<string> plot_IDSpeciesNames = new List<string>();
                            plot_IDSpeciesNames.Add(item2.species);
                            List<List<string>> plot_IDSpeciesNames2 = new List<List<string>>();
                            plot_IDSpeciesNames2.Add(plot_IDSpeciesNames);
                            List<List<List<string>>> plot_IDSpeciesNames3 = new List<List<List<string>>>();
                            plot_IDSpeciesNames3.Add(plot_IDSpeciesNames2);
                            speciesListListListListListThirdPlot_IDPlotYear[ThirdStratListIndex].Add(plot_IDSpeciesNames3);

                        }

                    }
                    else
                    {
                        // A new stratum appends one entry to every Third* field, each already
                        // nested down to the species level, so the next item can index any level
                        // of it.
                        ThirdStratList.Add(item2.ThirdStratVar);

                        List<Item> thirdItems = new List<Item>();
                        thirdItems.Add(item2);
                        itemListListThird.Add(thirdItems);

                        List<Item> thirdPlot_IDItems = new List<Item>();
                        thirdPlot_IDItems.Add(item2);
                        List<List<Item>> thirdPlot_IDItems2 = new List<List<Item>>();
                        thirdPlot_IDItems2.Add(thirdPlot_IDItems);
                        itemListListListThirdPlot_ID.Add(thirdPlot_IDItems2);

                        List<Item> thirdPlotItems = new List<Item>();
                        thirdPlotItems.Add(item2);
                        List<List<Item>> thirdPlotItems2 = new List<List<Item>>();
                        thirdPlotItems2.Add(thirdPlotItems);
                        List<List<List<Item>>> thirdPlotItems3 = new List<List<List<Item>>>();
                        thirdPlotItems3.Add(thirdPlotItems2);
                        itemListListListListThirdPlot_IDPlot.Add(thirdPlotItems3);

                        List<Item> thirdYearItems = new List<Item>();
                        thirdYearItems.Add(item2);
                        List<List<Item>> thirdYearItems2 = new List<List<Item>>();
                        thirdYearItems2.Add(thirdYearItems);
                        List<List<List<Item>>> thirdYearItems3 = new List<List<List<Item>>>();
                        thirdYearItems3.Add(thirdYearItems2);
                        List<List<List<List<Item>>>> thirdYearItems4 = new List<List<List<List<Item>>>>();
                        thirdYearItems4.Add(thirdYearItems3);
                        itemListListListListListThirdPlot_IDPlotYear.Add(thirdYearItems4);

                        List<Item> thirdSpeciesItems = new List<Item>();
                        thirdSpeciesItems.Add(item2);
                        List<List<Item>> thirdSpeciesItems2 = new List<List<Item>>();
                        thirdSpeciesItems2.Add(thirdSpeciesItems);
                        List<List<List<Item>>> thirdSpeciesItems3 = new List<List<List<Item>>>();
                        thirdSpeciesItems3.Add(thirdSpeciesItems2);
                        List<List<List<List<Item>>>> thirdSpeciesItems4 = new List<List<List<List<Item>>>>();
                        thirdSpeciesItems4.Add(thirdSpeciesItems3);
                        List<List<List<List<List<Item>>>>> thirdSpeciesItems5 = new List<List<List<List<List<Item>>>>>();
                        thirdSpeciesItems5.Add(thirdSpeciesItems4);
                        itemListListListListListListThirdPlot_IDPlotYearSpecies.Add(thirdSpeciesItems5);

                        List<string> thirdPlot_IDs = new List<string>();
                        thirdPlot_IDs.Add(item2.Plot_ID);
                        plot_IDListListThird.Add(thirdPlot_IDs);

                        List<string> thirdPlots = new List<string>();
                        // These shared fields are reassigned so that each new stratum gets its own
                        // nested lists. Reusing the old instances would add names from two strata
                        // into one list.
                        plotListListPlot_ID = new List<List<string>>();
                        thirdPlots.Add(item2.plot);
                        plotListListPlot_ID.Add(thirdPlots);
                        plotListListListThirdPlot_ID.Add(plotListListPlot_ID);

                        List<int> thirdYears = new List<int>();
                        List<List<int>> thirdYears2 = new List<List<int>>();
                        yearListListListPlot_IDPlot = new List<List<List<int>>>();
                        thirdYears.Add(item2.year);
                        thirdYears2.Add(thirdYears);
                        yearListListListPlot_IDPlot.Add(thirdYears2);
                        yearListListListListThirdPlot_IDPlot.Add(yearListListListPlot_IDPlot);

                        List<string> thirdSpeciesNames = new List<string>();
                        List<List<string>> thirdSpeciesNames2 = new List<List<string>>();
                        List<List<List<string>>> thirdSpeciesNames3 = new List<List<List<string>>>();
                        speciesListListListListPlot_IDPlotYear = new List<List<List<List<string>>>>();
                        thirdSpeciesNames.Add(item2.species);
                        thirdSpeciesNames2.Add(thirdSpeciesNames);
                        thirdSpeciesNames3.Add(thirdSpeciesNames2);
                        speciesListListListListPlot_IDPlotYear.Add(thirdSpeciesNames3);
                        speciesListListListListListThirdPlot_IDPlotYear.Add(speciesListListListListPlot_IDPlotYear);

                    }
                }
                // Set as in Sort, so lookups use this grouping without rebuilding. After a later
                // AddItem the lookups rebuild with Sort, not Sort_2.
                SortFlag = true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Adding an item makes the grouping stale, so the next query rebuilds it.
        /// </summary>
        public void AddItem(Item item)
        {
            itemList.Add(item);
            SortFlag = false;
        }

        /// <summary>
        /// Leaves SortFlag unchanged, since item2List takes no part in the hierarchy.
        /// </summary>
        public void AddItem2(Item2 item2)
        {
            item2List.Add(item2);
        }

        public void AddItem3(Item3 item3)
        {
            item3List.Add(item3);
        }

        /// <summary>
        /// Mean of one variable over the items that hold it (not int.MinValue), with its population
        /// standard deviation; int.MinValue and 0 when no item holds it.
        /// </summary>
        private static double AverageOf(List<Item> items, Func<Item, double> variable, out double stddev)
        {
            double sum = 0, sum2 = 0;
            int count = 0;

            foreach (Item item in items)
            {
                double value = variable(item);
                // Only the exact int.MinValue sentinel is skipped. Example: values 2, int.MinValue
                // and 4 give count 2, mean 3, mean of squares 10 and a deviation of sqrt(10 - 9) =
                // 1.
                if (value != int.MinValue)
                {
                    sum = sum + value;
                    sum2 = sum2 + Math.Pow(value, 2);
                    count++;
                }
            }
            stddev = 0;
            if (count == 0)
                return int.MinValue;
            sum = sum / count;
            sum2 = sum2 / count;
            // Math.Max clamps a slightly negative difference from rounding to 0, so one value, or
            // several equal ones, give a deviation of exactly 0.
            stddev = Math.Sqrt(Math.Max(0, sum2 - Math.Pow(sum, 2)));
            return sum;
        }

        /// <summary>
        /// Collapses itemList to one item per (stratum, Plot_ID, plot, species, year) key, with var
        /// and var1 through var5 set to their means and stddev, stddev1 through stddev5 to their
        /// population standard deviations.
        /// </summary>
        public void ComputeStratifiedAverage()
        {
            Dictionary<string, List<double>> values = null;
            // values keeps the var numbers and groups keeps the whole items for each key. Both
            // dictionaries gain the same key at the same time.
            Dictionary<string, List<Item>> groups = new Dictionary<string, List<Item>>();

            values = new Dictionary<string, List<double>>();

            foreach (Item item in this.itemList)
            {
                string key;

                // The composite key joins the five grouping fields with '@'. It is split back
                // apart below, so a field value that contains '@' shifts the tokens. A null field
                // becomes an empty string, so null and "" fall into the same group.
                key = item.ThirdStratVar + "@" + item.Plot_ID + "@" + item.plot + "@" + item.species + "@" + item.year;

                if (values.ContainsKey(key))
                {
                    values[key].Add(item.var);
                    groups[key].Add(item);
                }
                else
                {
                    List<double> newitems;

                    newitems = new List<double>();
                    newitems.Add(item.var);
                    values.Add(key, newitems);
                    groups.Add(key, new List<Item> { item });
                }
            }

            List<Item> newitemList = new List<Item>();

            // Output order follows the dictionary's key enumeration. The hierarchy is regrouped
            // from scratch anyway, so only code that reads itemList directly sees this order.
            foreach (string st in values.Keys )  
            {
                List<double> l;
                double sumvar = 0, sumvar2 = 0;
                Item newitem = new Item();
                string[] tok;

                tok = st.Split(new char[]{'@'});

                newitem.ThirdStratVar = tok[0];
                newitem.Plot_ID = tok[1];
                newitem.plot = tok[2];
                newitem.species = tok[3];
                // TryParse leaves year at 0 if the token does not parse. YearComparer sorts 0
                // ahead of every real year.
                Int32.TryParse( tok[4], out newitem.year);

                l = values[st];

                foreach (double e in l)
                {
                    sumvar = sumvar + e;
                    sumvar2 = sumvar2 + Math.Pow(e, 2);
                }

                // Each count is at least 1, because each key is created with one value, so these
                // divisions never divide by zero.
                sumvar = sumvar / values[st].Count;
                sumvar2 = sumvar2 / values[st].Count;

                newitem.var = sumvar;
                // Population standard deviation taken as sqrt(E[x²] - E[x]²). For the values 2 and
                // 4 the mean is 3 and the mean of squares is 10, so the result is sqrt(10 - 9) =
                // 1. With a single value the result is 0, though rounding can make the difference
                // slightly negative and turn it into NaN.
                newitem.stddev = Math.Sqrt(sumvar2 - Math.Pow(sumvar, 2));

                // var1 through var5 go through AverageOf, which skips the int.MinValue sentinel,
                // while var above is averaged over every item of the group.
                newitem.var1 = AverageOf(groups[st], x => x.var1, out newitem.stddev1);
                newitem.var2 = AverageOf(groups[st], x => x.var2, out newitem.stddev2);
                newitem.var3 = AverageOf(groups[st], x => x.var3, out newitem.stddev3);
                newitem.var4 = AverageOf(groups[st], x => x.var4, out newitem.stddev4);
                newitem.var5 = AverageOf(groups[st], x => x.var5, out newitem.stddev5);

                newitemList.Add(newitem);
            }
             // This replaces the raw records with one averaged item per group; clearing SortFlag
             // makes the next query rebuild the nested indexes from them.
             this.itemList = newitemList;
             SortFlag = false;
        }


        /// <summary>
        /// Groups item2List by year and replaces it with one Item2 per year, holding the mean of
        /// each variable and its population standard deviation. Years follow the dictionary's key
        /// order, not a sorted order.
        /// </summary>
        public void ComputeSimpleAverage()
        {
            Dictionary<int, List<Item2>> values = null;
 
            Item2 item2;
            int key;
             
            values = new Dictionary<int, List<Item2>>();

            foreach (Item2 item in this.item2List)
            {
                key = item.year;

                if (values.ContainsKey(key))
                {
                    values[key].Add(item);
                }
                else
                {
                    List<Item2> newitems;

                    newitems = new List<Item2>();
                    newitems.Add(item);
                    values.Add(key, newitems);
                }
            }

            List<Item2> newitemList = new List<Item2>();

            double avvar1, avvar2, avvar3, avvar4, avvar5;
            double avvar1_2, avvar2_2, avvar3_2, avvar4_2, avvar5_2;
            int n1, n2, n3, n4, n5;

            // Example: for one year, var1 values 3 and 5 plus a record without var1 give n1 = 2, a
            // mean of 4, a mean of squares of 17 and stddev1 = sqrt(17 - 16) = 1.
            foreach (int year in values.Keys)
            {
                item2 = new Item2();

                avvar1 = 0;
                avvar2 = 0;
                avvar3 = 0;
                avvar4 = 0;
                avvar5 = 0;

                avvar1_2 = 0;
                avvar2_2 = 0;
                avvar3_2 = 0;
                avvar4_2 = 0;
                avvar5_2 = 0;

                n1 = 0;
                n2 = 0;
                n3 = 0;
                n4 = 0;
                n5 = 0;

                foreach (Item2 item in values[year])
                {
                    // int.MinValue marks an absent variable, and Item2 fields default to it. Each
                    // mean is taken over the records of the year that hold the variable.
                    if (item.var1 != int.MinValue)
                    {
                        avvar1 = avvar1 + item.var1;
                        avvar1_2 = avvar1_2 + Math.Pow(item.var1, 2);
                        n1++;
                    }

                    if (item.var2 != int.MinValue)
                    {
                        avvar2 = avvar2 + item.var2;
                        avvar2_2 = avvar2_2 + Math.Pow(item.var2, 2);
                        n2++;
                    }

                    if (item.var3 != int.MinValue)
                    {
                        avvar3 = avvar3 + item.var3;
                        avvar3_2 = avvar3_2 + Math.Pow(item.var3, 2);
                        n3++;
                    }
 
                    if (item.var4 != int.MinValue)
                    {
                        avvar4 = avvar4 + item.var4;
                        avvar4_2 = avvar4_2 + Math.Pow(item.var4, 2);
                        n4++;
                    }
 
                    if (item.var5 != int.MinValue)
                    {
                        avvar5 = avvar5 + item.var5;
                        avvar5_2 = avvar5_2 + Math.Pow(item.var5, 2);
                        n5++;
                    }
 
                }

                // A variable that no record of the year holds keeps the int.MinValue sentinel.
                if (n1 > 0)
                {
                    avvar1 = avvar1 / n1;
                    avvar1_2 = avvar1_2 / n1;
                }
                else
                {
                    avvar1 = int.MinValue;
                }

                if (n2 > 0)
                {
                    avvar2 = avvar2 / n2;
                    avvar2_2 = avvar2_2 / n2;
                }
                else
                {
                    avvar2 = int.MinValue;
                }

                if (n3 > 0)
                {
                    avvar3 = avvar3 / n3;
                    avvar3_2 = avvar3_2 / n3;
                }
                else
                {
                    avvar3 = int.MinValue;
                }


                if (n4 > 0)
                {
                    avvar4 = avvar4 / n4;
                    avvar4_2 = avvar4_2 / n4;
                }
                else
                {
                    avvar4 = int.MinValue;
                }


                if (n5 > 0)
                {
                    avvar5 = avvar5 / n5;
                    avvar5_2 = avvar5_2 / n5;
                }
                else
                {
                    avvar5 = int.MinValue;
                }

               item2.year = year;
               item2.var1 = avvar1;
               item2.var2 = avvar2;
               item2.var3 = avvar3;
               item2.var4 = avvar4;
               item2.var5 = avvar5;

               // Same sqrt(E[x²] - E[x]²) formula as in ComputeStratifiedAverage. For a variable
               // left at the int.MinValue sentinel, the squared sentinel is much larger than the
               // accumulated squares, so the root is NaN.
               item2.stddev1 = Math.Sqrt(avvar1_2 - Math.Pow(avvar1, 2));
               item2.stddev2 = Math.Sqrt(avvar2_2 - Math.Pow(avvar2, 2));
               item2.stddev3 = Math.Sqrt(avvar3_2 - Math.Pow(avvar3, 2));
               item2.stddev4 = Math.Sqrt(avvar4_2 - Math.Pow(avvar4, 2));
               item2.stddev5 = Math.Sqrt(avvar5_2 - Math.Pow(avvar5, 2));

               newitemList.Add(item2);

            }

            // Running the method again finds one entry per year. It keeps the means and recomputes
            // the deviation of each variable that holds a value as 0.
            this.item2List = newitemList;
        }

        /// <summary>
        /// Builds one chart series per selected species for a stratum and Plot_ID. It returns null
        /// when no items are loaded.
        /// </summary>
        public GraphData GetGraphData(string Third, string Plot_ID, List<string> PlotNums, List<string> SelectedSpeciesList, GraphDetails.GraphTypeComputation TypeComputation)
        {
            GraphData graphData = null;

	        List<Item> itemlist = null;

            Int32 YearMin, YearMax;
            List<string> SpeciesSorted;
            Int32 data_index;
            double[,] Deviations = null;
            string graphData_PlotNum = null;
            string species_plot = "";

            SpeciesSorted = null;

            // With no items this returns null without sorting, so callers must check the result.
            if (itemList.Count != 0)
            {
                if (!this.SortFlag)
                    this.Sort();
            	
                graphData = new GraphData();

                itemlist = new List<Item>();

                // For each plot, one GetItemList call per species gathers that species' items over
                // all the plot's years. itemlist therefore runs plot by plot, and within a plot
                // species by species, in SelectedSpeciesList order.
                foreach (string plotnum in PlotNums)
                {
                    if (!String.IsNullOrEmpty(graphData_PlotNum))
                        graphData_PlotNum = graphData_PlotNum + ", ";

                    graphData_PlotNum = graphData_PlotNum + plotnum;

                    foreach (string speciesEntity in SelectedSpeciesList)
                    {   
                        itemlist.AddRange(this.GetItemList(Third, Plot_ID, plotnum, speciesEntity));
                    }
                }
                // The caller's list is used as given, as the same object and in the same order, so
                // column i + 1 always stands for its element i.
                SpeciesSorted = SelectedSpeciesList;

                // Slot 0 is the time axis, and each following slot is one selected species in list
                // order.
                graphData.AllocateDataLabels(SpeciesSorted.Count + 1);
                graphData.DataLabels[0] = this.TimeVariable;
                graphData.Details.Items[0].LabelName = graphData.DataLabels[0].ToString();

                for (int i = 1; i <= SpeciesSorted.Count; ++i)
                {
                    graphData.DataLabels[i] = SpeciesSorted[(i - 1)];
                    graphData.Details.Items[i].LabelName = graphData.DataLabels[i].ToString();
                    graphData.Details.Items[i].Selected = true;
                }

                // When itemlist is empty the bounds stay at int.MaxValue and int.MinValue, and
                // YearMax - YearMin + 1 overflows to a negative size for the allocations below.
                YearMin = int.MaxValue;
                YearMax = int.MinValue;

                foreach (Item item in itemlist)
                {

                    // The bounds come from the collected items only, so years outside the selected
                    // plots and species do not widen the grid.
                    if (item.year > YearMax)
                        YearMax = item.year;
                    if (item.year < YearMin)
                        YearMin = item.year;
                }

                graphData.YearMin = YearMin;
                graphData.YearMax = YearMax;


                // Rows cover every year from YearMin to YearMax, including years with no items.
                // Example: items from 1998 and 2001 give 4 rows, 1998 through 2001, with column 0
                // holding those years.
                graphData.AllocateDataItems(YearMax - YearMin + 1, SpeciesSorted.Count + 1);

                for (int i = 0; i <= (YearMax - YearMin); i++)
                    graphData.DataItems[i, 0] = (YearMin + i);


                Deviations = new double[YearMax - YearMin + 1, SpeciesSorted.Count];

                data_index = 0;
                // Column 0 is the time axis, so a species at index s in the selected list writes
                // column s + 1.
                int column = SpeciesSorted.IndexOf(itemlist[0].species) + 1;

                // This indexes item 0, so it throws when the selected plots and species matched no
                // items, even though itemList itself is not empty.
                species_plot = itemlist[0].species;

                // itemlist holds only selected species, so column stays within the allocated
                // columns.
                while (data_index < itemlist.Count && column <= SpeciesSorted.Count)
                {
                    // A species change is detected against the previous item only. With plots 1
                    // and 2 and species a and b the list runs a, b, a, b, and the column is looked
                    // up again at each switch.
                    if (itemlist[data_index].species != species_plot) 
                    {
                        species_plot = itemlist[data_index].species;
                        column = SpeciesSorted.IndexOf(species_plot) + 1;
                    }              

                    // The year minus YearMin gives the row, and column is the species' place in
                    // SelectedSpeciesList. The loops above add one species at a time per plot, so
                    // with several plots the same species comes back after a different one.
                    graphData.DataItems[itemlist[data_index].year - YearMin, column] = itemlist[data_index].var;           

                    // Deviations has no time column, so its column is one less than the DataItems
                    // column for the same species.
                    Deviations[itemlist[data_index].year - YearMin, column - 1] = itemlist[data_index].stddev;
                   
                    data_index = data_index + 1;
                }
                
  
                graphData.Details.Title = this.GraphicTitleChosenByUser;
    
                graphData.Deviations = Deviations;

                graphData.VarName = varName;
            }
            return graphData;
        }

        /// <summary>
        /// Charts var1 through var5 for the chosen stratum and Plot_ID across the listed plots,
        /// with their standard deviations when the items were averaged.
        /// </summary>
        public GraphData GetStratNoCategGraphData(string Third, string Second, List<string> First, GraphDetails.GraphTypeComputation TypeComputation)
        {
            Int32 seriesCount = 0, varIndex, index;
            GraphData graphData = null;

	        List<Item> itemlist = null;

            Int32 YearMin, YearMax;
            double[,] Deviations = null;

            // Unlike GetGraphData, this has no empty check; GetItemList runs Sort when the
            // grouping is stale.
            graphData = new GraphData();

            // One series a chosen variable, whatever the first item holds.
            seriesCount = this.varNameList.Count;

            itemlist = new List<Item>();

            // First lists the plot names, and the items of all listed plots are gathered into one
            // list.
            foreach (string firstentity in First)
            {
                // An empty species string asks GetItemList for the items whose species equals "",
                // so only records that carry an empty species name are charted.
                itemlist.AddRange( this.GetItemList(Third, Second, firstentity, ""));
            }

            YearMin = int.MaxValue;
            YearMax = int.MinValue;

            foreach( Item item in itemlist)
            {

                if (item.year > YearMax) 
                   YearMax = item.year;
                if (item.year < YearMin)
                   YearMin = item.year;
            }

            graphData.YearMin = YearMin;
            graphData.YearMax = YearMax;

            graphData.AllocateDataLabels(seriesCount + 1);

            graphData.DataLabels[0] = this.TimeVariable;
            graphData.Details.Items[0].LabelName = graphData.DataLabels[0].ToString();

            // Deviations has one column per variable and no time column, so variable j sits in
            // Deviations column j - 1 while DataItems uses column j.
            Deviations = new double[YearMax - YearMin + 1, this.varNameList.Count];

            // Label j is varNameList[j - 1] and data column j is filled from varj, so the names
            // must be listed in var1 to var5 order for labels and values to match.
            for (int j = 1; j <= varNameList.Count; ++j)
            {
                graphData.DataLabels[j] = this.varNameList[(j - 1)];
                graphData.Details.Items[j].LabelName = graphData.DataLabels[j].ToString();
                graphData.Details.Items[j].Selected = true;
            }

            graphData.AllocateDataItems(YearMax - YearMin + 1, seriesCount + 1);

            for (int j = 0; j <= (YearMax - YearMin); j++)
                graphData.DataItems[j, 0] = (YearMin + j);

                index = 0;

                // Example: an item from 2003 with YearMin 2000 and two variables fills row 3.
                // DataItems columns 1 and 2 get var1 and var2, and Deviations columns 0 and 1 get
                // stddev1 and stddev2. At j = 0, varIndex is -1, no case matches, and the year
                // column is untouched.
                while (index < itemlist.Count)
                {
                    for (int j = 0; j <= seriesCount; j++)
                    {

                        varIndex = j - 1;

                        switch (varIndex)
                        {
                            case 0:
                                graphData.DataItems[itemlist[index].year - YearMin, j] = itemlist[index].var1;
                                Deviations[itemlist[index].year - YearMin, j - 1] = itemlist[index].stddev1;
                                break;
                            case 1:
                                graphData.DataItems[itemlist[index].year - YearMin, j] = itemlist[index].var2;
                                Deviations[itemlist[index].year - YearMin, j - 1] = itemlist[index].stddev2;
                                break;
                            case 2:
                                graphData.DataItems[itemlist[index].year - YearMin, j] = itemlist[index].var3;
                                Deviations[itemlist[index].year - YearMin, j - 1] = itemlist[index].stddev3;
                                break;
                            case 3:
                                graphData.DataItems[itemlist[index].year - YearMin, j] = itemlist[index].var4;
                                Deviations[itemlist[index].year - YearMin, j - 1] = itemlist[index].stddev4;
                                break;
                            case 4:
                                graphData.DataItems[itemlist[index].year - YearMin, j] = itemlist[index].var5;
                                Deviations[itemlist[index].year - YearMin, j - 1] = itemlist[index].stddev5;
                                break;
                        }
                    }
                    index = index + 1;
                }

            graphData.Deviations = Deviations;

            graphData.Details.Title = this.GraphicTitleChosenByUser;

            // The interval uses the first two collected items, so at least two are required.
            graphData.YrsIntrvls = itemlist[1].year - itemlist[0].year;

            return graphData;
        }
        /// <summary>
        /// Builds one chart series per variable from item2List, normally after
        /// ComputeSimpleAverage. Rows are the years from YearMin to YearMax and column 0 holds the
        /// year.
        /// </summary>
        public GraphData GetSimpleGraphData(GraphDetails.GraphTypeComputation TypeComputation)
        {
            Int32 seriesCount;
            GraphData graphData;
            double[,] Deviations = null;
            Int32 YearMin, YearMax, data_index, varIndex;

            graphData = new GraphData();

            // One series a chosen variable; a missing value (***) in the first entry leaves its series in.
            seriesCount = varNameList.Count;

            YearMin = int.MaxValue;
            YearMax = int.MinValue;

            // Year bounds come from item2List as it stands. After ComputeSimpleAverage each year
            // has a single entry, so no row is written twice.
            foreach (Item2 entry in this.item2List)
            {

                if (entry.year > YearMax)
                    YearMax = entry.year;
                if (entry.year < YearMin)
                    YearMin = entry.year;
            }

            graphData.YearMin = YearMin;
            graphData.YearMax = YearMax;

            graphData.AllocateDataLabels(seriesCount + 1);

            graphData.DataLabels[0] = this.TimeVariable;
            graphData.Details.Items[0].LabelName = graphData.DataLabels[0].ToString();

            Deviations = new double[YearMax - YearMin + 1, varNameList.Count];

            // As in GetStratNoCategGraphData, label j is varNameList[j - 1] while column j is
            // filled from varj, so the names must follow var1 to var5 order.
            for (int j = 1; j <=  varNameList.Count; ++j)  
            {
                graphData.DataLabels[j] = varNameList[(j - 1)];
                graphData.Details.Items[j].LabelName = graphData.DataLabels[j].ToString();
                graphData.Details.Items[j].Selected = true;
            }

            graphData.AllocateDataItems(YearMax - YearMin + 1, seriesCount + 1);

            for (int j = 0; j <= (YearMax - YearMin); j++)
                  graphData.DataItems[j, 0] = (YearMin + j);

            data_index = 0;

            // Each entry writes one row, found from its year. The year column was filled
            // beforehand, and this loop leaves it alone.
            while (data_index < item2List.Count)
            {
                // Column j is filled from var(j). At j = 0, varIndex is -1, no case matches, and the
                // year column keeps its value.
                for (int j = 0; j <= seriesCount; j++)
                {
                    varIndex = j - 1;

                    switch (varIndex)
                    {
                        case 0:
                            graphData.DataItems[item2List[data_index].year - YearMin, j] = item2List[data_index].var1;
                            break;
                        case 1:
                            graphData.DataItems[item2List[data_index].year - YearMin, j] = item2List[data_index].var2;
                            break;
                        case 2:
                            graphData.DataItems[item2List[data_index].year - YearMin, j] = item2List[data_index].var3;
                            break;
                        case 3:
                            graphData.DataItems[item2List[data_index].year - YearMin, j] = item2List[data_index].var4;
                            break;
                        case 4:
                            graphData.DataItems[item2List[data_index].year - YearMin, j] = item2List[data_index].var5;
                            break;
                    }
                }
                data_index = data_index + 1;
            }

            // Each branch copies the first seriesCount deviations into the entry's row. A count
            // outside 1 to 5 matches no branch and leaves the row at 0, the array's default.
            for (int k = 0; k < item2List.Count; k++)
            {
                // The row is the entry's year minus YearMin, as for the data items above.
                int j = item2List[k].year - YearMin;
                if (seriesCount == 1)
                {
                    Deviations[j, 0] = item2List[k].stddev1;
                }
                if (seriesCount == 2)
                {
                    Deviations[j, 0] = item2List[k].stddev1;
                    Deviations[j, 1] = item2List[k].stddev2;

                }

                if (seriesCount == 3)
                {
                    Deviations[j, 0] = item2List[k].stddev1;
                    Deviations[j, 1] = item2List[k].stddev2;
                    Deviations[j, 2] = item2List[k].stddev3;

                }

                if (seriesCount == 4)
                {
                    Deviations[j, 0] = item2List[k].stddev1;
                    Deviations[j, 1] = item2List[k].stddev2;
                    Deviations[j, 2] = item2List[k].stddev3;
                    Deviations[j, 3] = item2List[k].stddev4;

                }

                if (seriesCount == 5)
                {
                    Deviations[j, 0] = item2List[k].stddev1;
                    Deviations[j, 1] = item2List[k].stddev2;
                    Deviations[j, 2] = item2List[k].stddev3;
                    Deviations[j, 3] = item2List[k].stddev4;
                    Deviations[j, 4] = item2List[k].stddev5;
                }
            }

            graphData.Deviations = Deviations;
            graphData.Details.Title = this.GraphicTitleChosenByUser;
            // The year interval is taken from the first two entries, so at least two are required
            // and the list is assumed to be evenly spaced and in order.
            graphData.YrsIntrvls = item2List[1].year - item2List[0].year;

            return graphData;
        }

        /// <summary>
        /// Returns the item bucket for one exact path. It throws if any of the five names is not
        /// present.
        /// </summary>
        public List<Item> GetItemList(string Third, string Plot_ID, string Plot, Int32 Year, string Species)
        {
            Int32 ThirdStratListIndex, Plot_IDListIndex, plotListIndex, yearListIndex, speciesListIndex;

            if (!SortFlag)
                this.Sort();
            
            // IndexOf returns -1 for a name that is not present, and the indexer then throws
            // ArgumentOutOfRangeException. Callers must pass names that exist in the sorted
            // hierarchy.
            ThirdStratListIndex = ThirdStratList.IndexOf(Third);
            Plot_IDListIndex = plot_IDListListThird[ThirdStratListIndex].IndexOf(Plot_ID);
            plotListIndex = plotListListListThirdPlot_ID[ThirdStratListIndex][Plot_IDListIndex].IndexOf(Plot);
            yearListIndex = yearListListListListThirdPlot_IDPlot[ThirdStratListIndex][Plot_IDListIndex][plotListIndex].IndexOf(Year);
            speciesListIndex = speciesListListListListListThirdPlot_IDPlotYear[ThirdStratListIndex][Plot_IDListIndex][plotListIndex][yearListIndex].IndexOf(Species);

            // ToArray copies only the outermost list, so the returned bucket is the stored list
            // itself, not a copy.
            return itemListListListListListListThirdPlot_IDPlotYearSpecies .ToArray()[ThirdStratListIndex][Plot_IDListIndex][plotListIndex][yearListIndex][speciesListIndex];
               
        }

        /// <summary>
        /// Collects one species' items across every year of a plot, in the plot's year order. The
        /// result is a new list, and it is empty if the species never occurs.
        /// </summary>
        public List<Item> GetItemList(string Third, string Plot_ID, string Plot, string Species)
        {
            Int32 ThirdStratListIndex, Plot_IDListIndex, plotListIndex;
            List<Item> speciesList = null;

            List<Int32> yearList = null;

            if (!SortFlag)
                this.Sort();
            
            // These three indexes reach the plot. GetYearList below resolves the same path again
            // by name and returns that plot's stored year list.
            ThirdStratListIndex = ThirdStratList.IndexOf(Third);
            Plot_IDListIndex = plot_IDListListThird[ThirdStratListIndex].IndexOf(Plot_ID);
            plotListIndex = plotListListListThirdPlot_ID[ThirdStratListIndex][Plot_IDListIndex].IndexOf(Plot);


             yearList = GetYearList( Third,  Plot_ID,  Plot);

            speciesList = new List<Item>();

            foreach (Int32 year in yearList)
            {
                // yearList is this plot's own year list, so IndexOf gives each year's position in
                // order: years [1999, 2001] map to 0 and 1.
                int yearListIndex = yearListListListListThirdPlot_IDPlot[ThirdStratListIndex][Plot_IDListIndex][plotListIndex].IndexOf(year);

                foreach (Item item in itemListListListListListThirdPlot_IDPlotYear[ThirdStratListIndex][Plot_IDListIndex][plotListIndex][yearListIndex])
                {
                    // The == operator compares values, so a null Species selects items whose
                    // species is null, and a species that never occurs simply yields nothing.
                    if (item.species == Species)
                        speciesList.Add(item);
                }
            }

            return speciesList;
        }
        

        /// <summary>
        /// Returns the flat itemList itself. Sort runs first when the grouping is stale but does
        /// not reorder this list, so the order is insertion or averaging order.
        /// </summary>
        public List<Item> GetItemList()
        {
            if (!SortFlag)
                this.Sort();

            return this.itemList; 
        }

        /// <summary>
        /// This throws if x.ThirdStratVar is null. Unlike ThirdStratComparer, it compares the text
        /// directly and not the length first.
        /// </summary>
        public int compare(Item x, Item y)
        {
            return x.ThirdStratVar.CompareTo(y.ThirdStratVar);
        }

        /// <summary>
        /// Stratum names appear in the order in which their first item appears in itemList, for
        /// both Sort and Sort_2.
        /// </summary>
        public List<string> GetThirdStratList()
        {
            if (!SortFlag)
               this.Sort();

            return this.ThirdStratList;

        }

        /// <summary>
        /// An unknown Third makes IndexOf return -1, and the indexer then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public List<string> GetPlot_idList(string Third)
        {
            if (!SortFlag)
                this.Sort();
            
            return plot_IDListListThird [ThirdStratList.IndexOf(Third)];

        }

        /// <summary>
        /// After Sort the names follow FirstStratComparer order; after Sort_2 they follow first
        /// appearance.
        /// </summary>
        public List<string> GetPlotList(string Third, string Plot_ID)
        {
            List<string> res;
            if (!SortFlag)
                this.Sort();
            res =  plotListListListThirdPlot_ID.ToArray()[ThirdStratList.IndexOf(Third)][plot_IDListListThird[ThirdStratList.IndexOf(Third)].IndexOf(Plot_ID)];
            return res;
        }

        /// <summary>
        /// One expression resolves the stratum, Plot_ID and plot indexes by name. The result is the
        /// stored list, in YearComparer order after Sort.
        /// </summary>
        public List<int> GetYearList(string Third, string Plot_ID, string Plot)
        {
            List<int> res;

            if (!SortFlag)
                this.Sort();

            res = yearListListListListThirdPlot_IDPlot[ThirdStratList.IndexOf(Third)].ToArray()[plot_IDListListThird[ThirdStratList.IndexOf(Third)].IndexOf(Plot_ID)][plotListListListThirdPlot_ID.ToArray()[ThirdStratList.IndexOf(Third)][plot_IDListListThird[ThirdStratList.IndexOf(Third)].IndexOf(Plot_ID)].IndexOf(Plot)];

            return res;
        }

        /// <summary>
        /// Returns the distinct species of a plot across all of its years, in first-seen order.
        /// </summary>
        public List<string> GetSpeciesList(string Third, string Plot_ID, string plot) {
          List<string> speciesNames = null;
          List<int> yearList = null;      
          int ThirdStratListIndex, plot_ListIndex;
          List<string> speciesList;
          List<List<string>> speciesListsByYear;

            speciesList = null;

            if (!SortFlag)
                this.Sort();
                
            speciesNames = new List<string>();

            // The year list fixes both the iteration order and, through IndexOf, the position in
            // speciesListsByYear, since both lists were built in step for this plot.
            yearList = GetYearList(Third, Plot_ID, plot);

             ThirdStratListIndex = ThirdStratList.IndexOf(Third);
            // Plot_ID is reused to hold the Plot_ID index as text and is parsed back below.
            // ThirdStratListIndex holds the stratum index.
            Plot_ID = plot_IDListListThird[ThirdStratList.IndexOf(Third)].IndexOf(Plot_ID).ToString();
         
            plot_ListIndex = plotListListListThirdPlot_ID.ToArray()[ThirdStratListIndex][Convert.ToInt32(Plot_ID)].IndexOf(plot);


             // speciesListsByYear[y] lists the species of the plot's y-th year.
             speciesListsByYear = speciesListListListListListThirdPlot_IDPlotYear[ThirdStratListIndex].ToArray()[Convert.ToInt32(Plot_ID)][plot_ListIndex];
   		
   		                    foreach (int year in yearList )
                    {
                        speciesList  = speciesListsByYear[yearList.IndexOf(year)];

                        foreach (string species in speciesList) 
                        {
                           // Keeps the first appearance only. Example: years with species [a, b]
                           // then [b, c] give [a, b, c].
                           if (speciesNames.IndexOf(species) == -1)
                            speciesNames.Add(species);
                        }
                    }

        return speciesNames;
        }

        /// <summary>
        /// Returns the flat list without triggering Sort, unlike GetItemList().
        /// </summary>
        public List<Item> ItemList
        {
            get { return this.itemList; }
        }

        public List<Item2> Item2List
        {
            get { return item2List; }
        }

        public List<Item3> Item3List
        {
            get { return item3List; }
        }
     
        /// <summary>
        /// Stored only; no method in this class reads or sets it.
        /// </summary>
        public bool DataLoadStatus
        {
            get { return dataLoadStatus ; }
            set { dataLoadStatus  = value; }
        }

        /// <summary>
        /// After ComputeStratifiedAverage this counts groups, not raw records.
        /// </summary>
        public Int32 ItemNumber
        {
         get { return itemList.Count; }
        }

        public string VarName
        {
            get { return varName; }
            set { varName = value; }
        }

        public List<string> VarNameList
        {
            get { return varNameList; }
            set { varNameList = value; }
        }

        public string CategVarName
        {
            get { return categVarName; }
            set { categVarName = value; }
        }

        public List<string> StratVarName
        {
            get { return stratVarName; }
            set { stratVarName = value; }
        }

        /// <summary>
        /// All three graph methods copy this into Details.Title.
        /// </summary>
        public string GraphicTitleChosenByUser
        {
            get { return _graphicTitle; }
            set { _graphicTitle = value; }
        }

        /// <summary>
        /// Becomes data label 0, the time column, in every graph this class builds.
        /// </summary>
        public string TimeVariable
        {
            get { return _timVariable; }
            set { _timVariable = value; }
        }

        public bool HasStdDev
        {
            get { return hasstddev; }
            set { hasstddev = value; }
        }
    }
}

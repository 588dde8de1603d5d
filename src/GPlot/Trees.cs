/*
 * Loads tree records and per-plot year settings from whitespace-separated text tables and serves
 * them grouped by Plot_ID, Plot, Year and Species. Trees enter through Initialize, either parsed
 * from a file or copied from a caller's list, and plots info through ReadPlotsInfos or the
 * two-argument Initialize. Sort builds nested tables of trees, each with parallel lists of
 * Plot_ID, Plot, Year and Species keys, so that a key's position in its list indexes the matching
 * tree table. SortFlag makes the accessors run Sort on first use after each Initialize.
 * GetSVSTrees turns one plot-year into an SVSTrees stand, with plot size taken from PlotArea.
 */
namespace GPlot
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    public partial class Trees
    {
        /// <summary>
        /// Master list of every loaded tree. Initialize replaces it, and the first loop in Sort
        /// reorders it in place; the group tables built by Sort hold their own lists, so their
        /// sorting leaves this order alone.
        /// </summary>
        private List<Tree> treeList;
        /// <summary>
        /// Indexed as [Plot_ID position][Plot position][Year position] and holding that year's
        /// trees; the positions come from plot_IDList, plotListListPlot_ID and
        /// yearListListListPlot_IDPlot.
        /// </summary>
        private List<List<List<List<Tree>>>> treeListListListListPlot_IDPlotYear;
        /// <summary>
        /// One level deeper than the table above: the last index is the position of the species in
        /// speciesListListListListPlot_IDPlotYear.
        /// </summary>
        private List<List<List<List<List<Tree>>>>> treeListListListListListPlot_IDPlotYearSpecies;
        private List<List<List<Tree>>> treeListListListPlot_IDPlot;
        private List<List<Tree>> treeListListPlot_ID;
        /// <summary>
        /// Parallel key lists: the species codes of each Plot_ID, Plot and Year cell, in ascending
        /// order, at the same indexes as the tree tables.
        /// </summary>
        private List<List<List<List<int>>>> speciesListListListListPlot_IDPlotYear;
        private List<List<List<int>>> yearListListListPlot_IDPlot;
        private List<List<int>> plotListListPlot_ID;
        private List<string> plot_IDList;
        /// <summary>
        /// True only after Sort has finished without an exception; Initialize clears it so the
        /// tables are rebuilt from the new list.
        /// </summary>
        private bool SortFlag;
        /// <summary>
        /// Plot_ID -&gt; (Plot -&gt; last year, -999 -&gt; year step), as built by
        /// ReadPlotsInfoFile or handed in by the caller. Stays null after the parameterless
        /// constructor until ReadPlotsInfos or the two-argument Initialize runs.
        /// </summary>
        private Dictionary<string, Dictionary<int, int>> PlotsInfos;

        /// <summary>
        /// One tree record. The constructor zeroes the numeric fields; Plot_ID and SpecCode stay
        /// null until set, and SpecCode is only filled when the input line has a sixteenth column.
        /// </summary>
        public class Tree
        {
            public float CrownBase;
            public float CrownLength;
            public float CrownWidth;
            public float CrRatio;
            public float CrRadius;
            public float DBH;
            public float Height;
            public int Plot;
            public string Plot_ID;
            public float PlotArea;
            public string SpecCode;
            public int Species;
            public int TreeID;
            public int Year;
            public float X_Pos;
            public float Y_Pos;

            public Tree()
            {
                this.Plot = 0;
                this.PlotArea = 0.0f;
                this.Year = 0;
                this.TreeID = 0;
                this.Species = 0;
                this.DBH = 0.0f;
                this.Height = 0.0f;
                this.CrownBase = 0.0f;
                this.CrownLength = 0.0f;
                this.CrownWidth = 0.0f;
                this.CrRatio = 0.0f;
                this.CrRadius = 0.0f;
                this.X_Pos = 0.0f;
                this.Y_Pos = 0.0f;
            }
        }

        /// <summary>
        /// Loads the tree file and then the plots info file. Neither step catches exceptions, so a
        /// missing file or a bad line ends construction with the exception from ReadRows or the
        /// parsers.
        /// </summary>
        public Trees(string FileName, string PlotsInfoFileName)
        {
            
            this.SortFlag = false;
            this.plot_IDList = new List<string>();
            this.treeList = new List<Tree>();
            this.treeListListListListPlot_IDPlotYear = new List<List<List<List<Tree>>>>();
            this.treeListListListListListPlot_IDPlotYearSpecies = new List<List<List<List<List<Tree>>>>>();
            this.Initialize(FileName);
            this.ReadPlotsInfos(PlotsInfoFileName);
            

        }

        /// <summary>
        /// Starts with no trees and no plots info; Initialize must run before any accessor gives
        /// useful results.
        /// </summary>
        public Trees()
        {
            
            this.SortFlag = false;
            this.plot_IDList = new List<string>();
            this.treeList = new List<Tree>();
            this.treeListListListListPlot_IDPlotYear = new List<List<List<List<Tree>>>>();
            this.treeListListListListListPlot_IDPlotYearSpecies = new List<List<List<List<List<Tree>>>>>();
         

        }

        /// <summary>
        /// Keeps a reference to the caller's dictionary.
        /// </summary>
        public void Initialize(List<Tree> _treeList, Dictionary<string, Dictionary<int, int>> plotsInfos)
        {

            // The dictionary is stored before the trees are loaded, so later changes the caller
            // makes to it show through getPlotsInfos.
            this.PlotsInfos = plotsInfos;
            this.Initialize(_treeList);

        }
        /// <summary>
        /// Copies the references into a new list; the Tree objects themselves are shared with the
        /// caller. SortFlag is cleared, so the next accessor rebuilds the lookup tables from the
        /// new list.
        /// </summary>
        public void Initialize(List<Tree> _treeList)
        {
            
            this.SortFlag = false;
            this.treeList = new List<Tree>();
            foreach (Tree o in _treeList)
            {
                this.treeList.Add(o);
            }
            
            
        }

        /// <summary>
        /// Reads the tree DBH file: a header line, then one tree a line with tab or space separated
        /// columns, by position: Plot_ID Plot PlotArea Year TreeID Species DBH Height CrownBase
        /// CrownLength CrownWidth CrRatio CrRadius X_Pos Y_Pos and an optional SpecCode. PlotArea is
        /// in m2 and numbers use '.' decimals. Blank lines and lines starting with ';' are skipped. A
        /// line with fewer than 15 columns or a number that does not parse throws.
        /// </summary>
        public void Initialize(string FileName)
        {
            // Rows arrive from ReadRows already checked to have at least 15 columns, so the
            // indexes 0 to 14 below are always present; any columns after the sixteenth are
            // ignored.
            List<Tree> list = new List<Tree>();
            foreach (string[] col in ReadRows(FileName, 15))
            {
                Tree tree = new Tree();
                tree.Plot_ID = col[0];
                tree.Plot = int.Parse(col[1], CultureInfo.InvariantCulture);
                tree.PlotArea = float.Parse(col[2], CultureInfo.InvariantCulture);
                tree.Year = int.Parse(col[3], CultureInfo.InvariantCulture);
                tree.TreeID = int.Parse(col[4], CultureInfo.InvariantCulture);
                tree.Species = int.Parse(col[5], CultureInfo.InvariantCulture);
                tree.DBH = float.Parse(col[6], CultureInfo.InvariantCulture);
                tree.Height = float.Parse(col[7], CultureInfo.InvariantCulture);
                tree.CrownBase = float.Parse(col[8], CultureInfo.InvariantCulture);
                tree.CrownLength = float.Parse(col[9], CultureInfo.InvariantCulture);
                tree.CrownWidth = float.Parse(col[10], CultureInfo.InvariantCulture);
                tree.CrRatio = float.Parse(col[11], CultureInfo.InvariantCulture);
                tree.CrRadius = float.Parse(col[12], CultureInfo.InvariantCulture);
                tree.X_Pos = float.Parse(col[13], CultureInfo.InvariantCulture);
                tree.Y_Pos = float.Parse(col[14], CultureInfo.InvariantCulture);
                // The sixteenth column is optional; without it SpecCode stays null.
                if (col.Length > 15)
                {
                    tree.SpecCode = col[15];
                }
                list.Add(tree);
            }
            // Handing the parsed list to Initialize(List) copies it and clears SortFlag.
            this.Initialize(list);
        }

        /// <summary>
        /// Replaces any plots info held before, including a dictionary set by the two-argument
        /// Initialize.
        /// </summary>
        public void ReadPlotsInfos(string PlotsInfoFileName)
        {
            this.PlotsInfos = ReadPlotsInfoFile(PlotsInfoFileName);
        }

        /// <summary>
        /// Reads a plots info file: a header line, then "Plot_ID Plot Years" lines separated by tabs
        /// or spaces, Years being the plot's last simulated year, and per Plot_ID one line
        /// "Plot_ID -999 Step" giving the year step. Gives Plot_ID -> (Plot -> last year, -999 ->
        /// step) in file order. A Plot_ID without a step line gets step 1; a step of zero or less
        /// throws, since the year lists built from it would never end.
        /// </summary>
        public static Dictionary<string, Dictionary<int, int>> ReadPlotsInfoFile(string PlotsInfoFileName)
        {
            Dictionary<string, Dictionary<int, int>> plotsInfos = new Dictionary<string, Dictionary<int, int>>();
            foreach (string[] col in ReadRows(PlotsInfoFileName, 3))
            {
                int plot = int.Parse(col[1], CultureInfo.InvariantCulture);
                int years = int.Parse(col[2], CultureInfo.InvariantCulture);
                // Only the -999 row is checked, because its value is the step; ordinary rows may
                // hold any year.
                if (plot == -999 && years <= 0)
                {
                    throw new FormatException(PlotsInfoFileName + ": the year step of " + col[0] + " must be positive");
                }
                if (!plotsInfos.ContainsKey(col[0]))
                {
                    plotsInfos.Add(col[0], new Dictionary<int, int>());
                }
                // Indexer assignment, so a repeated Plot_ID and Plot pair keeps the value from the
                // last line. Example: lines "A 1 50" and "A -999 5" give A -> {1: 50, -999: 5}.
                plotsInfos[col[0]][plot] = years;
            }
            // Runs after the whole file is read, so a step line may come before or after the plot
            // lines of its Plot_ID.
            foreach (Dictionary<int, int> plots in plotsInfos.Values)
            {
                if (!plots.ContainsKey(-999))
                {
                    plots.Add(-999, 1);
                }
            }
            return plotsInfos;
        }

        /// <summary>
        /// The rows of a text table: the header line is skipped, then each line is split on tabs
        /// and spaces; blank lines and lines starting with ';' are left out. A row with fewer than
        /// the given number of columns throws.
        /// </summary>
        private static List<string[]> ReadRows(string FileName, int columns)
        {
            List<string[]> rows = new List<string[]>();
            using (StreamReader myfile = new StreamReader(FileName))
            {
                // Reads and discards the header line. An empty file gives null here, the loop then
                // reads null again, and the result is an empty list.
                string line = myfile.ReadLine();
                while ((line = myfile.ReadLine()) != null)
                {
                    string[] col = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    // RemoveEmptyEntries makes every piece non-empty, so col[0][0] exists once
                    // col.Length is not zero.
                    if (col.Length == 0 || col[0][0] == ';')
                    {
                        continue;
                    }
                    // Only a lower bound: longer rows pass and the caller decides what to do with
                    // extra columns.
                    if (col.Length < columns)
                    {
                        throw new FormatException(FileName + ": " + columns + " columns expected in \"" + line + "\"");
                    }
                    rows.Add(col);
                }
            }
            return rows;
        }

        /// <summary>
        /// Rebuilds every lookup table from treeList. Any exception, including the one raised by
        /// treeList[0] on an empty list, is caught and shown in a message box and leaves SortFlag
        /// false, so the next accessor call runs Sort again.
        /// </summary>
        public void Sort()
        {
            try
            {
                this.plot_IDList = new List<string>();
                this.treeListListPlot_ID = new List<List<Tree>>();
                this.treeListListListPlot_IDPlot = new List<List<List<Tree>>>();
                this.treeListListListListPlot_IDPlotYear = new List<List<List<List<Tree>>>>();
                this.treeListListListListListPlot_IDPlotYearSpecies = new List<List<List<List<List<Tree>>>>>();
                this.plotListListPlot_ID = new List<List<int>>();
                this.yearListListListPlot_IDPlot = new List<List<List<int>>>();
                this.speciesListListListListPlot_IDPlotYear = new List<List<List<List<int>>>>();
                
               
                for (int p = 1; p < this.treeList.Count; p++)
                {
                    int q;
                    for (q = p; (q != 0) && (this.treeList[q].Plot_ID != this.treeList[q - 1].Plot_ID); q--)
                    {
                        Tree swap = this.treeList[q - 1];
                        this.treeList[q - 1] = this.treeList[q];
                        this.treeList[q] = swap;
                    }
                }
                // Each run of consecutive trees with the same Plot_ID in treeList becomes one
                // group, and its Plot_ID is appended to plot_IDList at the same position.
                List<Tree> plotIDTrees = new List<Tree>();
                this.treeListListPlot_ID.Add(plotIDTrees);
                string plotID = this.treeList[0].Plot_ID;
                this.plot_IDList.Add(plotID);
                
                
                foreach (Tree o in this.treeList)
                {
                    
                    if (o.Plot_ID != plotID)
                    {
                        plotIDTrees = new List<Tree>();
                        this.treeListListPlot_ID.Add(plotIDTrees);
                        plotID = o.Plot_ID;
                        this.plot_IDList.Add(plotID);
                    }
                   
                    plotIDTrees.Add(o);
                }

                

                this.treeListListPlot_ID.Add(plotIDTrees);
                
                foreach (List<Tree> treesOfPlotID in this.treeListListPlot_ID)
                {      
                    // Insertion sort by Plot on the group's own list. It swaps only on a strict
                    // less-than, so trees with equal Plot keep their relative order.
                    for (int i = 1; i < treesOfPlotID.Count; i++)
                    {                        
                        int j;
                        for (j = i; (j != 0) && (treesOfPlotID[j].Plot < treesOfPlotID[j - 1].Plot); j--)
                        {
                            Tree swap = treesOfPlotID[j - 1];
                            treesOfPlotID[j - 1] = treesOfPlotID[j];
                            treesOfPlotID[j] = swap;
                        }                        
                    }
                    // Per-group builders; each gets one entry per distinct Plot, in ascending Plot
                    // order after the sort above.
                    List<int> plots = new List<int>();
                    List<List<Tree>> treesByPlot = new List<List<Tree>>();
                    List<List<List<Tree>>> treesByPlotYear = new List<List<List<Tree>>>();
                    List<List<int>> yearsByPlot = new List<List<int>>();
                    List<List<List<List<Tree>>>> treesByPlotYearSpecies = new List<List<List<List<Tree>>>>();
                    List<List<List<int>>> speciesByPlotYear = new List<List<List<int>>>();
                    List<Tree> plotTrees = new List<Tree>();
                    treesByPlot.Add(plotTrees);
                    // treesOfPlotID[0] is always there, because every group gets at least one record
                    // before it is added.
                    int plot = treesOfPlotID[0].Plot;
                    plots.Add(plot);               
                    // Splits the Plot-sorted group into runs. Example: Plots 1, 1, 2, 5 give plots
                    // = [1, 2, 5] and treesByPlot holding lists of 2, 1 and 1 trees.
                    foreach (Tree o in treesOfPlotID)
                    {                        
                        if (o.Plot != plot)
                        {
                            plotTrees = new List<Tree>();
                            treesByPlot.Add(plotTrees);
                            plot = o.Plot;
                            plots.Add(plot);
                        }
                        plotTrees.Add(o);
                    }
                    // The outer index is the position in the group list and the inner index is the
                    // position in plots. GetPlotList and GetYearList rely on these indexes lining
                    // up with plot_IDList and plotListListPlot_ID.
                    this.treeListListListPlot_IDPlot.Add(treesByPlot);                    
                    this.plotListListPlot_ID.Add(plots);
                    foreach (List<Tree> treesOfPlot in treesByPlot)
                    {                        
                        // Stable insertion sort by Year within one plot, so the years list below
                        // comes out ascending and without repeats.
                        for (int i = 1; i < treesOfPlot.Count; i++)
                        {
                            int j;
                            for (j = i; (j != 0) && (treesOfPlot[j].Year < treesOfPlot[j - 1].Year); j--)
                            {
                                Tree swap = treesOfPlot[j - 1];
                                treesOfPlot[j - 1] = treesOfPlot[j];
                                treesOfPlot[j] = swap;
                            }                           
                        }
                        List<int> years = new List<int>();
                        List<List<Tree>> treesByYear = new List<List<Tree>>();
                        List<List<List<Tree>>> treesByYearSpecies = new List<List<List<Tree>>>();
                        List<List<int>> speciesByYear = new List<List<int>>();
                        List<Tree> yearTrees = new List<Tree>();
                        treesByYear.Add(yearTrees);
                        // treesOfPlot always holds at least one tree, because each run list is
                        // created with the tree that starts it.
                        int year = treesOfPlot[0].Year;
                        years.Add(year);
                        foreach (Tree o in treesOfPlot)
                        {
                            if (o.Year != year)
                            {
                                yearTrees = new List<Tree>();
                                treesByYear.Add(yearTrees);
                                year = o.Year;
                                years.Add(year);
                            }
                            yearTrees.Add(o);
                        }
                        treesByPlotYear.Add(treesByYear);
                        yearsByPlot.Add(years);
                        // Same pattern one level deeper: each year's trees are sorted by Species
                        // and split into species runs, giving the species keys and tree lists for
                        // that Plot_ID, Plot and Year.
                        foreach (List<Tree> treesOfYear in treesByYear)
                        {
                            for (int i = 1; i < treesOfYear.Count; i++)
                            {
                                int j;
                                for (j = i; (j != 0) && (treesOfYear[j].Species < treesOfYear[j - 1].Species); j--)
                                {
                                    Tree swap = treesOfYear[j - 1];
                                    treesOfYear[j - 1] = treesOfYear[j];
                                    treesOfYear[j] = swap;
                                }
                            }
                            List<int> speciesOfYear = new List<int>();
                            List<List<Tree>> treesBySpecies = new List<List<Tree>>();
                            List<Tree> speciesTrees = new List<Tree>();
                            treesBySpecies.Add(speciesTrees);
                            int species = treesOfYear[0].Species;
                            speciesOfYear.Add(species);
                            foreach (Tree o in treesOfYear)
                            {
                                if (o.Species != species)
                                {
                                    speciesTrees = new List<Tree>();
                                    treesBySpecies.Add(speciesTrees);
                                    species = o.Species;
                                    speciesOfYear.Add(species);
                                }
                                speciesTrees.Add(o);
                            }
                            treesByYearSpecies.Add(treesBySpecies);
                            speciesByYear.Add(speciesOfYear);
                        }
                        treesByPlotYearSpecies.Add(treesByYearSpecies);
                        speciesByPlotYear.Add(speciesByYear);
                    }                
                    this.treeListListListListPlot_IDPlotYear.Add(treesByPlotYear);
                    this.yearListListListPlot_IDPlot.Add(yearsByPlot);
                    this.treeListListListListListPlot_IDPlotYearSpecies.Add(treesByPlotYearSpecies);
                    this.speciesListListListListPlot_IDPlotYear.Add(speciesByPlotYear);
                }

                

                // Set last, so a failure anywhere above leaves SortFlag false even though some
                // tables may already be partly filled.
                this.SortFlag = true;

                
                
               
            }
            catch (Exception exception)
            {
                // The message goes to the debug output and to the user; the exception is not
                // passed to the caller.
                Debug.WriteLine(exception.Message);
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Runs Sort if needed and then scans treeList in full, so results come in treeList order
        /// and not in the Species order of the group tables. Returns a new list, empty when nothing
        /// matches, that shares the Tree objects.
        /// </summary>
        public List<Tree> GetTreeList(string Plot_ID, int Plot, int Year, int Species)
        {
            if (!this.SortFlag)
            {
                this.Sort();
            }
            List<Tree> list = new List<Tree>();
            
            foreach (Tree o in this.treeList)
            {                    
                if (((o.Plot_ID == Plot_ID) && (o.Plot == Plot)) && ((o.Year == Year) && (o.Species == Species)))
                {
                    list.Add(o);
                }
            }
           return list;
        }

        /// <summary>
        /// Same scan as above without the Species filter: every tree of one Plot_ID, Plot and Year.
        /// </summary>
        public List<Tree> GetTreeList(string Plot_ID, int Plot, int Year)
        {
            if (!this.SortFlag)
            {
                this.Sort();
            }
            List<Tree> list = new List<Tree>();
            
            foreach (Tree o in this.treeList)
            {                  
                if (((o.Plot_ID == Plot_ID) && (o.Plot == Plot)) && (o.Year == Year))
                {
                    list.Add(o);
                }
            }
            
            return list;
        }

        /// <summary>
        /// All years and species of one plot within a Plot_ID, in treeList order.
        /// </summary>
        public List<Tree> GetTreeList(string Plot_ID, int Plot)
        {
            if (!this.SortFlag)
            {
                this.Sort();
            }
            List<Tree> list = new List<Tree>();
            
            foreach (Tree o in this.treeList)
            {                 
                if ((o.Plot_ID == Plot_ID) && (o.Plot == Plot))
                {
                    list.Add(o);
                }

            }
            return list;
        }

        /// <summary>
        /// Every tree whose Plot_ID equals the argument; string equality is ordinal and
        /// case-sensitive.
        /// </summary>
        public List<Tree> GetTreeList(string Plot_ID)
        {
            if (!this.SortFlag)
            {
                this.Sort();
            }
            List<Tree> list = new List<Tree>();
           
           
            foreach (Tree o in this.treeList)
            {                      
                if (o.Plot_ID == Plot_ID)
                {
                    list.Add(o);
                }

            }
           
            return list;
        }

        /// <summary>
        /// Returns the internal list itself, not a copy: adding, removing or reordering through it
        /// changes what the other accessors and the next Sort see.
        /// </summary>
        public List<Tree> GetTreeList()
        {
            if (!this.SortFlag)
            {
                this.Sort();
            }
            return this.treeList;
        }

        /// <summary>
        /// Looks up the Plot_ID position, then the Plot position within it, then the Year position,
        /// and returns the stored species list. It does not call Sort, so the tables must already
        /// exist. Any key that is not found gives IndexOf -1 and an ArgumentOutOfRangeException.
        /// </summary>
        public List<int> GetSpeciesList(string Plot_ID, int Plot, int Year)
        {
            return this.speciesListListListListPlot_IDPlotYear[this.plot_IDList.IndexOf(Plot_ID)][this.plotListListPlot_ID[this.plot_IDList.IndexOf(Plot_ID)].IndexOf(Plot)][this.yearListListListPlot_IDPlot[this.plot_IDList.IndexOf(Plot_ID)][this.plotListListPlot_ID[this.plot_IDList.IndexOf(Plot_ID)].IndexOf(Plot)].IndexOf(Year)];
        }

        /// <summary>
        /// Years of one plot in ascending order, read from the tables built by Sort without running
        /// it first; an unknown Plot_ID or Plot throws through IndexOf returning -1.
        /// </summary>
        public List<int> GetYearList(string Plot_ID, int Plot)
        {
            return this.yearListListListPlot_IDPlot[this.plot_IDList.IndexOf(Plot_ID)][this.plotListListPlot_ID[this.plot_IDList.IndexOf(Plot_ID)].IndexOf(Plot)];
        }

        /// <summary>
        /// Returns the stored list of Plot numbers for the Plot_ID, ascending, not a copy.
        /// </summary>
        public List<int> GetPlotList(string Plot_ID)
        {
            if (!this.SortFlag)
            {
                this.Sort();
            }
            return this.plotListListPlot_ID[this.plot_IDList.IndexOf(Plot_ID)];
        }

        /// <summary>
        /// Plot_IDs in the order their groups were found in treeList; the list returned is the
        /// field itself.
        /// </summary>
        public List<string> GetPlot_IDList()
        {
            if (!this.SortFlag)
            {
                this.Sort();
            }
            return this.plot_IDList;
        }

        /// <summary>
        /// Writes one comma-separated line per matching tree to the debug output. The numbers use
        /// the current culture's format, unlike the invariant parsing on input.
        /// </summary>
        public void Print(string Plot_ID, int Plot, int Year, int Species)
        {
            Tree tree = null;
            Debug.WriteLine("Print()");
            using (List<Tree>.Enumerator enumerator = this.GetTreeList(Plot_ID, Plot, Year, Species).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    tree = enumerator.Current;
                    string[] textArray1 = new string[] { tree.Plot_ID, ", ", tree.Plot.ToString(), ", ", tree.Year.ToString(), ",  ", tree.TreeID.ToString(), ",  ", tree.Species.ToString(), ", ", tree.DBH.ToString(), ",  ", tree.Height.ToString(), ",  ", tree.CrownBase.ToString(), ",  ", tree.CrownLength.ToString(), ",  ", tree.CrownWidth.ToString(), ",  ", tree.CrRatio.ToString(), ",  ", tree.CrRadius.ToString(), ",  ", tree.X_Pos.ToString(), ",  ", tree.Y_Pos.ToString() };
                    Debug.WriteLine(string.Concat(textArray1));
                }
            }
        }

        /// <summary>
        /// As above for every species of one Plot_ID, Plot and Year.
        /// </summary>
        public void Print(string Plot_ID, int Plot, int Year)
        {
            Tree tree = null;
            Debug.WriteLine("Print()");
            using (List<Tree>.Enumerator enumerator = this.GetTreeList(Plot_ID, Plot, Year).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    tree = enumerator.Current;
                    string[] textArray1 = new string[] { tree.Plot_ID, ", ", tree.Plot.ToString(), ", ", tree.Year.ToString(), ",  ", tree.TreeID.ToString(), ",  ", tree.Species.ToString(), ", ", tree.DBH.ToString(), ",  ", tree.Height.ToString(), ",  ", tree.CrownBase.ToString(), ",  ", tree.CrownLength.ToString(), ",  ", tree.CrownWidth.ToString(), ",  ", tree.CrRatio.ToString(), ",  ", tree.CrRadius.ToString(), ",  ", tree.X_Pos.ToString(), ",  ", tree.Y_Pos.ToString() };
                    Debug.WriteLine(string.Concat(textArray1));
                }
            }
        }

        /// <summary>
        /// Walks treeList directly without calling Sort, so the lines follow whatever order the
        /// list has now.
        /// </summary>
        public void Print()
        {
            Tree tree = null;
            Debug.WriteLine("Print()");
            using (List<Tree>.Enumerator enumerator = this.treeList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    tree = enumerator.Current;
                    string[] textArray1 = new string[] { tree.Plot_ID, ", ", tree.Plot.ToString(), ", ", tree.Year.ToString(), ",  ", tree.TreeID.ToString(), ",  ", tree.Species.ToString(), ", ", tree.DBH.ToString(), ",  ", tree.Height.ToString(), ",  ", tree.CrownBase.ToString(), ",  ", tree.CrownLength.ToString(), ",  ", tree.CrownWidth.ToString(), ",  ", tree.CrRatio.ToString(), ",  ", tree.CrRadius.ToString(), ",  ", tree.X_Pos.ToString(), ",  ", tree.Y_Pos.ToString() };
                    Debug.WriteLine(string.Concat(textArray1));
                }
            }
        }

        /// <summary>
        /// Recursive quicksort over the inclusive index range p..r. Because treesPartition moves
        /// trees whose Plot is at least the pivot's to the front, the range ends up in descending
        /// Plot order. The recursion depth grows with the range length when the input is already
        /// ordered.
        /// </summary>
        public void quickSortTrees(List<Tree> trListPlot_ID, int p, int r)
        {
            if (p < r)
            {
                int pivotIndex = this.treesPartition(trListPlot_ID, p, r);
                this.quickSortTrees(trListPlot_ID, p, pivotIndex - 1);
                this.quickSortTrees(trListPlot_ID, pivotIndex + 1, r);
            }
        }

        /// <summary>
        /// Partition of p..r around the tree at r. lastMoved marks the end of the front block of
        /// trees with Plot &gt;= pivot.Plot.
        /// </summary>
        public int treesPartition(List<Tree> trListPlot_ID, int p, int r)
        {
            Tree swap = null;
            Tree pivot = trListPlot_ID[r];
            int lastMoved = p - 1;
            for (int i = p; i < r; i++)
            {
                // Example: Plots [1, 3, 2] with pivot 2. Index 0 fails, index 1 passes and swaps
                // with index 0 to give [3, 1, 2]; the pivot then moves to index 1, giving [3, 2,
                // 1] and returning 1.
                if (pivot.Plot <= trListPlot_ID[i].Plot)
                {
                    lastMoved++;
                    swap = trListPlot_ID[lastMoved];
                    trListPlot_ID[lastMoved] = trListPlot_ID[i];
                    trListPlot_ID[i] = swap;
                }
            }
            // Moves the first tree after the front block to r and puts the pivot in its place, so
            // everything before the returned index has Plot >= pivot.Plot.
            trListPlot_ID[r] = trListPlot_ID[lastMoved + 1];
            trListPlot_ID[lastMoved + 1] = pivot;
            return (lastMoved + 1);
        }

        /// <summary>
        /// Builds an SVSTrees stand from the trees of one Plot_ID, Plot and Year. list[0] throws
        /// when nothing matches, so the plot-year must exist.
        /// </summary>
        public SVSTrees GetSVSTrees(string Plot_ID, int Plot, int Year, string initPathSVS)
        {
            SVSTrees.Tree tree;
            Tree source;
            
            SVSTrees trees = new SVSTrees();
            List<Tree> list = this.GetTreeList(Plot_ID, Plot, Year);
            trees.PLOTORIGINx = 0.0f;
            trees.PLOTORIGINy = 0.0f;
            // Treats the plot as a square whose side is the root of the first tree's PlotArea; 400
            // m2 gives a 20 by 20 plot. The other trees' PlotArea values are not used.
            trees.PLOTSIZEheight = (float)Math.Sqrt((double)list[0].PlotArea);
            trees.PLOTSIZEwidth = (float)Math.Sqrt((double)list[0].PlotArea);
            trees.UNITS = "METRIC";
            trees.FORMAT = 2;
            trees.TREEFORM = initPathSVS;
            
            using (List<Tree>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    source = enumerator.Current;
                    tree = new SVSTrees.Tree();
                    // The integer Species code fills SpecCode, PlantClass and CrownClass; the
                    // string SpecCode read from the file is not used.
                    tree.SpecCode = source.Species;
                    tree.PlantID = source.TreeID;
                    tree.PlantClass = source.Species;
                    tree.CrownClass = source.Species;
                    tree.Status = 1;
                    tree.DBH = source.DBH;
                    tree.Height = source.Height;
                    tree.LeanAngle = 0.0f;
                    tree.FellingAngle = 0.0f;
                    tree.SmallEndDia = 0.0f;
                    // The one crown radius and crown ratio of the record are copied into all four
                    // crown slots, which gives a symmetric crown.
                    tree.CrownRadius1 = source.CrRadius;
                    tree.CrownRatio1 = source.CrRatio;
                    tree.CrownRadius2 = source.CrRadius;
                    tree.CrownRatio2 = source.CrRatio;
                    tree.CrownRadius3 = source.CrRadius;
                    tree.CrownRatio3 = source.CrRatio;
                    tree.CrownRadius4 = source.CrRadius;
                    tree.CrownRatio4 = source.CrRatio;
                    tree.ExpansionFactor = 1f;
                    tree.MarkingStatus = 0;
                    tree.X = source.X_Pos;
                    tree.Y = source.Y_Pos;
                    tree.Elev = 0.0f;
                    trees.AddTree(tree);
                }
            }
            return trees;
        }

        /// <summary>
        /// Returns the stored dictionary itself, or null when no plots info has been set.
        /// </summary>
        public Dictionary<string, Dictionary<int, int>> getPlotsInfos()
        {
            return this.PlotsInfos;
        }

        /// <summary>
        /// Counts the trees in treeList without running Sort.
        /// </summary>
        public int TreeNumber
        {
            get
            {
                return this.treeList.Count;
            }
        }

       
    }
}

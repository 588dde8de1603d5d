/*
 * Converts the trees that a Trees object returns for one plot, plot number and year into a flat
 * table with fixed defaults. The table can then be printed to the debug output or written as a
 * tab-separated file. Initialize must run first, through the four-argument constructor or after
 * the empty one. Until then treeList is null, and Print, CreateFile and TreeNumber throw
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace GPlot
{
    public class TBLTrees
    {
        #region inner class
        /// <summary>
        /// Row layout written by CreateFile, one column per field in declaration order.
        /// </summary>
        public class Tree
        {
            // required attributes
            public string  Species;      // string         - species name
            public float   DBH;          // float          - DBH 
            public float   Height;       // float          - tree height
            public float   CrownRatio;   // float          - length of crown to length of tree
            public float   CrownRadius;  // float          - 1/2 of crown width
            public int     Status;       // int            - 1 = alive
            public int     PlantClass;   // int
            public int     CrownClass;   // int
            public float   ExpansionFactor; // float (>0)   - sampling intensity, e.g., 1.0 
        }

        #endregion


        #region variables

        private List<Tree>  treeList;
        private int year;
        private int plot;

        #endregion

        #region constructor
        public TBLTrees(Trees trs, string Plot_ID, int PN, int yr)
        {
            Initialize(trs, Plot_ID, PN, yr);
        }

        public TBLTrees()
        { }
        #endregion

        #region methods

        /// <summary>
        /// Plot_ID is used only for the lookup, and Plot later reports PN. On an exception the
        /// error is shown in a message box, and treeList keeps the trees converted before it.
        /// </summary>
        public void Initialize(Trees trs, string Plot_ID, int PN, int yr)
        {
            Tree newTree;
            Trees.Tree curTree = null;
            List < Trees.Tree > tempList = null;
            newTree = null;
            try
            {
                System.Diagnostics.Debug.WriteLine("create tree Table");
                treeList = new List<Tree>();

                tempList = trs.GetTreeList(Plot_ID, PN, yr);


                foreach(Trees.Tree tree in tempList)
                {
                    curTree = tree;
                    newTree = new Tree();
                    // Every tree gets the same species code, status, classes and expansion factor,
                    // whatever the source record holds.
                    newTree.Species = "DF";
                    newTree.DBH = curTree.DBH;
                    newTree.Height = curTree.Height;
                    // Example: a crown length of 6 and a height of 20 give a ratio of 0.3.
                    newTree.CrownRatio = (float)(curTree.CrownLength / curTree.Height);
                    // Example: a crown width of 4 gives a radius of 2.
                    newTree.CrownRadius = (float)(curTree.CrownWidth / 2.0);
                    newTree.Status = 1;  // assume alive
                    newTree.PlantClass = 0;
                    newTree.CrownClass = 0;
                    newTree.ExpansionFactor = 1;

                    treeList.Add(newTree);
                    
                }
                // year and plot are set only after every tree converts.
                year = yr;
                plot = PN;
            }

            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }
        public void Print()
        {
            Tree curTree = null;
            Debug.WriteLine("Print():");
            Debug.WriteLine("Year = " + year);

            foreach(Tree tree in treeList)
            {
                curTree = tree;
                Debug.WriteLine(curTree.Species + ", " + curTree.DBH + ", " + curTree.Height + ", " + curTree.CrownRatio + ", "
                 + curTree.CrownRadius + ", " + curTree.Status + ", " + curTree.PlantClass + ", " + curTree.CrownClass + ", "
                 + curTree.ExpansionFactor + ", ");
            }
        }


        /// <summary>
        /// The StreamWriter overwrites any existing file at FileName.
        /// </summary>
        public void CreateFile(string FileName)
        {
            StreamWriter file = null;
            Tree curTree = null;

            using (StreamWriter sw = new StreamWriter(FileName))
            {

                file = sw;

                
                foreach(Tree tree in treeList)
                {
                    curTree = tree;

                    file.Write(curTree.Species + "\t");
                    file.Write(curTree.DBH + "\t");
                    file.Write(curTree.Height + "\t");
                    // The 0.## format keeps at most two decimals, so 0.3333 is written as 0.33 and
                    // 2 as 2. Numbers use the current culture, so the decimal separator can vary.
                    file.Write(string.Format("{0:0.##}", curTree.CrownRatio) + "\t");
                    file.Write(string.Format("{0:0.##}", curTree.CrownRadius) + "\t");
                    file.Write(curTree.Status + "\t");
                    file.Write(curTree.PlantClass + "\t");
                    file.Write(curTree.CrownClass + "\t");
                    file.WriteLine(curTree.ExpansionFactor + "");
                }               

                // An exception in the loop leaves part of the file written; the using block
                // still closes it.
                file.Close();
            }

        }


        #endregion

        #region properties

        public int TreeNumber
        { get { return treeList.Count; } }

        public int Year
        { get { return year; } }

        public int Plot
        { get { return plot; } }

        #endregion
    }
}

/*
 * Reads a tab-separated basal-area file into one entry per plot and year, with each entry's
 * species held in a binary tree ordered by area. It then writes the entries back out, largest area
 * first, each followed by a recomputed total line. InitializeQGIS drives the work: getPlotAreaList
 * fills the list and stores it in the static plotAreaList, then printFilePlotAreaListeSetup writes
 * the entries whose year is in the static yearListToShow. That list must be set before the call.
 * Errors go to the debug output and a message box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GPlot
{
    public partial class QGIS
    {
        public static List<int> yearList;
        public static List<int> yearListToShow;
        public static int plotSelected;
        /// <summary>
        /// Holds the last list read through to the end of input; it keeps its earlier value if
        /// reading fails.
        /// </summary>
        public static List<PlotArea> plotAreaList;

        /// <summary>
        /// FileName2 is the input and writerFile receives the output; the writer is not closed
        /// here, so the caller owns it.
        /// </summary>
        public static void InitializeQGIS(string FileName, string FileName2, StreamWriter writerFile)
        {
            // This local shadows the static field of the same name; the static field is set inside
            // getPlotAreaList.
            List<PlotArea> plotAreaList = null;
            try
            {
                // Room for one million entries is reserved up front, so large files add entries
                // without the list regrowing.
                plotAreaList = new List<PlotArea>(1000000);

                getPlotAreaList(plotAreaList, FileName2);

                // getPlotAreaList reports its own errors, so printing still runs with whatever
                // entries were added before a failure.
                printFilePlotAreaListeSetup(plotAreaList, writerFile);


            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                MessageBox.Show("InitializeQGIS" + ex.Message);
            }
        }


        /// <summary>
        /// Expects a header line, then rows of plot ID, plot number, year, species and area
        /// separated by tabs. Each plot-year group closes with a row whose species is TotBa; that
        /// row's area is not stored.
        /// </summary>
        public static void getPlotAreaList(List<PlotArea> plotAreaList, string FileName2)
        {
            PlotArea newPlotArea;
            string[] str;
            string strLine;
            System.IO.StreamReader file = null;


            string ligne = null;
          
            strLine = null;
            str = null;
            newPlotArea = null;
            
            Noeud newSpp = null;

            int cpt = 0;

            try
            {
                
                file = new System.IO.StreamReader(FileName2);

                // The first line is read and dropped as a header.
                ligne = file.ReadLine();
                strLine = file.ReadLine();
                
                str = strLine.Split('\t');
               
                // Besides the end-of-input exit, the outer loop also ends without an exception at
                // a row whose plot number parses below zero; that row is not stored.
                try
                {


                    
                    // The loop has no end-of-file test. At end of input ReadLine returns null (or a
                    // blank line gives one empty field), the next read throws, and the empty catch
                    // below ends the read, so that exception is the normal exit. Any other
                    // exception, such as a malformed number or a missing column, reaches the outer
                    // catch.
                    while (Double.Parse(str[1]) >= 0)
                    {
                        newPlotArea = new PlotArea();


                        newPlotArea.plotID = null;
                        newPlotArea.plotNo = -1;
                        newPlotArea.year = -1;

                        newPlotArea.abrPlotArea = null;
                        // With plotNo and year just set to -1, this test holds for any row whose
                        // plot number and year are not -1.
                        if ((newPlotArea.plotNo != int.Parse(str[1])) && (newPlotArea.year != int.Parse(str[2]))) 
                        {
                            newPlotArea.plotID = str[0].Trim();
                            newPlotArea.plotNo = int.Parse(str[1]);
                            newPlotArea.year = int.Parse(str[2]);

                            // Collects consecutive rows with the same plot ID, number and year.
                            // Example: rows P1 3 2001 ABBA 2.5, then P1 3 2001 TotBa 2.5, then P2:
                            // ABBA is added to the tree, the TotBa row puts the entry in the list,
                            // and the P2 row fails this test, so the outer loop starts a new
                            // entry.
                            while ((newPlotArea.plotID == str[0].Trim()) && (newPlotArea.plotNo == int.Parse(str[1])) && (newPlotArea.year == int.Parse(str[2])))
                            {
                                newSpp = NouveauPlotArea(str[3].Trim(), Double.Parse(str[4]));
                                
                                newPlotArea.AddNoeudPlotArea(newSpp);

                                strLine = file.ReadLine();

                                str = strLine.Split('\t');

                                // A group whose key changes before any TotBa row is never added to
                                // the list. Rows with the same key that follow TotBa join the
                                // entry already listed.
                                if (str[3].Trim() == "TotBa")
                                {
                                    
                                    plotAreaList.Add(newPlotArea);

                                    cpt = cpt + 1;

                                    strLine = file.ReadLine();
                                    str = strLine.Split('\t');
                                }
                            } 


                        }

                    }
                }
                catch(Exception) when (strLine == null || strLine.Trim().Length == 0)
                {

                }

                // Reached only when reading ended at the end of input; the static field then
                // refers to the list the caller passed in.
                QGIS.plotAreaList = plotAreaList;

                
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                MessageBox.Show("getPlotAreaList " + e.Message);
            }
            finally
            {
                // Runs on every exit, including the exception that normally ends the read loop.
                if (file != null)
                {
                    file.Close();
                }
            }
        }


        /// <summary>
        /// Node of a per-entry binary tree keyed on area. Left holds larger areas; right holds
        /// equal or smaller ones.
        /// </summary>
        public class Noeud
        {
            public string spp;
            public double area;
            public Noeud right;
            public Noeud left;

        }

        public partial class PlotArea
        {
            /// <summary>
            /// Running sum filled by printPlotArea; the caller resets it before each print.
            /// </summary>
            public double TotbaPlotShow;
            public string plotID;
            public int plotNo;
            public int year;
            public Noeud abrPlotArea;

            /// <summary>
            /// Walks from the root to an empty slot and attaches the node there, without
            /// rebalancing. Example: areas 2, 5, 1 inserted in that order make 2 the root, with 5
            /// to its left and 1 to its right, so an in-order walk gives 5, 2, 1. Equal areas go
            /// right, so they print in insertion order.
            /// </summary>
            public void AddNoeudPlotArea(Noeud nouveau)
            {
                Noeud parent = null;
                Noeud enfant;

                enfant = abrPlotArea;
                parent = null;

                if (abrPlotArea == null)
                {
                    abrPlotArea = nouveau;
                }
                else
                {
                    while (enfant != null)
                    {
                        parent = enfant;
                        if (nouveau.area > enfant.area)
                        {
                            enfant = enfant.left;
                        }
                        else
                        {
                            enfant = enfant.right;
                        }
                    }
                    if (nouveau.area > parent.area)
                    {
                        parent.left = nouveau;
                    }
                    else
                    {
                        parent.right = nouveau;
                    }
                }
            }

            /// <summary>
            /// Walks the tree left, node, right, so species come largest area first. Writes one
            /// line per species in the layout of the TotBa line and adds its area to TotbaPlotShow.
            /// plotSelected and showValueType are not used: the area is always written.
            /// </summary>
            public void printPlotArea(Noeud node, StreamWriter writerFile, int plotSelected, ValueType showValueType)
            {
                if (node == null)
                {
                    return;
                }
                printPlotArea(node.left, writerFile, plotSelected, showValueType);
                writerFile.WriteLine(plotID + "\t" + plotNo.ToString() + "\t" + year.ToString() + "\t" + node.spp + "\t" + node.area.ToString());
                TotbaPlotShow = TotbaPlotShow + node.area;
                printPlotArea(node.right, writerFile, plotSelected, showValueType);
            }
        }

        /// <summary>
        /// If yearListToShow is null, the Contains call throws and InitializeQGIS shows the error.
        /// Each printed entry ends with a TotBa line holding the sum of the areas just written, not
        /// the TotBa value read from the input.
        /// </summary>
        public static void printFilePlotAreaListeSetup(List<PlotArea> plotAreaList, StreamWriter writerFile)
        {
            PlotArea newPlotArea = null;
            ValueType showValueType = null;
            writerFile.WriteLine("Plot ID " + "\t" + " Plot # " + "\t" + " Year " + "\t" + " Species " + "\t" + " Basal area (m**2/ha)");
            foreach (PlotArea plotAreaCur in plotAreaList)
            {
                // Reset before printing so the total counts only what printPlotArea adds for this
                // entry.
                plotAreaCur.TotbaPlotShow = 0;
                int yearCur = plotAreaCur.year;
                if (yearListToShow.Contains(yearCur))
                {
                    showValueType = 1;
                    plotAreaCur.printPlotArea(plotAreaCur.abrPlotArea, writerFile, plotSelected, showValueType);
                    double SumBA = plotAreaCur.TotbaPlotShow;
                    int yr = plotAreaCur.year;
                    int plNo = plotAreaCur.plotNo;
                    writerFile.WriteLine(plotAreaCur.plotID + "\t" + plNo.ToString() + "\t" + yr.ToString() + "\t" + "TotBa" + "\t" + SumBA.ToString());
                }
            }

        }

        /// <summary>
        /// Builds a leaf node with no children, ready for AddNoeudPlotArea.
        /// </summary>
        public static Noeud NouveauPlotArea(string spp, double area)
        {
            Noeud nouveau = new Noeud();
            nouveau.spp = spp;
            nouveau.area = area;
            nouveau.right = null;
            nouveau.left = null;
            return nouveau;
        }

    }
}

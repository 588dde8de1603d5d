/*
 * Holds a forest plot kept in a whitespace-separated text file: a few plot-wide header values and
 * a list of Tree records, one per data row. Initialize replaces the tree list and fills the header
 * properties and trees by splitting each line into tokens on spaces and tabs. CreateFile writes
 * the same values back in a layout Initialize accepts. Numbers are parsed and formatted with the
 * current culture on both sides, so a file written under one decimal separator can be misread
 * under another. AddTree appends trees built elsewhere, and TreeNumber reports how many are held.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

using System.Collections.Generic;

namespace GPlot
{
    #region "Classe SVS"

    public class SVSTrees
    {
        #region "Class Attributes"

        /// <summary>
        /// One data row. Its fields are declared in the same order as the 23 columns Initialize
        /// reads and CreateFile writes, SpecCode first and Elev last. Being a class, it is held by
        /// reference: AddTree keeps the caller's object, so later changes to it show up in
        /// CreateFile.
        /// </summary>
        public class Tree
        {
            // tree parameters read from the different columns of the .SVS file
            public int SpecCode;
            public int PlantID;
            public int PlantClass;
            public int CrownClass;
            public int Status;
            public float DBH;
            public float Height;
            public float LeanAngle;
            public float FellingAngle;
            public float SmallEndDia;
            public float CrownRadius1;
            public float CrownRatio1;
            public float CrownRadius2;
            public float CrownRatio2;
            public float CrownRadius3;
            public float CrownRatio3;
            public float CrownRadius4;
            public float CrownRatio4;
            public float ExpansionFactor;
            public int MarkingStatus;
            public float X;
            public float Y;
            public float Elev;

        }

        // classe SVS principale, contient une liste de clases SVSTree 

        // liste des arbres du peuplement
        private List<Tree> treeList;

        //description of inventory plot
        private float _PLOTORIGINx;
        /// <summary>
        /// These start at 0 or null until Initialize or a setter assigns them. Initialize assigns a
        /// header value only when its token is present on the line.
        /// </summary>
        private float _PLOTORIGINy;
        private float _PLOTSIZEwidth;
        private float _PLOTSIZEheight;
        private string _UNITS;
        private int _FORMAT;
        private string _TREEFORM;
        #endregion

        #region "Constructor"
        /// <summary>
        /// Starts with an empty tree list, so TreeNumber is 0 and CreateFile writes the header
        /// lines only until trees are added.
        /// </summary>
        public SVSTrees()
        {
            // Constructeur de la classe SVSTrees
            treeList = new List<Tree>();
        }
        #endregion


        #region "Methods"

        /// <summary>
        /// Reads FileName into this object. Expected layout: a first line that is skipped unread,
        /// then the PLOTORIGIN, PLOTSIZE, UNITS and FORMAT lines in that order, each possibly
        /// preceded by empty or ';' lines, then tree rows, before which a #TREEFORM line gives
        /// TREEFORM. Any exception is shown in a message box and not rethrown; values read before
        /// it stay set.
        /// </summary>
        public void Initialize(string FileName)
        {
           
            // Every failure here, including a missing file, is caught and shown in a message box.
            // The method then returns normally, unlike CreateFile, which lets errors propagate.
            try
            {
                // Initialisation et lecture du fichier .SVS choisi
                // ligne de lecture du fichier

                string line;

                int i;
                int lBegin;
                int lEnd;
                int ieNr;

                Tree Tr;



                int colNr; // numero de la colonne lue

                // The previous trees are discarded before the file is opened. A failed read
                // therefore leaves an empty or partial list, while header properties not yet
                // reached keep their old values.
                treeList = new List<Tree>();

                using (System.IO.StreamReader myfile = new System.IO.StreamReader(FileName))
                {
                    //ligne #SVS
                    myfile.ReadLine();
                    //ligne #PLOTORIGIN

                    line = myfile.ReadLine();

                    // Skips blank and ';' lines but not '#' lines, and the keyword itself is never
                    // checked, so whatever line comes next is read as PLOTORIGIN. If the file ends
                    // first, ReadLine returns null and line.Length throws, which the outer catch
                    // reports.
                    while (line.Length == 0 || line[0] == ';') { line = myfile.ReadLine(); }

                    i = 0;
                    lBegin = 0;
                    lEnd = 0;
                    ieNr = 0;
                    // Token 0 is the keyword and is ignored; tokens 1 and 2 give x and y. Tracing
                    // "#PLOTORIGIN  10.5 20": the first token is 11 characters long, then i skips
                    // two spaces to 13. lBegin stops at 17, so lEnd is 4 and Substring(13, 4) is
                    // "10.5". The next token gives 20.
                    while (i < line.Length)
                    {
                        // positionning lBegin index on the character preceeding new data string

                        while (i < line.Length && (line[i] == ' ' || line[i] == '\t'))
                            i = i + 1;

                        if (i < line.Length)
                        {
                            // reading data string setting lBegin and lEnd index
                            lBegin = i;

                            // lBegin stops at the first space or tab after the token. So lEnd =
                            // lBegin - i is the token length, and setting i = lBegin resumes the
                            // scan there.
                            while (lBegin < line.Length && line[lBegin] != ' ' && line[lBegin] != '\t')
                                lBegin = lBegin + 1;
                            lEnd = lBegin - i;

                            // processing data
                            switch (ieNr)
                            {
                                // A failed parse yields 0, which is still assigned. Only a missing
                                // token leaves the old value.
                                case 1: // PLOTORIGINx
                                    float POx;
                                    float.TryParse(line.Substring(i, lEnd), out POx);
                                    PLOTORIGINx = POx;

                                    break;
                                case 2: // PLOTORIGINy

                                    float POy;
                                    float.TryParse(line.Substring(i, lEnd), out POy);
                                    PLOTORIGINy = POy;

                                    break;
                            }

                            // reinitializing lBegin
                            i = lBegin;
                            ieNr = ieNr + 1;
                        }
                    }

                    //ligne #PLOTSIZE
                    line = myfile.ReadLine();

                    // Same blank and ';' skipping as for PLOTORIGIN, with the same exception at
                    // end of file.
                    while (line.Length == 0 || line[0] == ';') { line = myfile.ReadLine(); }

                    i = 0;
                    lBegin = 0;
                    lEnd = 0;
                    ieNr = 0;
                    while (i < line.Length)
                    {
                        // positionning lBegin index on the character preceeding new data string

                        while (i < line.Length && (line[i] == ' ' || line[i] == '\t'))
                            i = i + 1;

                        if (i < line.Length)
                        {
                            // reading data string setting n and lEnd index
                            lBegin = i;

                            while (lBegin < line.Length && line[lBegin] != ' ' && line[lBegin] != '\t')
                                lBegin = lBegin + 1;
                            lEnd = lBegin - i;
                            // processing data
                            switch (ieNr)
                            {
                                // Height comes before width on this line, the same order
                                // CreateFile writes them.
                                case 1: // PLOTSIZEheight

                                    float PSh;
                                    float.TryParse(line.Substring(i, lEnd), out PSh);
                                    PLOTSIZEheight = PSh;

                                    break;
                                case 2: // PLOTSIZEwidth

                                    float PSw;
                                    float.TryParse(line.Substring(i, lEnd), out PSw);
                                    PLOTSIZEwidth = PSw;

                                    break;

                            }

                            // reinitializing lBegin
                            i = lBegin;
                            ieNr = ieNr + 1;
                        }
                    }

                    //ligne #UNITS
                    line = myfile.ReadLine();

                    while (line.Length == 0 || line[0] == ';') { line = myfile.ReadLine(); }

                    i = 0;
                    lBegin = 0;
                    lEnd = 0;
                    ieNr = 0;
                    // Only token 1 is stored, and later words are ignored.
                    while (i < line.Length)
                    {
                        // positionning lBegin index on the character preceeding new data string

                        while (i < line.Length && (line[i] == ' ' || line[i] == '\t'))
                            i = i + 1;

                        if (i < line.Length)
                        {
                            // reading data string setting n and lEnd index
                            lBegin = i;

                            while (lBegin < line.Length && line[lBegin] != ' ' && line[lBegin] != '\t')
                                lBegin = lBegin + 1;
                            lEnd = lBegin - i;
                            // processing data
                            switch (ieNr)
                            {
                                // Only the first word after the keyword is kept: "#UNITS m ft"
                                // gives "m".
                                case 1: // UNITS
                                    UNITS = line.Substring(i, lEnd);
                                    break;

                            }

                            // reinitializing lBegin
                            i = lBegin;
                            ieNr = ieNr + 1;
                        }
                    }

                    //ligne #FORMAT
                    line = myfile.ReadLine();

                    while (line.Length == 0 || line[0] == ';') { line = myfile.ReadLine(); }

                    i = 0;
                    lBegin = 0;
                    lEnd = 0;
                    ieNr = 0;
                    while (i < line.Length)
                    {
                        // positionning lBegin index on the character preceeding new data string

                        while (i < line.Length && (line[i] == ' ' || line[i] == '\t'))
                            i = i + 1;

                        if (i < line.Length)
                        {
                            // reading data string setting lBegin and lEnd index
                            lBegin = i;

                            while (lBegin < line.Length && line[lBegin] != ' ' && line[lBegin] != '\t')
                                lBegin = lBegin + 1;
                            lEnd = lBegin - i;
                            // processing data
                            switch (ieNr)
                            {
                                case 1: // FORMAT
                                    // FO starts as the current FORMAT, but int.TryParse sets its
                                    // out argument to 0 on failure. An unparsable value therefore
                                    // stores 0; only a missing token keeps the old FORMAT.
                                    int FO = FORMAT;
                                    int.TryParse(line.Substring(i, lEnd), out FO);
                                    FORMAT = FO;
                                    break;

                            }

                            // reinitializing lBegin
                            i = lBegin;
                            ieNr = ieNr + 1;
                        }
                    }


                    // Every remaining line that is not empty and does not start with ';' or '#'
                    // becomes a Tree, whatever its first token. The #TREEFORM line CreateFile
                    // writes sets TREEFORM to the rest of the line, spaces included.
                    while (!myfile.EndOfStream)
                    {
                        
                        // A fresh Tree per row, so columns missing from a short row stay 0 and
                        // columns past the 23rd are ignored.
                        Tr = new Tree();
                        i = 0;
                        lBegin = 0;
                        lEnd = 0;
                        colNr = 0;

                        line = myfile.ReadLine();
                        // Here lines starting with '#' are skipped too, so any header-like line
                        // among the rows is ignored unless it is #TREEFORM.
                        while (line != null && (line.Length == 0 || line[0] == ';' || line[0] == '#'))
                        {
                            // "#TREEFORM" is 9 characters, so Substring(9) starts right after it:
                            // "#TREEFORM    cone 2" gives "cone 2". A later #TREEFORM line
                            // overwrites an earlier one.
                            if (line.StartsWith("#TREEFORM")) { TREEFORM = line.Substring(9).Trim(); }
                            line = myfile.ReadLine();
                        }
                        // Trailing blank or comment lines end the loop here instead of adding an
                        // empty Tree.
                        if (line == null) break;


                        while (i < line.Length)
                        {
                             // positionning lBegin index on the character preceeding new data string

                            while (i < line.Length && (line[i] == ' ' || line[i] == '\t'))
                                i = i + 1;

                            if (i < line.Length)
                            {
                                // reading data string setting n and lEnd index
                                lBegin = i;

                                while (lBegin < line.Length && line[lBegin] != ' ' && line[lBegin] != '\t')
                                    lBegin = lBegin + 1;
                                lEnd = lBegin - i;

                                // processing data
                                switch (colNr)
                                {
                                    // Integer columns go through int.TryParse, so "12.0" or any
                                    // non-integer text yields 0 for that field. The float columns
                                    // accept decimals written in the current culture.
                                    case 0:
                                        int.TryParse(line.Substring(i, lEnd), out Tr.SpecCode);
                                        break;
                                    case 1:

                                        int.TryParse(line.Substring(i, lEnd), out Tr.PlantID);
                                        break;
                                    case 2:

                                        int.TryParse(line.Substring(i, lEnd), out Tr.PlantClass);
                                        break;
                                    case 3:

                                        int.TryParse(line.Substring(i, lEnd), out Tr.CrownClass);
                                        break;

                                    case 4:

                                        int.TryParse(line.Substring(i, lEnd), out Tr.Status);
                                        break;
                                    case 5:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.DBH);
                                        break;
                                    case 6:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.Height);
                                        break;
                                    case 7:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.LeanAngle);
                                        break;
                                    case 8:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.FellingAngle);
                                        break;
                                    case 9:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.SmallEndDia);
                                        break;
                                    case 10:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.CrownRadius1);
                                        break;
                                    case 11:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.CrownRatio1);
                                        break;
                                    case 12:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.CrownRadius2);
                                        break;
                                    case 13:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.CrownRatio2);
                                        break;
                                    case 14:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.CrownRadius3);
                                        break;
                                    case 15:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.CrownRatio3);
                                        break;
                                    case 16:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.CrownRadius4);
                                        break;
                                    case 17:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.CrownRatio4);
                                        break;
                                    case 18:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.ExpansionFactor);
                                        break;
                                    case 19:

                                        int.TryParse(line.Substring(i, lEnd), out Tr.MarkingStatus);
                                        break;
                                    case 20:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.X);
                                        break;
                                    case 21:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.Y);
                                        break;
                                    case 22:

                                        float.TryParse(line.Substring(i, lEnd), out Tr.Elev);
                                        break;
                                }

                                // reinitializing lBegin
                                i = lBegin;
                                colNr = colNr + 1;
                             
                            }

                        }

                       
                        // Added even when no column parsed: a row of words only yields a Tree
                        // whose numeric fields are all 0.
                        treeList.Add(Tr);
                    }

                    myfile.Close();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes one comma-separated line per tree to the debug output only; nothing is returned
        /// or saved.
        /// </summary>
        public void Print()
        {
            Debug.WriteLine("Print()");
            foreach (Tree t in treeList)
                Debug.WriteLine(t.SpecCode + ",  " + t.PlantID + ",  " + t.PlantClass + ",  " + t.CrownClass + ",  " + t.DBH + ",  " + t.Height + ",  " + t.LeanAngle + ",  " + t.FellingAngle + ",  " + t.SmallEndDia + ",  " + t.CrownRadius1 + ",  " + t.CrownRatio1 + ",  " + t.CrownRadius2 + ",  " + t.CrownRatio2 + ",  " + t.CrownRadius3 + ",  " + t.CrownRatio3 + ",  " + t.CrownRadius4 + ",  " + t.CrownRatio4 + ",  " + t.ExpansionFactor + ",  " + t.MarkingStatus + ",  " + t.X + ",  " + t.Y + ",  " + t.Elev + ",  ");
        }

        /// <summary>
        /// Creates or overwrites FileName. It catches nothing, so an IO error reaches the caller.
        /// Numbers are formatted with the current culture through string concatenation.
        /// </summary>
        public void CreateFile(string FileName)
        {
            // A null UNITS or TREEFORM is written as the keyword with no value after it. Reading
            // that back leaves UNITS unassigned and TREEFORM empty.
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(FileName))
            {
                //ligne #SVS
                file.WriteLine("#SVS");

                //ligne #PLOTORIGIN
                file.WriteLine("#PLOTORIGIN  " + PLOTORIGINx + " " + PLOTORIGINy);

                //ligne #PLOTSIZE
                file.WriteLine("#PLOTSIZE    " + PLOTSIZEheight + " " + PLOTSIZEwidth);

                //ligne #UNITS
                file.WriteLine("#UNITS       " + UNITS);

                //ligne #FORMAT
                file.WriteLine("#FORMAT      " + FORMAT);

                //ligne #TREEFORM
                file.WriteLine("#TREEFORM    " + TREEFORM);


                //ligne vide
                file.WriteLine("");
                


                //Tree to write in the .svs
                Tree TreeToWrite;

                // Each row is SpecCode, a run of spaces, then the other 22 values separated by
                // tabs. Initialize treats any run of spaces and tabs as one separator, so the
                // padding does not create empty columns.
                foreach (Tree t in treeList)
                {
                    TreeToWrite = t;

                    file.Write(TreeToWrite.SpecCode.ToString() + "                      ");

                    file.Write(TreeToWrite.PlantID + "\t");

                    file.Write(TreeToWrite.PlantClass + "\t");

                    file.Write(TreeToWrite.CrownClass + "\t");
                    file.Write(TreeToWrite.Status + "\t");
                    file.Write(TreeToWrite.DBH + "\t");
                    file.Write(TreeToWrite.Height + "\t");
                    file.Write(TreeToWrite.LeanAngle + "\t");
                    file.Write(TreeToWrite.FellingAngle + "\t");
                    file.Write(TreeToWrite.SmallEndDia + "\t");
                    file.Write(TreeToWrite.CrownRadius1 + "\t");
                    file.Write(TreeToWrite.CrownRatio1 + "\t");
                    file.Write(TreeToWrite.CrownRadius2 + "\t");
                    file.Write(TreeToWrite.CrownRatio2 + "\t");
                    file.Write(TreeToWrite.CrownRadius3 + "\t");
                    file.Write(TreeToWrite.CrownRatio3 + "\t");
                    file.Write(TreeToWrite.CrownRadius4 + "\t");
                    file.Write(TreeToWrite.CrownRatio4 + "\t");
                    file.Write(TreeToWrite.ExpansionFactor + "\t");
                    file.Write(TreeToWrite.MarkingStatus + "\t");
                    file.Write(TreeToWrite.X + "\t");
                    file.Write(TreeToWrite.Y + "\t");
                    // WriteLine ends the row with Elev, the 23rd column, so each tree occupies
                    // exactly one line.
                    file.WriteLine(TreeToWrite.Elev);

                }
                file.Close();
            }

        }

        /// <summary>
        /// Appends the reference as given, with no null check. A null entry would make Print and
        /// CreateFile throw when they read its fields.
        /// </summary>
        public void AddTree(Tree tr)
        {
            treeList.Add(tr);
        }

        #endregion

        #region "Properties"


        public int TreeNumber
        {
            get
            {
                // Counts trees held now, whether they came from Initialize or AddTree.
                return treeList.Count;
            }
        }
        public float PLOTORIGINx
        {
            get { return _PLOTORIGINx; }
            set { _PLOTORIGINx = value; }
        }
        public float PLOTORIGINy
        {
            get { return _PLOTORIGINy; }
            set { _PLOTORIGINy = value; }
        }

        public float PLOTSIZEwidth
        {
            get { return _PLOTSIZEwidth; }
            set { _PLOTSIZEwidth = value; }
        }

        public float PLOTSIZEheight
        {
            get { return _PLOTSIZEheight; }
            set { _PLOTSIZEheight = value; }
        }

        public string UNITS
        {
            get { return _UNITS; }
            set { _UNITS = value; }
        }

        public int FORMAT
        {
            get { return _FORMAT; }
            set { _FORMAT = value; }
        }
        /// <summary>
        /// Set by Initialize from a #TREEFORM line and written back on its own line by CreateFile.
        /// </summary>
        public string TREEFORM
        {
            get { return _TREEFORM; }
            set { _TREEFORM = value; }
        }
#endregion

    }
    #endregion
}

/*
 * Loads graph data in two ways. ReadDataFile parses a whitespace-separated text file whose header
 * line sorts the columns by suffix, lets the user pick columns in SelectVariableForm, and appends
 * one row per valid data line to an InputDataLine. OpenGraphData restores a saved GraphData
 * through a BinaryFormatter that GraphDataBinder limits to known types. The dialog factories build
 * open and save dialogs whose filters follow the two extension fields, and FindNonBlank and
 * FindBlank step through comma-separated text by index. Inside ReadDataFile, the header positions
 * stored in ModelVariable are what later index every data line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GPlot
{
    public class GraphDataFile
    {
        /// <summary>
        /// One header column. Name is the header token without its '$' or '&amp;' suffix, and
        /// position is the token's index in the header. ReadDataFile reuses that index as the token
        /// index in each data line, so a data line's tokens must line up with the header's.
        /// </summary>
        public class ModelVariable
        {
            public string Name;
            public int position;

            public ModelVariable()
            {
            }
        }

        /// <summary>
        /// Admits only the types a saved graph holds, so opening a file builds no other object.
        /// The assembly name is not compared, so files saved by other builds still open.
        /// </summary>
        private class GraphDataBinder : SerializationBinder
        {
            /// <summary>
            /// The lookup compares exact full type names in a linear scan. Any type that a saved
            /// graph gains has to be listed here, or opening such a file fails.
            /// </summary>
            private static readonly Type[] graphTypes = {
                typeof(GraphData), typeof(GraphDetails), typeof(GraphItemDetails), typeof(GraphDetails.GraphTypeType),
                typeof(System.Drawing.Color), typeof(List<int>), typeof(List<double>)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type t in graphTypes)
                {
                    if (t.FullName == typeName)
                        return t;
                }
                // Throwing here stops Deserialize. The exception leaves OpenGraphData after its
                // stream is closed.
                throw new SerializationException("A graph file cannot hold the type " + typeName + ".");
            }
        }

        /// <summary>
        /// The dialog factories read these public fields at each call, so a change applies to every
        /// dialog created afterwards.
        /// </summary>
        public static string lineGraphExt = ".gplotline";
        public static string histGraphExt = ".gplothist";

        public GraphDataFile()
        {
        }

        /// <summary>
        /// Returns the index of the first character at or after dataBegin that is not a comma, or
        /// dataLine.Length when only commas remain. For ",,ab" from 0 it returns 2. A dataBegin at
        /// or past the end comes back unchanged.
        /// </summary>
        public static int FindNonBlank(String dataLine, int dataBegin)
        {
            while (dataBegin < dataLine.Length && dataLine[dataBegin] == ',')
            {
                dataBegin++;
            }
            return dataBegin;
        }

        /// <summary>
        /// Counterpart of FindNonBlank: returns the index of the next comma at or after dataBegin,
        /// or dataLine.Length when there is none. For "ab,c" from 0 it returns 2, so calling
        /// FindNonBlank and then FindBlank brackets one field.
        /// </summary>
        public static int FindBlank(String dataLine, int dataBegin)
        {
            while (dataBegin < dataLine.Length && dataLine[dataBegin] != ',')
            {
                dataBegin++;
            }
            return dataBegin;
        }

        /// <summary>
        /// Builds an open dialog but does not show it; the caller shows and disposes it. A
        /// workPlace_Path of "#" leaves InitialDirectory unset. Line_and_Histogram offers both
        /// extensions, with line graphs as the default. A graph type matching none of the three
        /// branches gets no filter and no default extension.
        /// </summary>
        public static OpenFileDialog CreateOpenFileDialog(GraphDetails.GraphTypeType graphType, string workPlace_Path)
        {
            OpenFileDialog oFileDialog = null;

            oFileDialog = new OpenFileDialog (); 

            if(workPlace_Path != "#")
            {
                oFileDialog.InitialDirectory = workPlace_Path;
            }
            // With CheckFileExists off, the dialog returns a typed name even when no such file
            // exists.
            oFileDialog.CheckFileExists = false; 
            oFileDialog.CheckPathExists = true; 
            oFileDialog.FilterIndex = 0; 
            oFileDialog.RestoreDirectory = true; 
            oFileDialog.Title = "Open GPlot file..."; 

            if (graphType == GraphDetails.GraphTypeType.Line_and_Histogram)
            { 
                oFileDialog.DefaultExt = lineGraphExt; 

                oFileDialog.Filter = String.Format("GPlot Line Graphs (*{0})|*{0}|" + "GPlot Histograms (*{1})|*{1}", lineGraphExt, histGraphExt);
            } 
            else if (graphType == GraphDetails.GraphTypeType.Line) 
            { 
                oFileDialog.DefaultExt = lineGraphExt; 
                oFileDialog.Filter = String.Format("GPlot Line Graphs (*{0})|*{0}", lineGraphExt);
            } 
            else if (graphType == GraphDetails.GraphTypeType.Histogram) 
            {
                oFileDialog.DefaultExt = histGraphExt; 
                oFileDialog.Filter = String.Format("GPlot Histograms (*{0})|*{0}", histGraphExt); 
            }

            return oFileDialog; 
        } 

        /// <summary>
        /// Every type other than Line, Line_and_Histogram included, saves with the histogram
        /// extension and filter. The caller shows and disposes the dialog.
        /// </summary>
        public static SaveFileDialog CreateSaveFileDialog(GraphDetails.GraphTypeType graphType)
        {
            SaveFileDialog sFileDialog = null;

            sFileDialog = new SaveFileDialog (); 

            sFileDialog.CheckFileExists = false;
            sFileDialog.CheckPathExists = true;
            sFileDialog.FilterIndex = 0;
            sFileDialog.RestoreDirectory = true;
            sFileDialog.Title = "Save GPlot file...";

            if (graphType == GraphDetails.GraphTypeType.Line) 
            { 
                sFileDialog.DefaultExt = lineGraphExt; 
                sFileDialog.Filter = String.Format("GPlot Line Graphs (*{0})|*{0}", lineGraphExt);
            }
            else
            {
                sFileDialog.DefaultExt = histGraphExt;
                sFileDialog.Filter = String.Format("GPlot Histograms (*{0})|*{0}", histGraphExt);
            
            }

            return sFileDialog;
        }

        /// <summary>
        /// Parses one value of a data file; "***" (missing) gives int.MinValue.
        /// </summary>
        private static bool ParseValue(string token, out double value)
        {
            // The missing marker becomes int.MinValue as a double. ReadDataFile fills unused value
            // slots with the same value, so in a row a missing value and an unused slot look
            // alike.
            if (token == "***")
            {
                value = int.MinValue;
                return true;
            }
            // The invariant culture makes '.' the decimal separator whatever the user's locale.
            // NumberStyles.Float accepts a sign, surrounding white space and an exponent but no
            // thousands separator, so "1,5" fails and the caller drops the line.
            return double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Reads a line-graph data file into inputData. The header (line 1) is classified: token 0
        /// is the time variable, tokens ending in '$' are stratification variables, tokens ending
        /// in '&amp;' category variables, all others outputs. The user then chooses the variables in
        /// SelectVariableForm. A stratified graph whose file has no category column becomes
        /// stratGraphNOcateg.
        /// Returns 1 on success, -1 when the file is unreadable or the user pressed Back, -2 when
        /// the dialog was cancelled.
        /// </summary>
        public static int ReadDataFile(ref GraphDetails.GraphTypeParameter graphParam, string filePath, InputDataLine inputData, string speciesNameType, Dictionary<string, float> mtcrloParms, List<string> sourceFiles = null)
        {
            // Fields are runs of non-white-space. Spaces or tabs separate columns, and a comma
            // stays inside its token.
            Regex tokenPattern = new Regex(@"\S+");
            string[] lines;
            MatchCollection header;
            var stratVars = new List<ModelVariable>();
            var categVars = new List<ModelVariable>();
            var outputVars = new List<ModelVariable>();
            var lists = new List<List<ModelVariable>>();
            List<List<ModelVariable>> selected;
            SelectVariableForm form;
            // The tmpgraph case needs no stratification column and stores the chosen columns as
            // Item2 rows instead of Item rows.
            bool simple = (graphParam == GraphDetails.GraphTypeParameter.tmpgraph);
            int skipped = 0;
            int rows = 0;

            try
            {
                // The whole file is read at once. Any read error, such as a missing file, is shown
                // and reported as -1.
                lines = File.ReadAllLines(filePath);
            }
            catch (Exception ex)
            {
                AppGlobals.ShowErrorMessage(null, ex.Message);
                return -1;
            }
            // The header needs the time column plus at least one more. For "Year Plot$ Species&
            // BA" the loop below sets TimeVariable to Year and puts Plot (position 1) in the
            // strata, Species (2) in the categories and BA (3) in the outputs.
            if (lines.Length == 0 || tokenPattern.Matches(lines[0]).Count < 2)
            {
                AppGlobals.ShowErrorMessage(null, "The file " + filePath + " has no valid header line.");
                return -1;
            }

            header = tokenPattern.Matches(lines[0]);
            inputData.TimeVariable = header[0].Value;
            for (int i = 1; i < header.Count; i++)
            {
                string token = header[i].Value;
                ModelVariable variable = new ModelVariable();
                variable.position = i;
                if (token.EndsWith("$"))
                {
                    variable.Name = token.Substring(0, token.Length - 1);
                    stratVars.Add(variable);
                }
                else if (token.EndsWith("&"))
                {
                    variable.Name = token.Substring(0, token.Length - 1);
                    categVars.Add(variable);
                }
                else
                {
                    variable.Name = token;
                    outputVars.Add(variable);
                }
            }

            if (!simple)
            {
                // graphParam is passed by ref. The caller sees this switch to stratGraphNOcateg
                // even when the method later returns -1 or -2.
                if (graphParam == GraphDetails.GraphTypeParameter.stratifiedGraph && categVars.Count == 0)
                {
                    graphParam = GraphDetails.GraphTypeParameter.stratGraphNOcateg;
                }
                if (stratVars.Count == 0)
                {
                    AppGlobals.ShowErrorMessage(null, "The file " + filePath + " has no stratification variable (name ending in '$').");
                    return -1;
                }
            }
            if (outputVars.Count == 0)
            {
                AppGlobals.ShowErrorMessage(null, "The file " + filePath + " has no output variable.");
                return -1;
            }

            // Order SelectVariableForm expects: [0] strata (or the state variables of a simple
            // graph), [1] categories, [2] outputs.
            if (simple)
            {
                lists.Add(outputVars);
                lists.Add(new List<ModelVariable>());
                lists.Add(new List<ModelVariable>());
            }
            else
            {
                lists.Add(stratVars);
                lists.Add(categVars);
                lists.Add(outputVars);
            }

            // The form receives the source file list only when one was given.
            form = (sourceFiles != null) ? new SelectVariableForm(lists, graphParam, filePath, sourceFiles) : new SelectVariableForm(lists, graphParam, filePath);
            try
            {
                // The finally block disposes the form on every path, these early returns included.
                // Back tells a return to the previous step (-1) apart from a cancel (-2).
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return form.Back ? -1 : -2;
                }
                // The selection comes back in the same three slots as lists. Before this point
                // inputData has only had TimeVariable set.
                selected = form.GetComboBoxSelected;
                inputData.GraphicTitleChosenByUser = form.GetGraphicTitle;
            }
            finally
            {
                form.Dispose();
            }

            List<ModelVariable> chosen = selected[0];
            List<ModelVariable> categ = selected[1];
            List<ModelVariable> outputs = selected[2];
            var names = new List<string>();
            var stratNames = new List<string>();

            if (simple)
            {
                foreach (ModelVariable v in chosen)
                    names.Add(v.Name);
            }
            else
            {
                foreach (ModelVariable v in chosen)
                    stratNames.Add(v.Name);
                foreach (ModelVariable v in outputs)
                    names.Add(v.Name);
                inputData.StratVarName = stratNames;
                if (graphParam == GraphDetails.GraphTypeParameter.stratGraphNOcateg)
                {
                    inputData.CategVarName = null;
                }
                else
                {
                    // This branch reads only the first category and the first output the form
                    // returned. Indexing [0] needs the form to supply at least one of each.
                    inputData.CategVarName = categ[0].Name;
                    inputData.VarName = outputs[0].Name;
                }
            }
            inputData.VarNameList = names;

            // Data starts on the second line. A line is skipped when it is blank, has fewer tokens
            // than the header, has a first token that is not an integer year, or has any chosen
            // value that fails to parse. Blank lines are the only skips not counted in skipped.
            for (int lineIndex = 1; lineIndex < lines.Length; lineIndex++)
            {
                MatchCollection tokens;
                int year;
                double[] values;
                List<ModelVariable> columns = simple ? chosen : outputs;
                bool valid = true;

                if (lines[lineIndex].Trim().Length == 0)
                    continue;
                tokens = tokenPattern.Matches(lines[lineIndex]);
                if (tokens.Count < header.Count || !int.TryParse(tokens[0].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out year))
                {
                    skipped++;
                    continue;
                }
                // There are five value slots, each starting as int.MinValue, and only the first
                // columns.Count are parsed. With two outputs chosen a row gets [a, b, MinValue,
                // MinValue, MinValue]; chosen columns after the fifth are ignored.
                values = new double[5];
                for (int c = 0; c < values.Length; c++)
                {
                    values[c] = int.MinValue;
                    if (c < columns.Count && !ParseValue(tokens[columns[c].position].Value, out values[c]))
                        valid = false;
                }
                if (!valid)
                {
                    skipped++;
                    continue;
                }

                if (simple)
                {
                    InputDataLine.Item2 item2 = new InputDataLine.Item2();
                    item2.year = year;
                    item2.var1 = values[0];
                    item2.var2 = values[1];
                    item2.var3 = values[2];
                    item2.var4 = values[3];
                    item2.var5 = values[4];
                    inputData.AddItem2(item2);
                }
                else
                {
                    InputDataLine.Item item = new InputDataLine.Item();
                    item.year = year;
                    // The first chosen stratification column fills ThirdStratVar, the second
                    // Plot_ID and the third plot. Columns that were not chosen become empty
                    // strings.
                    item.ThirdStratVar = tokens[chosen[0].position].Value;
                    item.Plot_ID = (chosen.Count > 1) ? tokens[chosen[1].position].Value : "";
                    item.plot = (chosen.Count > 2) ? tokens[chosen[2].position].Value : "";
                    if (graphParam == GraphDetails.GraphTypeParameter.stratGraphNOcateg)
                    {
                        item.species = "";
                        item.var1 = values[0];
                        item.var2 = values[1];
                        item.var3 = values[2];
                        item.var4 = values[3];
                        item.var5 = values[4];
                    }
                    else
                    {
                        // With a category column, each row carries its category token and the
                        // single output name, and only var holds a value.
                        item.species = tokens[categ[0].position].Value;
                        item.varName = outputs[0].Name;
                    }
                    // var gets the first value in both branches, so a stratGraphNOcateg row holds
                    // it twice, in var and in var1.
                    item.var = values[0];
                    inputData.AddItem(item);
                }
                rows++;
            }

            if (skipped > 0)
            {
                System.Diagnostics.Debug.WriteLine(skipped + " invalid lines skipped in " + filePath);
            }
            // When no line was accepted the method fails before setting DataLoadStatus. The
            // variable names chosen above stay in inputData.
            if (rows == 0)
            {
                AppGlobals.ShowErrorMessage(null, "The file " + filePath + " holds no valid data line.");
                return -1;
            }
            inputData.DataLoadStatus = true;
            return 1;
        }

      /// <summary>
      /// Restores a GraphData written with BinaryFormatter. Exceptions from opening the file or
      /// from Deserialize, the binder's SerializationException included, propagate to the caller.
      /// </summary>
      public static GraphData OpenGraphData(String filePath)
        {
            FileStream fs;
            GraphData graphData = null;

            fs = null;
            BinaryFormatter binFormatter = null;

            // The stream is opened before the try, so a failed open leaves nothing to close. Once
            // the stream is open, the finally block closes it whether or not deserializing
            // succeeds.
            fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            try
            {
                binFormatter = new BinaryFormatter ();
                binFormatter.Binder = new GraphDataBinder ();
                graphData = (GraphData)(binFormatter.Deserialize (fs));
            }
            finally
            {
                fs.Close ();
            }

            return graphData;
        }
    }
}

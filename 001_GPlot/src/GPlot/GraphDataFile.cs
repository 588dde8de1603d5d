using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Windows.Forms;

namespace GPlot
{
    public class GraphDataFile
    {
        public class ModelVariable
        {
            public string Name;
            public int position;

            public ModelVariable()
            {
            }
        }

        public static string lineGraphExt = ".gplotline";
        public static string histGraphExt = ".gplothist";

        public GraphDataFile()
        {
        }

        public static int FindNonBlank(String dataLine, int dataBegin)
        {
            while (dataBegin < dataLine.Length && dataLine[dataBegin] == ',')
            {
                dataBegin++;
            }
            return dataBegin;
        }

        public static int FindBlank(String dataLine, int dataBegin)
        {
            while (dataBegin < dataLine.Length && dataLine[dataBegin] != ',')
            {
                dataBegin++;
            }
            return dataBegin;
        }

        public static OpenFileDialog CreateOpenFileDialog(GraphDetails.GraphTypeType graphType, string workPlace_Path)
        {
            OpenFileDialog oFileDialog = null;
            string titleStr = null;

            oFileDialog = new OpenFileDialog (); 

            if(workPlace_Path != "#")
            {
                oFileDialog.InitialDirectory = workPlace_Path;
            }
            oFileDialog.CheckFileExists = false; 
            oFileDialog.CheckPathExists = true; 
            oFileDialog.FilterIndex = 0; 
            oFileDialog.RestoreDirectory = true; 
            oFileDialog.Title = "Open GPlot file..."; 

            titleStr = String.Empty;
            if (graphType == GraphDetails.GraphTypeType.Line_and_Histogram)
            { 
                oFileDialog.DefaultExt = ".gplotline"; 

                oFileDialog.Filter = String.Format("GPlot Line Graphs (*{0})|*{0}|" + "GPlot Histograms (*{1})|*{1}", lineGraphExt, histGraphExt);
            } 
            else if (graphType == GraphDetails.GraphTypeType.Line) 
            { 
                oFileDialog.DefaultExt = ".gplotline"; 
                oFileDialog.Filter = String.Format("GPlot Line Graphs (*{0})|*{0}", lineGraphExt);
            } 
            else if (graphType == GraphDetails.GraphTypeType.Histogram) 
            {
                oFileDialog.DefaultExt = ".gplothist"; 
                oFileDialog.Filter = String.Format("GPlot Histograms (*{0})|*{0}", histGraphExt); 
            }

            return oFileDialog; 
        } 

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

      public static GraphData OpenGraphData(String filePath)
        {
            FileStream fs;
            GraphData graphData = null;

            fs = null;
            BinaryFormatter binFormatter = null;
            graphData = null;

            fs = new FileStream(filePath, FileMode.Open);
            try
            {
                binFormatter = new BinaryFormatter ();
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

using System;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace GPlot
{
	public class ExcelFile
	{
		#region Variables
		private Excel.Worksheet worksheet;//Represents the current sheet of the Excel file
		#endregion

		public ExcelFile(string FileName)
		{
			try
			{
				Excel.Application excel = new Excel.ApplicationClass();
				
				Excel.Workbook workbook;
				// The workbook is opened read-only, with tab as the delimiter. The active sheet
				// becomes the only sheet this class reads.
				workbook = excel.Workbooks.Open(FileName, 0, true, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true,1 , 0);
				this.worksheet = (Excel.Worksheet)workbook.ActiveSheet;
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);

				// The caller shows the message: a workbook that did not open has no sheet to read.
				throw;
			}
		}
		
		//Get the text of a cell at a given location
		public string GetCell(int row, int column)
		{
			// Row and column are 1-based, as Excel counts them. An empty cell has a null Value2
			// and gives null.
			return ((Excel.Range)this.worksheet.Cells[row, column]).Value2?.ToString();
		}

		//Method used to create a text file from an excel file
        public void CreateTextFile(string FileName)
        {
            using (StreamWriter writer = new StreamWriter(FileName, false))
            {
                Excel.Range range;
                range = this.worksheet.UsedRange;

                bool LineStart = true;
                string cell = null;

                object array = range.get_Value(Excel.XlRangeValueDataType.xlRangeValueDefault);
                int rows = range.Rows.Count;
                int columns = range.Columns.Count;

                int row;
                // Row 1 of the used range is skipped as a header. The check row != 1 below is
                // therefore always true.
                for (row = 2; row <= rows; row++)
                {
                    LineStart = true;
                    int col;
                    for (col = 1; col <= columns; col++)
                    {
                        if (((Excel.Range)range[row, col]).Value2 != null)
                        {
                            cell = ((Excel.Range)range[row, col]).Value2.ToString();

                            // A line break is written before the first non-empty cell of each row.
                            // The file starts with an empty line, and fully empty rows add
                            // nothing.
                            if ((LineStart == true) && (row != 1))
                            {
                                writer.WriteLine();
                                LineStart = false;
                            }

                            // Each cell is preceded by a space, so every written line starts with
                            // a space.
                            writer.Write(" " + cell);
                        }
                    }
                }
            }
        }

	}
}

// Stand-in for the Excel interop assembly Microsoft.Office.Interop.Excel: Excel cannot run here. It holds only the
// members src/GPlot/ExcelFile.cs calls, and reads the workbook for real through ExcelDataReader
// (.xls/.xlsx, and .csv or other text files through its CSV reader). Rows and columns count from 1, as in Excel.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlPlatform
	{
		xlWindows = 2
	}

	public enum XlRangeValueDataType
	{
		xlRangeValueDefault = 10
	}

	public interface Application
	{
		Workbooks Workbooks { get; }
	}

	public class ApplicationClass : Application
	{
		private readonly Workbooks workbooks = new Workbooks();

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}
	}

	public class Workbooks
	{
		// Only the file name is used: the workbook is always read, never written. A text file is read as CSV,
		// its separator detected.
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
			object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
			object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			List<object[]> rows = new List<object[]>();
			using (FileStream stream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				string extension = Path.GetExtension(Filename).ToLowerInvariant();
				IExcelDataReader reader;
				if (extension == ".xls" || extension == ".xlsx" || extension == ".xlsb")
				{
					reader = ExcelReaderFactory.CreateReader(stream);
				}
				else
				{
					reader = ExcelReaderFactory.CreateCsvReader(stream);
				}
				using (reader)
				{
					while (reader.Read())
					{
						object[] row = new object[reader.FieldCount];
						for (int i = 0; i < row.Length; i++)
						{
							row[i] = CellText(reader.GetValue(i));
						}
						rows.Add(row);
					}
				}
			}
			return new Workbook(new Worksheet(rows));
		}

		// Each cell is handed back as its text (numbers with a '.' whatever the culture); an empty cell is null.
		private static object CellText(object value)
		{
			if (value == null || value is DBNull)
			{
				return null;
			}
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			if (text.Length == 0)
			{
				return null;
			}
			return text;
		}
	}

	public class Workbook
	{
		private readonly Worksheet activeSheet;

		public Workbook(Worksheet sheet)
		{
			activeSheet = sheet;
		}

		// The first sheet of the file.
		public object ActiveSheet
		{
			get { return activeSheet; }
		}
	}

	public class Worksheet
	{
		private readonly List<object[]> rows;

		public Worksheet(List<object[]> rows)
		{
			this.rows = rows;
		}

		// Every cell of the sheet, from A1.
		public Range Cells
		{
			get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue, int.MaxValue); }
		}

		// From A1 to the last row and column that hold a value.
		public Range UsedRange
		{
			get
			{
				int lastRow = 0;
				int lastColumn = 0;
				for (int r = 0; r < rows.Count; r++)
				{
					for (int c = 0; c < rows[r].Length; c++)
					{
						if (rows[r][c] != null)
						{
							lastRow = r + 1;
							lastColumn = Math.Max(lastColumn, c + 1);
						}
					}
				}
				return new Range(this, 1, 1, lastRow, lastColumn);
			}
		}

		internal object GetValue(int row, int column)
		{
			if (row < 1 || row > rows.Count || column < 1 || column > rows[row - 1].Length)
			{
				return null;
			}
			return rows[row - 1][column - 1];
		}
	}

	public class Range
	{
		private readonly Worksheet sheet;
		private readonly int firstRow;
		private readonly int firstColumn;
		private readonly int rowCount;
		private readonly int columnCount;
		private readonly int count;

		internal Range(Worksheet sheet, int firstRow, int firstColumn, int rowCount, int columnCount)
			: this(sheet, firstRow, firstColumn, rowCount, columnCount, rowCount * columnCount)
		{
		}

		internal Range(Worksheet sheet, int firstRow, int firstColumn, int rowCount, int columnCount, int count)
		{
			this.sheet = sheet;
			this.firstRow = firstRow;
			this.firstColumn = firstColumn;
			this.rowCount = rowCount;
			this.columnCount = columnCount;
			this.count = count;
		}

		// The cell at (RowIndex, ColumnIndex), counted from 1 within this range.
		public object this[object RowIndex, object ColumnIndex]
		{
			get
			{
				return new Range(sheet, firstRow + Convert.ToInt32(RowIndex) - 1,
					firstColumn + Convert.ToInt32(ColumnIndex) - 1, 1, 1);
			}
		}

		// The value of the top-left cell.
		public object Value2
		{
			get { return sheet.GetValue(firstRow, firstColumn); }
		}

		// A 1-based [row, column] array of the values of the range (the value of a single cell for one cell).
		public object get_Value(object RangeValueDataType)
		{
			if (rowCount == 1 && columnCount == 1)
			{
				return Value2;
			}
			object[,] values = (object[,])Array.CreateInstance(typeof(object), new int[] { rowCount, columnCount }, new int[] { 1, 1 });
			for (int r = 0; r < rowCount; r++)
			{
				for (int c = 0; c < columnCount; c++)
				{
					values[r + 1, c + 1] = sheet.GetValue(firstRow + r, firstColumn + c);
				}
			}
			return values;
		}

		public Range Rows
		{
			get { return new Range(sheet, firstRow, firstColumn, rowCount, columnCount, rowCount); }
		}

		public Range Columns
		{
			get { return new Range(sheet, firstRow, firstColumn, rowCount, columnCount, columnCount); }
		}

		// The number of cells; for Rows the number of rows, for Columns the number of columns.
		public int Count
		{
			get { return count; }
		}
	}
}

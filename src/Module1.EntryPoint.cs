using GPlot;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// The part of the global Module1 that managed code calls. The rest of Module1 is the native library fragment
// (the other Module1 files in src and src/LANTETIX/Module1.FlowMarkers.cs), which stays outside the build.
internal partial class Module1
{
	/// <summary>
	/// Windows Forms needs a single-threaded apartment on the UI thread.
	/// </summary>
	[STAThread]
	internal static int Main(string[] args)
	{
		string name = null;
		Application.EnableVisualStyles();
		// This must run before the first window is created, or Windows Forms throws.
		Application.SetCompatibleTextRenderingDefault(false);
		// Only the first argument is used as a file to open. Any others are ignored.
		if (args.Length > 0)
		{
			name = args[0];
		}
		Application.Run(new GPlotMainForm(name));
		return 0;
	}

	internal static double pow(double _X, int _Y)
	{
		return IntegerPower(_X, _Y);
	}

	/// <summary>
	/// This is exponentiation by squaring. For 3^5, the exponent bits 101 multiply in 3 and 81,
	/// giving 243. A negative _Y returns the reciprocal, and _Y 0 gives 1 even when _X is 0.
	/// </summary>
	internal static double IntegerPower(double _X, int _Y)
	{
		uint exponent;
		if (_Y >= 0)
		{
			exponent = (uint)_Y;
		}
		else
		{
			// For int.MinValue the unchecked negation stays negative, but the cast to uint still
			// yields its magnitude, 2147483648.
			exponent = (uint)-_Y;
		}
		double value = 1.0;
		for (;;)
		{
			if ((exponent & 1U) != 0U)
			{
				value *= _X;
			}
			if ((exponent >>= 1) == 0U)
			{
				break;
			}
			_X *= _X;
		}
		if (_Y < 0)
		{
			return 1 / value;
		}
		return value;
	}

	/// <summary>
	/// The C runtime square root.
	/// </summary>
	internal static double sqrt(double _X)
	{
		return Math.Sqrt(_X);
	}

	/// <summary>
	/// The C runtime remove: deletes the file and returns 0, or -1 when it cannot (a missing file too).
	/// </summary>
	internal static unsafe int remove(sbyte* _Filename)
	{
		try
		{
			string path = new string(_Filename);
			if (!File.Exists(path))
			{
				return -1;
			}
			File.Delete(path);
			return 0;
		}
		catch (Exception)
		{
			return -1;
		}
	}

	/// <summary>
	/// Converts a non-.txt initialization file (a workbook or a .csv) into a .txt file of the same name in the same folder through
	/// ExcelFile.CreateTextFile, and returns the path of that text file.
	/// </summary>
	internal static unsafe sbyte* toText(string fileName)
	{
		string textFile = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".txt");
		ExcelFile excelFile = new ExcelFile(fileName);
		excelFile.CreateTextFile(textFile);
		return (sbyte*)Marshal.StringToHGlobalAnsi(textFile).ToPointer();
	}
}

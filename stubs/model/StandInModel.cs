// Stand-in for a simulation model (the outside program a project's model line names; none can be had here).
// It follows the standard-input protocol the main window feeds a model (Simulation > Run simulation):
//   the initialization files as absolute paths, then the output names ("<name>.txt", relative), then the
//   intervention files as absolute paths or the single line "######".
// It reads lines until one starting with "##", the end of input, or 3 s of silence (the main window never closes
// standard input). A rooted line is an input file, which must exist; any other line is an output name.
// Each output file is written in the working folder (the project's <project>_results folder): a line-graph table
// (header "Year BasalArea Density Volume", tab separated, one row per year) whose values grow with the number of data
// lines read from the input files.
// Exit code: 0, 2 when an input file is missing, 3 when nothing was received.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

static class StandInModel
{
	static int Main()
	{
		Console.WriteLine("StandInModel: started in " + Environment.CurrentDirectory);
		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string read;
			while ((read = Console.In.ReadLine()) != null)
			{
				lines.Add(read);
			}
			lines.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		List<string> inputs = new List<string>();
		List<string> outputs = new List<string>();
		int received = 0;
		string line;
		while (TryTake(lines, out line))
		{
			received++;
			if (line.StartsWith("##"))
			{
				Console.WriteLine("end marker " + line);
				break;
			}
			if (line.Trim().Length == 0)
			{
				continue;
			}
			if (Path.IsPathRooted(line))
			{
				if (!File.Exists(line))
				{
					Console.Error.WriteLine("input not found: " + line);
					return 2;
				}
				inputs.Add(line);
				Console.WriteLine("input " + line);
			}
			else
			{
				outputs.Add(line);
				Console.WriteLine("output " + line);
			}
		}
		if (received == 0)
		{
			Console.Error.WriteLine("received nothing");
			return 3;
		}

		int dataLines = 0;
		foreach (string input in inputs)
		{
			// Every line but the header counts as a data line.
			dataLines += Math.Max(0, CountLines(input) - 1);
		}
		foreach (string output in outputs)
		{
			File.WriteAllText(output, Table(dataLines));
			Console.WriteLine("wrote " + Path.GetFullPath(output));
		}
		Console.WriteLine("done");
		return 0;
	}

	// The next line, or false at the end of input or after 3 s without one.
	static bool TryTake(BlockingCollection<string> lines, out string line)
	{
		try
		{
			return lines.TryTake(out line, 3000);
		}
		catch (InvalidOperationException)
		{
			line = null;
			return false;
		}
	}

	static int CountLines(string path)
	{
		int count = 0;
		foreach (string l in File.ReadLines(path))
		{
			if (l.Trim().Length > 0)
			{
				count++;
			}
		}
		return count;
	}

	// Eleven yearly rows, 2000 to 2010.
	static string Table(int dataLines)
	{
		StringBuilder table = new StringBuilder("Year\tBasalArea\tDensity\tVolume\n");
		for (int k = 0; k <= 10; k++)
		{
			double basalArea = 10 + dataLines + 0.8 * k;
			int density = 400 + 10 * dataLines - 5 * k;
			double volume = 50 + 2 * dataLines + 4.5 * k;
			table.Append(string.Format(CultureInfo.InvariantCulture, "{0}\t{1:0.0}\t{2}\t{3:0.0}\n", 2000 + k, basalArea, density, volume));
		}
		return table.ToString();
	}
}

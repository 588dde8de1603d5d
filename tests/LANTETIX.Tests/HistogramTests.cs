using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Histogram;
using Xunit;

namespace LANTETIX.Tests
{
	public class HistogramTests
	{
		static string Sample(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "histograms", name);
		}

		static HistogramData.Item Row(string cat, string plot, float time, params float[] values)
		{
			var item = new HistogramData.Item();
			item.categories["Species"] = cat;
			item.stratifications["Plot"] = plot;
			item.time = time;
			for (int i = 0; i < values.Length; i++)
				item.intervals[new HistogramInterval(i, i + 1, i + "-" + (i + 1))] = values[i];
			return item;
		}

		[Fact]
		public void HeaderGivesVariablesIntervalsAndUnitAndLinesParseInInvariantCulture()
		{
			string varTime, type, unit;
			List<string> cats, strats;
			List<HistogramInterval> intervals;
			DataUtilities.GetHistVarFromHeader("Year Plot$ Zone$ Species& DBH@ 10-15 12.5-17.5 30-\tstems/ha\t",
				out varTime, out type, out cats, out strats, out intervals, out unit);
			Assert.Equal("Year", varTime);
			Assert.Equal("DBH", type);
			Assert.Equal(new[] { "Species" }, cats);
			Assert.Equal(new[] { "Plot", "Zone" }, strats);
			Assert.Equal(new[] { "10-15", "12.5-17.5", "30-" }, intervals.Select(i => i.ToString()));
			Assert.Equal(12.5f, intervals[1].LowerBound);
			Assert.True(float.IsPositiveInfinity(intervals[2].UpperBound));
			Assert.Equal("stems/ha", unit);

			var saved = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
			try
			{
				var item = DataUtilities.GetItemFromDataLine("2000 P1 Z SAB 1.5 2.25 3", strats, cats, intervals);
				Assert.Equal(2000f, item.time);
				Assert.Equal("Z", item.stratifications["Zone"]);
				Assert.Equal(new[] { 1.5f, 2.25f, 3f }, item.intervals.Values);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = saved;
			}
		}

		[Fact]
		public void FilesWithoutClassesOrWithShortLinesAreNotHistograms()
		{
			string dir = Path.Combine(Path.GetTempPath(), "hist-" + Guid.NewGuid());
			Directory.CreateDirectory(dir);
			try
			{
				string noType = Path.Combine(dir, "a.txt"), shortLine = Path.Combine(dir, "b.txt");
				File.WriteAllText(noType, "Year Species& 10-15 stems/ha\n2000 SAB 1\n");
				File.WriteAllText(shortLine, "Year Species& DBH@ 10-15 15-20 stems/ha\n2000 SAB 1\n");
				Assert.Throws<FormatException>(() => DataUtilities.ReadDataHist(noType));
				Assert.Throws<FormatException>(() => DataUtilities.ReadDataHist(shortLine));
				Assert.Throws<FileNotFoundException>(() => DataUtilities.ReadDataHist(Path.Combine(dir, "none.txt")));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void IntervalsOrderByLowerThenUpperBoundAndEqualOnlyForEqualBounds()
		{
			var open = HistogramInterval.GetIntervalfromString("30- ");
			var a = HistogramInterval.GetIntervalfromString("10-15");
			var b = HistogramInterval.GetIntervalfromString("10-20");
			var set = new SortedSet<HistogramInterval>(new[] { open, b, a, HistogramInterval.GetIntervalfromString("10-15") },
				new HistogramInterval.IntervalComparer());
			Assert.Equal(new[] { "10-15", "10-20", "30-" }, set.Select(i => i.ToString()));
			Assert.Equal(a, HistogramInterval.GetIntervalfromString("10-15"));
			Assert.Equal(a.GetHashCode(), HistogramInterval.GetIntervalfromString("10-15").GetHashCode());
			Assert.NotEqual(a, b);
		}

		[Fact]
		public void SelectionFiltersOnChosenStratificationsCategoryValuesAndTimes()
		{
			var data = DataUtilities.ReadDataHist(Sample("dist_two_plots.txt"));
			Assert.Equal(new[] { "EPN", "SAB" }, data.CategoryValues["Species"]);
			Assert.Empty(data.SelectedItems);

			data.SelectedCategoryValues = new KeyValuePair<string, SortedSet<string>>("Species", new SortedSet<string> { "SAB" });
			data.SelectedStratificationValues = new Dictionary<string, SortedSet<string>>();
			data.SelectedTimeValues = new[] { 2000f };
			Assert.Equal(new[] { "P1", "P2" }, data.SelectedItems.Select(i => i.stratifications["Plot"]));

			data.SelectedStratificationValues = new Dictionary<string, SortedSet<string>> { { "Plot", new SortedSet<string> { "P2" } } };
			Assert.Equal(30f, data.SelectedItems.Single().intervals.First().Value);

			data.SelectedTimeValues = new[] { 2010f };
			Assert.Empty(data.SelectedItems);
		}

		[Fact]
		public void AverageGivesMeanAndPopulationStdPerGroupWithoutNaNForEqualValues()
		{
			var data = new HistogramData();
			data.AddItem(Row("SAB", "P1", 2000, 2, 3.3f, 0.1f));
			data.AddItem(Row("SAB", "P1", 2000, 4, 3.3f, 0.1f));
			data.AddItem(Row("SAB", "P2", 2000, 7, 7, 7));
			data.ComputeAverage();
			data.SelectedCategoryValues = new KeyValuePair<string, SortedSet<string>>("Species", new SortedSet<string> { "SAB" });
			data.SelectedTimeValues = new[] { 2000f };

			var items = data.SelectedItems.ToList();
			Assert.Equal(2, items.Count);
			var p1 = items.Single(i => i.stratifications["Plot"] == "P1");
			Assert.Equal(new[] { 3f, 3.3f, 0.1f }, p1.intervals.Values);
			Assert.Equal(new[] { 1f, 0f, 0f }, p1.stdvalues.Values);
			Assert.Equal(new[] { 0f, 0f, 0f }, items.Single(i => i.stratifications["Plot"] == "P2").stdvalues.Values);
		}
	}
}

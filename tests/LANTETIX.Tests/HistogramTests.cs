/*
 * xUnit tests that open histogram windows and drive the histogram data classes directly. Each
 * window's constructor runs its dialogs modally, so a User object answers them from a WinForms
 * timer while the constructor runs, and the assertions only start once the window exists. Tiles
 * turns the window's data into one text per grid cell; Sample and TempCopy give paths to the
 * sample files, with copies in a fresh temp folder for tests whose window writes files beside its
 * inputs. The remaining tests parse headers and lines, order intervals, filter selections and
 * compute averages without any window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GPlot;
using Histogram;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace LANTETIX.Tests
{
	// The windows' dialogs are modal for the whole program, so these tests run alone.
	[CollectionDefinition("Histogram windows", DisableParallelization = true)]
	public class HistogramWindows
	{
	}

	[Collection("Histogram windows")]
	public class HistogramTests
	{
		/// <summary>
		/// Builds the path from the test assembly's base directory rather than the current
		/// directory, so the samples are still found by the test that changes
		/// Environment.CurrentDirectory.
		/// </summary>
		static string Sample(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "histograms", name);
		}

		/// <summary>
		/// Pre-order, depth-first walk of every descendant control, so buttons nested in group
		/// boxes are reached; the root itself is not yielded.
		/// </summary>
		static IEnumerable<Control> All(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (var y in All(x))
					yield return y;
			}
		}

		static void Click(Control root, string text)
		{
			// First throws when no button has that text, which fails the test instead of leaving a
			// dialog open.
			All(root).OfType<Button>().First(b => b.Text == text).PerformClick();
		}

		/// <summary>
		/// Answers the dialogs a histogram window opens as a user would: checks the given
		/// stratification variables, moves the given values to the Selected lists by their text,
		/// presses OK in the other dialogs and closes message boxes, keeping their texts.
		/// </summary>
		sealed class User : IDisposable
		{
			/// <summary>
			/// A System.Windows.Forms timer ticks through the UI thread's message loop, and a modal
			/// dialog pumps that loop, so the timer keeps firing while a dialog blocks the window's
			/// constructor.
			/// </summary>
			readonly Timer timer = new Timer { Interval = 100 };
			public readonly List<string> Messages = new List<string>();

			public User(string[] strats, Dictionary<string, string[]> picks)
			{
				timer.Tick += (s, e) =>
				{
					// OpenForms is copied with ToList because closing a message box inside the
					// loop changes the collection.
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					{
						// Hidden forms and the graph window itself are skipped, so only dialogs
						// get answered.
						if (!f.Visible || f is GraphForm)
							continue;
						if (f is HistogramDisplayParameters)
						{
							// Every item is set explicitly, so a stratification variable missing
							// from strats is unchecked even if the dialog checked it by default.
							var list = All(f).OfType<CheckedListBox>().Single();
							for (int i = 0; i < list.Items.Count; i++)
								list.SetItemChecked(i, strats.Contains((string)list.Items[i]));
							Click(f, "OK");
						}
						else if (f.Text == "Values to display")
						{
							// Only group boxes whose caption is a key of picks are touched; the
							// others keep their defaults.
							foreach (var group in All(f).OfType<GroupBox>().Where(g => picks.ContainsKey(g.Text)))
							{
								var available = (ListBox)group.Controls.Find("AvailableValuesList", true)[0];
								foreach (string value in picks[group.Text])
								{
									// Items are matched through a DisplayText property read by
									// reflection, then moved one value at a time with the ">"
									// button, which acts on the current selection.
									available.SelectedItem = available.Items.Cast<object>()
										.First(o => (string)o.GetType().GetProperty("DisplayText").GetValue(o) == value);
									Click(group, ">");
								}
							}
							Click(f, "OK");
						}
						else if (f is Helper.MultipleSliderForm || f is BarGraphParametersForm)
						{
							// These dialogs are accepted through whichever button has
							// DialogResult.OK, whatever its caption.
							All(f).OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
						}
						else if (f.GetType().Name == "MessageBoxForm")
						{
							// Mono's message box draws its text itself rather than in a Label.
							Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
							f.Close();
						}
					}
				};
				timer.Start();
			}

			/// <summary>
			/// In the nested using blocks the form is disposed before the user, so the timer is
			/// still answering while the window is torn down.
			/// </summary>
			public void Dispose()
			{
				timer.Dispose();
			}
		}

		/// <summary>
		/// Two species, one plot and two years are picked, which gives the 2 by 2 grid of tiles
		/// asserted below.
		/// </summary>
		static readonly Dictionary<string, string[]> SpeciesP1Times = new Dictionary<string, string[]>
		{
			{ "Species", new[] { "EPN", "SAB" } }, { "Plot", new[] { "P1" } }, { "Time cycle", new[] { "2000", "2010" } }
		};

		/// <summary>
		/// The tiles as the window draws them: for each grid cell, its title and its bar values
		/// (with the deviations after a ';' when there are any).
		/// </summary>
		static Dictionary<Point, string> Tiles(GraphForm form)
		{
			// For each cell, the GetDataRowCount bar values come from column 1 of DataItems;
			// deviations are appended after " ; " only when at least one is nonzero, so a
			// distribution tile has no ';'.
			return ((HistogramDisplayData)form.GraphData).GetHistogramDetails().ToDictionary(t => t.Key, t =>
			{
				var d = t.Value;
				string bars = string.Join(" ", Enumerable.Range(0, d.GetDataRowCount).Select(r => d.DataItems[r, 1]));
				if (d.Deviations.Cast<double>().Any(v => v != 0))
					bars += " ; " + string.Join(" ", d.Deviations.Cast<double>());
				return d.Details.Title + " : " + bars;
			});
		}

		static string TempCopy(params string[] names)
		{
			// A Guid in the name keeps each folder distinct; every caller deletes it recursively
			// in a finally block.
			string dir = Path.Combine(Path.GetTempPath(), "hist-" + Guid.NewGuid());
			Directory.CreateDirectory(dir);
			foreach (string n in names)
				File.Copy(Sample(n), Path.Combine(dir, n));
			return dir;
		}

		[Fact]
		public void DistributionHistogramDrawsOneTilePerChosenCategoryValueAndTime()
		{
			using (var user = new User(new[] { "Plot" }, SpeciesP1Times))
			using (var form = new HistogramGraphForm(GraphDetails.GraphTypeParameter.density, Sample("dist_single.txt"), "",
				GraphDetails.GraphTypeComputation.Default, null))
			{
				Assert.Equal(GraphForm.DataLoadStatusType.Ok, form.DataLoadStatus);
				Assert.Equal("Species Histogram - Input File : " + Sample("dist_single.txt"), form.Text);
				var tiles = Tiles(form);
				// The asserts show the Point's X following the species (EPN 0, SAB 1) and its Y
				// following the year (2000 0, 2010 1).
				Assert.Equal("Species : EPN - Plot : P1 - Year 2000 : 60 40 30 0 0", tiles[new Point(0, 0)]);
				Assert.Equal("Species : EPN - Plot : P1 - Year 2010 : 50 45 35 10 5", tiles[new Point(0, 1)]);
				Assert.Equal("Species : SAB - Plot : P1 - Year 2000 : 120 80 50 20 10", tiles[new Point(1, 0)]);
				Assert.Equal("Species : SAB - Plot : P1 - Year 2010 : 100 90 60 30 15", tiles[new Point(1, 1)]);
				var pictures = All(form).OfType<PictureBox>().Select(p => p.Bounds).ToList();
				Assert.Equal(4, pictures.Count);
				// One picture is 620 by 300 and offset by exactly one tile in each direction,
				// which fits a 2 by 2 grid of equal tiles.
				Assert.Contains(new Rectangle(620, 300, 620, 300), pictures);
				Assert.Empty(user.Messages);
			}
		}

		[Fact]
		public void AverageHistogramMergesTheRunsAndDrawsMeansWithDeviations()
		{
			// The averaging window writes its files next to the first input (the _average and
			// _average_tempfile names checked below), so the runs are copied to a temp folder
			// first.
			string dir = TempCopy("avg_run1.txt", "avg_run2.txt");
			try
			{
				using (var user = new User(new[] { "Plot" }, SpeciesP1Times))
				using (var form = new HistogramGraphForm(GraphDetails.GraphTypeParameter.density,
					new List<string> { Path.Combine(dir, "avg_run1.txt"), Path.Combine(dir, "avg_run2.txt") }, "",
					GraphDetails.GraphTypeComputation.Average, null))
				{
					Assert.Equal(GraphForm.DataLoadStatusType.Ok, form.DataLoadStatus);
					Assert.EndsWith("avg_run1_average.txt", form.Text);
					Assert.Equal(9, File.ReadAllLines(Path.Combine(dir, "avg_run1_average_tempfile.txt")).Length);
					var tiles = Tiles(form);
					// The deviation of two values is half their difference, so "6 ; 0" means both
					// runs held 6, while "6 ; 2" could come from 4 and 8.
					Assert.Equal("Species : EPN - Plot : P1 - Year 2000 : 6 6 0 2 2 ; 0 2 0 0 2", tiles[new Point(0, 0)]);
					Assert.Equal("Species : EPN - Plot : P1 - Year 2010 : 8 4 4 4 0 ; 0 2 0 2 0", tiles[new Point(0, 1)]);
					Assert.Equal("Species : SAB - Plot : P1 - Year 2000 : 12 8 4 4 4 ; 2 0 2 0 2", tiles[new Point(1, 0)]);
					Assert.Equal("Species : SAB - Plot : P1 - Year 2010 : 14 10 10 4 4 ; 2 0 2 2 0", tiles[new Point(1, 1)]);
				}
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ReopeningATextFileEndsInTheWindowsOwnMessage()
		{
			// The one-argument constructor reopens a file; for this text file the window reports
			// an invalid format in a message box, which the User records, and GraphData stays
			// null.
			using (var user = new User(new string[0], SpeciesP1Times))
			using (var form = new HistogramGraphForm(Sample("dist_single.txt")))
			{
				Assert.Null(form.GraphData);
				Assert.Contains(user.Messages, m => m.Contains("The file " + Sample("dist_single.txt") + " is not in a valid file format."));
				// The main window still shows the empty window; its Refresh has nothing to draw.
				form.MainMenuStrip.Items["graphUpdateNowTsItem"].PerformClick();
				// Refreshing without data adds no picture box.
				Assert.Empty(All(form).OfType<PictureBox>());
			}
		}

		[Fact]
		public void GraphSizeIsClampedToTheWindowAndBarParametersRedrawTheTile()
		{
			var picks = new Dictionary<string, string[]> { { "Species", new[] { "SAB" } }, { "Time cycle", new[] { "2000" } } };
			using (var user = new User(new string[0], picks))
			using (var form = new HistogramGraphForm(GraphDetails.GraphTypeParameter.density, Sample("dist_single.txt"), "",
				GraphDetails.GraphTypeComputation.Default, null))
			{
				Assert.Equal(new[] { "Species : SAB -  - Year 2000 : 120 80 50 20 10" }, Tiles(form).Values);
				var action = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Name == "graphActionTsItem");
				// A client width of 539 is narrower than a 620-pixel tile, so the size change must
				// clamp the width to the window while the height stays 300.
				form.ClientSize = new Size(539, 400);
				int width = form.ClientRectangle.Width;
				Assert.True(width < 620);
				action.DropDownItems["changeGraphSizeItem"].PerformClick();
				Assert.Equal(new Size(width, 300), All(form).OfType<PictureBox>().Single().Size);

				// Narrower bars: the tile is drawn again with less ink.
				Func<int> ink = () =>
				{
					var image = (Bitmap)All(form).OfType<PictureBox>().Single().Image;
					int count = 0;
					for (int x = 0; x < image.Width; x++)
						for (int y = 0; y < image.Height; y++)
							if (image.GetPixel(x, y).ToArgb() != image.GetPixel(0, 0).ToArgb())
								count++;
					return count;
				};
				// Ink counts the pixels that differ from the top-left pixel, which is taken as the
				// background colour.
				int wide = ink();
				// A smaller Factor draws narrower bars, so the redrawn tile must hold fewer
				// non-background pixels.
				form.GraphData.Details.Factor = 0.35;
				action.DropDownItems["graphChangebarParametersTsItem"].PerformClick();
				Assert.True(ink() < wide);
				Assert.Empty(user.Messages);
			}
		}

		// ---- Window refresh and the plot/year/species dialog path (InputDataHist, HistInputParmsForm) ----

		[Fact]
		public void RefreshReleasesTheOldTilesAndTheirBitmaps()
		{
			using (var user = new User(new[] { "Plot" }, SpeciesP1Times))
			using (var form = new HistogramGraphForm(GraphDetails.GraphTypeParameter.density, Sample("dist_single.txt"), "",
				GraphDetails.GraphTypeComputation.Default, null))
			{
				// The old pictures and images are kept so they can be checked after the refresh; a
				// disposed Bitmap throws ArgumentException when its Width is read.
				var old = All(form).OfType<PictureBox>().ToList();
				var images = old.Select(p => p.Image).ToList();
				form.MainMenuStrip.Items["graphUpdateNowTsItem"].PerformClick();
				Assert.Equal(4, All(form).OfType<PictureBox>().Count());
				Assert.All(old, p => Assert.True(p.IsDisposed));
				Assert.All(images, i => Assert.Throws<ArgumentException>(() => i.Width));
			}
		}

		[Fact]
		public void AverageDialogListsTheCheckedPlotsYearsAndTheGraphGivesMeanAndDeviation()
		{
			string cwd = Environment.CurrentDirectory, dir = TempCopy();
			// The dialog reads plots.info relative to the current folder, so the test moves into a
			// temp folder and restores the old one in finally.
			Environment.CurrentDirectory = dir;
			try
			{
				File.WriteAllText("plots.info", "Plot_ID\tPlot\tYears\nA\t1\t2010\nA\t2\t2010\nA\t-999\t5\n");
				var indata = new InputDataHist();
				foreach (int plot in new[] { 1, 2 })
					foreach (int year in new[] { 2000, 2005, 2010 })
					{
						var item = new InputDataHist.Item { Plot_ID = "A", plot = plot, year = year, species = "SAB" };
						// Plot 1 gets 2 and plot 2 gets 4 in every year, so the mean over the two
						// checked plots is (2 + 4) / 2 = 3, the value asserted below.
						item.var[0] = 2 * plot;
						indata.AddItem(item);
					}
				var dlg = new HistInputParmsForm(indata, GraphDetails.GraphTypeComputation.Average);
				dlg.Show();
				var plots = All(dlg).OfType<CheckedListBox>().Single();
				plots.SetItemChecked(0, true);
				plots.SetItemChecked(1, true);
				// Both plots are checked and the second is selected before the year list is read.
				plots.SelectedIndex = 1;
				Assert.Equal(new object[] { 2000, 2005, 2010 }, ((ComboBox)dlg.Controls["comboBox2"]).Items.Cast<object>());
				((Button)dlg.Controls["histBtnOK"]).PerformClick();

				var data = indata.GetGraphData(dlg.Plot_ID, dlg.PlotNums, dlg.Year, dlg.Species, GraphDetails.GraphTypeComputation.Average);
				Assert.Equal(3, data.DataItems[0, 1]);
				Assert.Equal(Math.Sqrt(2), data.Deviations[0, 0], 9);
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
				Directory.Delete(dir, true);
			}
		}

		// ---- end of the window refresh and dialog path group ----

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
			// The asserts show the header markers: '$' marks a stratification, '&' a category and
			// '@' the class type, class tokens follow, and the text after the tab is the unit.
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
			// fr-FR uses ',' as its decimal separator, so "1.5" and "2.25" parse here only if data
			// lines are read with the invariant culture.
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
				// The first file has no '@' variable; the second declares two classes but gives
				// one value.
				File.WriteAllText(noType, "Year Species& 10-15 stems/ha\n2000 SAB 1\n");
				File.WriteAllText(shortLine, "Year Species& DBH@ 10-15 15-20 stems/ha\n2000 SAB 1\n");
				Assert.Throws<FormatException>(() => DataUtilities.ReadDataHist(noType));
				Assert.Throws<FormatException>(() => DataUtilities.ReadDataHist(shortLine));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void IntervalsOrderByLowerThenUpperBound()
		{
			// The trailing space is trimmed and the empty upper part becomes positive infinity;
			// the second "10-15" compares equal to a, so the set keeps three intervals.
			var open = HistogramInterval.GetIntervalfromString("30- ");
			var a = HistogramInterval.GetIntervalfromString("10-15");
			var b = HistogramInterval.GetIntervalfromString("10-20");
			var set = new SortedSet<HistogramInterval>(new[] { open, b, a, HistogramInterval.GetIntervalfromString("10-15") },
				new HistogramInterval.IntervalComparer());
			Assert.Equal(new[] { "10-15", "10-20", "30-" }, set.Select(i => i.ToString()));
		}

		[Fact]
		public void SelectionFiltersOnChosenStratificationsCategoryValuesAndTimes()
		{
			// Reading selects nothing: SelectedItems stays empty until selections are set.
			var data = DataUtilities.ReadDataHist(Sample("dist_two_plots.txt"));
			Assert.Equal(new[] { "EPN", "SAB" }, data.CategoryValues["Species"]);
			Assert.Empty(data.SelectedItems);

			data.SelectedCategoryValues = new KeyValuePair<string, SortedSet<string>>("Species", new SortedSet<string> { "SAB" });
			data.SelectedStratificationValues = new Dictionary<string, SortedSet<string>>();
			data.SelectedTimeValues = new[] { 2000f };
			// An empty stratification dictionary filters on no plot, so both P1 and P2 pass for
			// SAB in 2000.
			Assert.Equal(new[] { "P1", "P2" }, data.SelectedItems.Select(i => i.stratifications["Plot"]));

			data.SelectedStratificationValues = new Dictionary<string, SortedSet<string>> { { "Plot", new SortedSet<string> { "P2" } } };
			Assert.Equal(30f, data.SelectedItems.Single().intervals.First().Value);

			data.SelectedTimeValues = new[] { 2010f };
			Assert.Empty(data.SelectedItems);
		}

		// HistogramData: times chosen before any category, stratification lists past fifty
		// values and at three levels, and a copy that takes further items.

		[Fact]
		public void TimesChosenBeforeAnyCategorySelectTheItemsOfThoseTimes()
		{
			var data = DataUtilities.ReadDataHist(Sample("dist_two_plots.txt"));
			// No category or stratification is chosen, yet the time alone selects the four items
			// of 2000.
			data.SelectedTimeValues = new[] { 2000f };
			Assert.Equal(4, data.SelectedItems.Count());
		}

		[Fact]
		public void StratificationListsKeepEachValueAtItsLevelPastFiftyValuesAndInACopy()
		{
			string path = Path.GetTempFileName();
			// One P0 line fills all three levels with P0, then P1 to P50 use Zone Z and Stand T,
			// giving 51 first-level values, which is past fifty.
			File.WriteAllLines(path, new[] { "Year Plot$ Zone$ Stand$ Species& DBH@ 10-15 stems/ha", "2000 P0 P0 P0 SAB 1" }
				.Concat(Enumerable.Range(1, 50).Select(k => "2000 P" + k + " Z T SAB 1")));
			try
			{
				var data = DataUtilities.ReadDataHist(path);
				Assert.Equal(51, data.firstStrat.Count);
				Assert.Equal(new[] { "P0" }, data.deuxiemeStrat[0]);
				Assert.Equal(new[] { "P0" }, data.troisiemeStrat[0][0]);
				Assert.Equal(new[] { "T" }, data.troisiemeStrat[50][0]);

				// Adding "2010 P0 Z" to the copy extends its second-level list for P0 while the
				// original keeps only P0, so the two objects do not share these lists.
				var copy = new HistogramData(data);
				copy.AddItem(DataUtilities.GetItemFromDataLine("2010 P0 Z T SAB 1", copy.StratificationVariables.ToList(),
					copy.CategoryVariables.ToList(), copy.Intervals.ToList()));
				Assert.Equal(new[] { "P0", "Z" }, copy.deuxiemeStrat[0]);
				Assert.Equal(new[] { "P0" }, data.deuxiemeStrat[0]);
			}
			finally
			{
				File.Delete(path);
			}
		}

		// End of the HistogramData group.

		[Fact]
		public void AverageGivesMeanAndPopulationStdPerGroupWithoutNaNForEqualValues()
		{
			var data = new HistogramData();
			// P1 has two rows for 2000: the first class holds 2 and 4, mean 3 and population
			// deviation sqrt(((2-3)² + (4-3)²) / 2) = 1; the equal 3.3 values must give 0, not
			// NaN.
			data.AddItem(Row("SAB", "P1", 2000, 2, 3.3f, 0.1f));
			data.AddItem(Row("SAB", "P1", 2000, 4, 3.3f, 0.1f));
			// P2 has a single row, so each of its deviations is 0.
			data.AddItem(Row("SAB", "P2", 2000, 7, 7, 7));
			// Averages are computed before any selection is set; selection then returns one
			// averaged item per plot.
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

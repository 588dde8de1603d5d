/*
 * Drives the line-graph windows end to end. Each test opens a LineGraphForm on sample run files,
 * lets the User helper answer the modal dialogs from a timer, then checks the GraphData built, the
 * menus, the saved files and the message boxes. Lower-level tests feed InputDataLine directly to
 * check reading, averaging and grid placement, and one test draws a graph into a bitmap to check
 * its pixels. Row and Deviations turn one year of a graph into a rounded string for comparison.
 * Tests that switch the language or the culture restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GPlot;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace LANTETIX.Tests
{
	// The windows' dialogs are modal for the whole program, so these tests run alone.
	[CollectionDefinition("Line graph windows", DisableParallelization = true)]
	public class LineGraphWindows
	{
	}

	[Collection("Line graph windows")]
	public class LineGraphTests
	{
		/// <summary>
		/// Resolves a sample under data/line-graphs in the test output folder; tests that only read
		/// a file use it in place.
		/// </summary>
		static string Sample(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "line-graphs", name);
		}

		/// <summary>
		/// Copies samples into a new, uniquely named folder and returns the copies' full paths in
		/// the given order. Averaging writes an _average_tempfile beside the first input, so it
		/// never writes into the shared sample folder.
		/// </summary>
		static List<string> TempCopy(params string[] names)
		{
			string dir = Path.Combine(Path.GetTempPath(), "lines-" + Guid.NewGuid());
			Directory.CreateDirectory(dir);
			foreach (string n in names)
				File.Copy(Sample(n), Path.Combine(dir, n));
			return names.Select(n => Path.Combine(dir, n)).ToList();
		}

		/// <summary>
		/// Searches the whole control tree by name and takes the first match; an absent name throws
		/// and fails the test at that step.
		/// </summary>
		static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Reads a private menu field from the form's own type, falling back to its base type when
		/// the form's class does not declare the field.
		/// </summary>
		static ToolStripMenuItem Menu(Form form, string name)
		{
			return (ToolStripMenuItem)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.GetValue(form)
				?? (ToolStripMenuItem)form.GetType().BaseType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// Answers the dialogs of a line graph as a user would: in SelectVariableForm types the
		/// title, moves the given variables to Selected, ticks the given outputs and presses the
		/// given button; in LineInputParmsForm keeps the first stratum, Plot_ID and plot and ticks
		/// the given categories; presses OK in the other dialogs and closes message boxes, keeping
		/// their texts.
		/// </summary>
		sealed class User : IDisposable
		{
			/// <summary>
			/// A Windows Forms timer ticks through the message loop, which a modal ShowDialog keeps
			/// running. The handler can therefore answer a dialog while the code that opened it is
			/// still blocked.
			/// </summary>
			readonly Timer timer = new Timer { Interval = 100 };
			/// <summary>
			/// A form stays open for a while after its button is pressed, so each form is answered
			/// only once.
			/// </summary>
			readonly HashSet<Form> answered = new HashSet<Form>();
			/// <summary>
			/// Holds the texts of the closed message boxes, in order; a box whose text field cannot
			/// be read adds null.
			/// </summary>
			public readonly List<string> Messages = new List<string>();
			/// <summary>
			/// Holds one entry per SelectVariableForm shown, as 'available | categories | outputs',
			/// e.g. 'Scenario,Plot_ID,Plot_Nb | Species | BasalArea,Density'; its count tells how
			/// often the dialog appeared.
			/// </summary>
			public readonly List<string> Offered = new List<string>();
			/// <summary>
			/// 'Cancel' closes the dialog without pressing a button, 'Back' presses lineBtnBack,
			/// and any other value presses lineBtnOK.
			/// </summary>
			public string Button = "Ok";
			/// <summary>
			/// Is called for any other visible form, such as the parameter, error-bar or print
			/// dialogs; while it is null those forms are left open.
			/// </summary>
			public Action<Form> OtherDialog;

			public User(string[] variables, string[] outputs = null, string[] categories = null)
			{
				timer.Tick += (s, e) =>
				{
					// The list is copied first because closing a form changes OpenForms during the
					// loop.
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					{
						if (!f.Visible || f is GraphForm || answered.Contains(f))
							continue;
						answered.Add(f);
						if (f is SelectVariableForm)
						{
							var available = Find<ListBox>(f, "stratVarListBox");
							var outputList = Find<CheckedListBox>(f, "outputVarCheckListBox");
							Offered.Add(string.Join(",", available.Items.Cast<object>()) + " | " + string.Join(",", Find<ComboBox>(f, "categVarComboBox").Items.Cast<object>())
								+ " | " + string.Join(",", outputList.Items.Cast<object>()));
							Find<TextBox>(f, "graphicTitleBox").Text = "My graph";
							// Each variable is moved on its own: it is selected in the available
							// list, then the move button is pressed.
							foreach (string v in variables)
							{
								available.SelectedItem = v;
								Find<Button>(f, "StartVarAvToSelectButton").PerformClick();
							}
							// IndexOf gives -1 for an output that is not offered, and
							// SetItemChecked then throws.
							foreach (string o in outputs ?? new string[0])
								outputList.SetItemChecked(outputList.Items.IndexOf(o), true);
							if (Button == "Cancel")
								f.Close();
							else
								Find<Button>(f, Button == "Back" ? "lineBtnBack" : "lineBtnOK").PerformClick();
						}
						else if (f is LineInputParmsForm)
						{
							var list = Find<CheckedListBox>(f, "checkedListBox1");
							foreach (string c in categories ?? new string[0])
							{
								list.SetItemChecked(list.Items.IndexOf(c), true);
								// Each category is also made the selected item, as a click would
								// do.
								list.SelectedIndex = list.Items.IndexOf(c);
							}
							Find<Button>(f, "lineBtnOK").PerformClick();
						}
						else if (f.GetType().Name == "MessageBoxForm")
						{
							// The box is matched by its type name, and its text is read from the
							// private msgbox_text field by reflection.
							Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
							f.Close();
						}
						else if (OtherDialog != null)
						{
							OtherDialog(f);
						}
					}
				};
				timer.Start();
			}

			public void Dispose()
			{
				timer.Dispose();
			}
		}

		/// <summary>
		/// The constructor loads the data and shows its dialogs itself, so a User must already be
		/// listening when it is called.
		/// </summary>
		static LineGraphForm Open(GraphDetails.GraphTypeParameter param, GraphDetails.GraphTypeComputation computation, List<string> files)
		{
			// As the main window's newGraphForm builds it.
			return new LineGraphForm(param, files, null, computation, null);
		}

		/// <summary>
		/// Formats one year's values without the Year column (column 0), rounded to three places.
		/// The row is year − YearMin, so with YearMin 2000 the year 2005 reads row 5, even on a
		/// five-year grid.
		/// </summary>
		static string Row(GraphData d, int year)
		{
			int r = year - d.YearMin;
			return string.Join(" ", Enumerable.Range(1, d.DataItems.GetLength(1) - 1).Select(c => Math.Round(d.DataItems[r, c], 3)));
		}

		/// <summary>
		/// Works like Row but over every column, because Deviations holds one column per series and
		/// no Year column.
		/// </summary>
		static string Deviations(GraphData d, int year)
		{
			int r = year - d.YearMin;
			return string.Join(" ", Enumerable.Range(0, d.Deviations.GetLength(1)).Select(c => Math.Round(d.Deviations[r, c], 3)));
		}

		[Fact]
		public void SimpleSingleGraphShowsTheChosenVariablesWithTheirMenus()
		{
			using (var user = new User(new[] { "BasalArea", "Density", "Volume" }))
			using (var form = Open(GraphDetails.GraphTypeParameter.simpleGraph, GraphDetails.GraphTypeComputation.Default, new List<string> { Sample("simple_run1.txt") }))
			{
				Assert.Equal(GraphForm.DataLoadStatusType.Ok, form.DataLoadStatus);
				// A simple file offers only its variables; the category and output parts are
				// empty.
				Assert.Equal("BasalArea,Density,Volume,MeanDBH |  | ", user.Offered.Single());
				var d = form.GraphData;
				Assert.Equal("simple_run1.txt", form.Text);
				Assert.Equal("My graph", d.Details.Title);
				Assert.Equal(GraphDetails.GraphTypeType.Line, d.Details.GraphType);
				Assert.Equal(new[] { "Year", "BasalArea", "Density", "Volume" }, d.Details.Items.Select(i => i.LabelName));
				Assert.Equal(11, d.GetDataRowCount);
				Assert.Equal("12 1500 80", Row(d, 2000));
				Assert.Equal(new[] { 1, 2, 4, 3 }, d.IntegerDigitsCountLine.Take(4));
				// The pattern and color menus hold one item per chosen variable, without Year.
				Assert.Equal(new[] { "BasalArea", "Density", "Volume" }, Menu(form, "graphLinePatternsTsItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal(new[] { "BasalArea", "Density", "Volume" }, Menu(form, "graphColorsTsItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Empty(user.Messages);
			}
		}

		[Fact]
		public void SimpleAverageGraphMergesTheRunsAndGivesMeansWithErrorBars()
		{
			var files = TempCopy("simple_run1.txt", "simple_run2.txt", "simple_run3.txt");
			// French is loaded so that the menu text below checks the translation; English is
			// restored in finally.
			Languages.LoadLabelsByLanguage("Français");
			try
			{
				using (var user = new User(new[] { "BasalArea", "Volume" }))
				using (var form = Open(GraphDetails.GraphTypeParameter.simpleGraph, GraphDetails.GraphTypeComputation.Average, files))
				{
					Assert.Equal(GraphForm.DataLoadStatusType.Ok, form.DataLoadStatus);
					// Averaging writes the merged data beside the first copy, and the window takes
					// the name of that merged file.
					Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(files[0]), "simple_run1_average_tempfile.txt")));
					Assert.Equal("simple_run1_average.txt", form.Text);
					Assert.Equal("13 83", Row(form.GraphData, 2000));
					Assert.Equal("0.816 2.449", Deviations(form.GraphData, 2000));

					// Action > Manage error bars > Show error bars, preset "All"
					Assert.Equal("Afficher les barres d'erreur", Menu(form, "showErrorBarsToolStripMenuItem").Text);
					user.OtherDialog = f =>
					{
						Find<ComboBox>(f, "comboBox1").SelectedIndex = 1;
						Find<Button>(f, "btnOK").PerformClick();
					};
					// PerformClick opens the error-bars dialog, which OtherDialog answers.
					// ErrorBarsYear then holds the eleven years 2000 to 2010.
					Menu(form, "showErrorBarsToolStripMenuItem").PerformClick();
					Assert.True(form.GraphData.ShowErrorBars);
					Assert.Equal(Enumerable.Range(2000, 11), form.GraphData.ErrorBarsYear);
				}
			}
			finally
			{
				Languages.LoadLabelsByLanguage("English");
			}
		}

		[Fact]
		public void StratifiedSingleGraphHasOneLinePerSpeciesOnTheTimeStepGrid()
		{
			using (var user = new User(new[] { "Scenario", "Plot_ID", "Plot_Nb" }, new[] { "BasalArea" }, new[] { "ABBA", "PIGL", "BEPA" }))
			using (var form = Open(GraphDetails.GraphTypeParameter.stratifiedGraph, GraphDetails.GraphTypeComputation.Default, new List<string> { Sample("strat_run1.txt") }))
			{
				Assert.Equal(GraphForm.DataLoadStatusType.Ok, form.DataLoadStatus);
				Assert.Equal("Scenario,Plot_ID,Plot_Nb | Species | BasalArea,Density", user.Offered.Single());
				var d = form.GraphData;
				Assert.Equal("BasalArea", d.VarName);
				// With YrsIntrvls 5, values sit only on 2000, 2005, … 2020, and a year between
				// steps such as 2001 reads zeros.
				Assert.Equal(5, d.YrsIntrvls);
				Assert.Equal(new[] { "Year", "ABBA", "PIGL", "BEPA" }, d.Details.Items.Select(i => i.LabelName));
				Assert.Equal("2.1 3.1 4.1", Row(d, 2000));
				Assert.Equal("0 0 0", Row(d, 2001));
				Assert.Equal("3.3 5.5 7.7", Row(d, 2020));
			}
		}

		[Fact]
		public void StratifiedAverageGraphGivesMeansAndDeviationsPerSpecies()
		{
			var files = TempCopy("strat_run1.txt", "strat_run2.txt");
			using (var user = new User(new[] { "Scenario", "Plot_ID", "Plot_Nb" }, new[] { "BasalArea" }, new[] { "ABBA", "PIGL", "BEPA" }))
			using (var form = Open(GraphDetails.GraphTypeParameter.stratifiedGraph, GraphDetails.GraphTypeComputation.Average, files))
			{
				Assert.Equal(GraphForm.DataLoadStatusType.Ok, form.DataLoadStatus);
				Assert.Equal("2.3 3.3 4.3", Row(form.GraphData, 2000));
				Assert.Equal("3.5 5.7 7.9", Row(form.GraphData, 2020));
				// Holds one deviation per species for 2010.
				Assert.Equal("0.2 0.2 0.2", Deviations(form.GraphData, 2010));
			}
		}

		[Fact]
		public void StratifiedGraphWithoutCategoryPlotsTheOutputsSingleOrAveraged()
		{
			// The same User answers both windows, and Offered is checked before the second window
			// opens.
			using (var user = new User(new[] { "Scenario", "Plot_ID" }, new[] { "BasalArea", "Density", "Volume" }))
			{
				using (var single = Open(GraphDetails.GraphTypeParameter.stratifiedGraph, GraphDetails.GraphTypeComputation.Default, new List<string> { Sample("stratnocat_run1.txt") }))
				{
					Assert.Equal(GraphForm.DataLoadStatusType.Ok, single.DataLoadStatus);
					Assert.Equal("Scenario,Plot_ID |  | BasalArea,Density,Volume", user.Offered.Single());
					Assert.Equal(2000, single.GraphData.YearMin);
					Assert.Equal(2020, single.GraphData.YearMax);
					Assert.Equal("10 1200 60", Row(single.GraphData, 2000));
					Assert.Equal("13.2 1040 84", Row(single.GraphData, 2020));
				}
				// The averaged window works on copies, so its temp file goes to a new folder.
				var files = TempCopy("stratnocat_run1.txt", "stratnocat_run2.txt");
				using (var average = Open(GraphDetails.GraphTypeParameter.stratifiedGraph, GraphDetails.GraphTypeComputation.Average, files))
				{
					Assert.Equal(GraphForm.DataLoadStatusType.Ok, average.DataLoadStatus);
					Assert.Equal("10.25 1190 61", Row(average.GraphData, 2000));
					Assert.Equal("0.25 10 1", Deviations(average.GraphData, 2000));
				}
			}
		}

		[Fact]
		public void SavedGraphReopensWithItsSettings()
		{
			// The file takes the line-graph extension, which GetGraphTypeFromFileName later uses
			// to tell the graph type.
			string file = Path.Combine(Path.GetTempPath(), "lines-" + Guid.NewGuid() + GraphDataFile.lineGraphExt);
			using (var user = new User(new[] { "BasalArea", "Density" }))
			using (var form = Open(GraphDetails.GraphTypeParameter.simpleGraph, GraphDetails.GraphTypeComputation.Default, new List<string> { Sample("simple_run1.txt") }))
			{
				// Settings changed after loading must survive the save and the reload.
				form.GraphData.Details.Items[2].LineStyle = 3;
				form.GraphData.Details.Items[1].TraceColor = Color.Orange;
				Assert.Equal("GPlot Line Graphs (*.gplotline)|*.gplotline", GraphDataFile.CreateSaveFileDialog(form.GraphData.Details.GraphType).Filter);
				form.SaveGraphData(file);
			}
			Assert.Equal(GraphDetails.GraphTypeType.Line, GraphForm.GetGraphTypeFromFileName(file));
			// The reopening window is given no variables, and an empty Messages list shows that
			// the reload raised no message box.
			using (var user = new User(new string[0]))
			using (var reopened = new LineGraphForm(file))
			{
				var d = reopened.GraphData;
				Assert.Equal("simple_run1.txt", reopened.Text);
				Assert.Equal("My graph", d.Details.Title);
				Assert.Equal("12 1500", Row(d, 2000));
				Assert.Equal(3, d.Details.Items[2].LineStyle);
				// Colors are compared by ARGB because Color equality also compares whether a color
				// is named, and Color.Orange is a named color.
				Assert.Equal(Color.Orange.ToArgb(), d.Details.Items[1].TraceColor.ToArgb());
				// Two series were saved, so the pattern menu has two items.
				Assert.Equal(2, Menu(reopened, "graphLinePatternsTsItem").DropDownItems.Count);
				Assert.Empty(user.Messages);
			}
		}

		/// <summary>
		/// This serializable type is not a graph. Its OnDeserialized callback sets Built, so Built
		/// stays false unless an instance is rebuilt from a stream.
		/// </summary>
		[Serializable]
		public class NotAGraph
		{
			public static bool Built;

			[OnDeserialized]
			void Done(StreamingContext c)
			{
				Built = true;
			}
		}

		// A graph file is read as a graph only: any other type in it is refused before it is built.
		[Fact]
		public void OpeningAFileThatHoldsNoGraphBuildsNoOtherObject()
		{
			string file = Path.Combine(Path.GetTempPath(), "lines-" + Guid.NewGuid() + GraphDataFile.lineGraphExt);
			// The file has the graph extension but holds only a NotAGraph.
			using (var fs = File.Create(file))
				new BinaryFormatter().Serialize(fs, new NotAGraph());
			using (var user = new User(new string[0]))
			using (var reopened = new LineGraphForm(file))
			{
				Assert.False(NotAGraph.Built);
				// Exactly one message box reports the refused file.
				Assert.Single(user.Messages);
			}
		}

		[Fact]
		public void ChangeGraphParametersAndSelectVariablesUpdateTheOpenGraph()
		{
			using (var user = new User(new[] { "BasalArea", "Density" }))
			using (var form = Open(GraphDetails.GraphTypeParameter.simpleGraph, GraphDetails.GraphTypeComputation.Default, new List<string> { Sample("simple_run1.txt") }))
			{
				// OtherDialog answers the Change graph parameters dialog.
				user.OtherDialog = f =>
				{
					// Rows past the selected series get unselected items.
					Assert.False(Find<TextBox>(f, "tbDescY3").Enabled);
					Find<TextBox>(f, "tbTitle").Text = "Other title";
					// The Y intervals box ends up in Details.TicksY.
					Find<NumericUpDown>(f, "udIntervalsY").Value = 4;
					Find<Button>(f, "graphdetBtnOK").PerformClick();
				};
				Menu(form, "graphChangeGraphParametersTsItem").PerformClick();
				Assert.Equal("Other title", form.GraphData.Details.Title);
				Assert.Equal(4, form.GraphData.Details.TicksY);

				user.OtherDialog = null;
				// Select variables opens the selection dialog again, so Offered grows to two. The
				// User picks the same variables, so the title and the graph type stay as they
				// were.
				Menu(form, "graphSelectvariablesTsItem").PerformClick();
				Assert.Equal(2, user.Offered.Count);
				Assert.Equal("simple_run1.txt", form.Text);
				Assert.Equal(GraphDetails.GraphTypeType.Line, form.GraphData.Details.GraphType);
				Assert.Equal(new[] { "Year", "BasalArea", "Density" }, form.GraphData.Details.Items.Select(i => i.LabelName));
			}
		}

		[Fact]
		public void ReadDataFileAnswersBackCancelAndInvalidFiles()
		{
			// ReadDataFile is called directly. It returns -1 for Back or a refused file, -2 for
			// Cancel, and 1 once the file is read, as in the next test.
			var param = GraphDetails.GraphTypeParameter.stratifiedGraph;
			using (var user = new User(new[] { "Scenario" }, new[] { "BasalArea" }) { Button = "Back" })
			{
				Assert.Equal(-1, GraphDataFile.ReadDataFile(ref param, Sample("stratnocat_run1.txt"), new InputDataLine(), null, null));
				// no '&' column: the graph becomes a stratified graph without category
				Assert.Equal(GraphDetails.GraphTypeParameter.stratGraphNOcateg, param);

				user.Button = "Cancel";
				// param keeps stratGraphNOcateg from the call above.
				Assert.Equal(-2, GraphDataFile.ReadDataFile(ref param, Sample("stratnocat_run1.txt"), new InputDataLine(), null, null));

				// After the reset, a file with no stratification column is read: a message box
				// appears and no selection dialog opens, so Offered stays at the two entries from
				// the calls above.
				param = GraphDetails.GraphTypeParameter.stratifiedGraph;
				Assert.Equal(-1, GraphDataFile.ReadDataFile(ref param, Sample("simple_run1.txt"), new InputDataLine(), null, null));
				Assert.Contains(user.Messages, m => m.Contains("has no stratification variable"));
				Assert.Equal(2, user.Offered.Count);
			}
			using (var user = new User(new[] { "BasalArea" }))
			using (var form = Open(GraphDetails.GraphTypeParameter.simpleGraph, GraphDetails.GraphTypeComputation.Default, new List<string> { Sample("missing.txt") }))
			{
				Assert.Equal(GraphForm.DataLoadStatusType.Error, form.DataLoadStatus);
				Assert.Single(user.Messages);
			}
		}

		[Fact]
		public void ReadDataFileSkipsShortLinesAndReadsMissingValuesAsTheSentinel()
		{
			string file = Path.Combine(Path.GetTempPath(), "lines-" + Guid.NewGuid() + ".txt");
			// The text holds a header, a row with a missing value ('***'), a row with too few
			// fields, an empty line and a row separated by spaces.
			File.WriteAllText(file, "Year\tBasalArea\tVolume\n2000\t1.5\t***\n2001\t2\n\n2002 2.5 7\n");
			var param = GraphDetails.GraphTypeParameter.simpleGraph;
			var data = new InputDataLine();
			using (var user = new User(new[] { "BasalArea", "Volume" }))
				Assert.Equal(1, GraphDataFile.ReadDataFile(ref param, file, data, null, null));
			Assert.Equal("Year", data.TimeVariable);
			Assert.Equal(new[] { "BasalArea", "Volume" }, data.VarNameList);
			// The short 2001 row and the empty line are skipped, and the space-separated 2002 row
			// is read.
			Assert.Equal(new[] { 2000, 2002 }, data.Item2List.Select(i => i.year));
			// '***' reads as int.MinValue, the missing-value sentinel.
			Assert.Equal(int.MinValue, data.Item2List[0].var2);
			Assert.Equal(7, data.Item2List[1].var2);
		}

		[Fact]
		public void SimpleAverageTakesEachMeanOverTheRunsThatHoldTheVariable()
		{
			var data = new InputDataLine();
			// Three runs give the same year, and int.MinValue marks a value that a run lacks.
			data.AddItem2(new InputDataLine.Item2 { year = 2000, var1 = 10, var2 = int.MinValue });
			data.AddItem2(new InputDataLine.Item2 { year = 2000, var1 = 20, var2 = 4 });
			data.AddItem2(new InputDataLine.Item2 { year = 2000, var1 = int.MinValue, var2 = 6 });
			// Worked example: var1 averages only 10 and 20, giving 15 with deviation sqrt((25 +
			// 25) / 2) = 5, where the count is the two runs that hold the value. var2 averages 4
			// and 6 to 5 with deviation 1, var3 is absent from every run and stays int.MinValue,
			// and the three rows merge into one.
			data.ComputeSimpleAverage();
			var item = data.Item2List.Single();
			Assert.Equal(15, item.var1);
			Assert.Equal(5, item.var2);
			Assert.Equal(5, item.stddev1);
			Assert.Equal(1, item.stddev2);
			Assert.Equal(int.MinValue, item.var3);
		}

		/// <summary>
		/// Builds one stratified item for scenario Control and Plot_ID P01 with the given plot,
		/// species, year and value.
		/// </summary>
		static InputDataLine.Item Item(string plot, string species, int year, double value)
		{
			return new InputDataLine.Item { ThirdStratVar = "Control", Plot_ID = "P01", plot = plot, species = species, year = year, var = value };
		}

		[Fact]
		public void StratifiedAverageAfterALookupGivesTheMeans()
		{
			var data = new InputDataLine { TimeVariable = "Year" };
			data.AddItem(Item("1", "ABBA", 2000, 2));
			data.AddItem(Item("1", "ABBA", 2000, 4));
			// The lookup runs before ComputeStratifiedAverage, and the means below must not be
			// affected by it.
			Assert.Equal(new[] { "Control" }, data.GetThirdStratList());
			data.ComputeStratifiedAverage();
			var d = data.GetGraphData("Control", "P01", new List<string> { "1" }, new List<string> { "ABBA" }, GraphDetails.GraphTypeComputation.Average);
			// Worked example: 2 and 4 average to 3, and their deviation is sqrt((1 + 1) / 2) = 1.
			Assert.Equal("3", Row(d, 2000));
			Assert.Equal("1", Deviations(d, 2000));
		}

		[Fact]
		public void StratifiedGraphOfTwoPlotsKeepsTheDataOfTheSecondPlot()
		{
			var data = new InputDataLine { TimeVariable = "Year" };
			data.AddItem(Item("1", "ABBA", 2000, 1));
			data.AddItem(Item("1", "PIGL", 2000, 2));
			data.AddItem(Item("2", "ABBA", 2005, 3));
			data.AddItem(Item("2", "PIGL", 2005, 4));
			// Plot 1 fills 2000 and plot 2 fills 2005, and both plots' rows end up in the graph.
			var d = data.GetGraphData("Control", "P01", new List<string> { "1", "2" }, new List<string> { "ABBA", "PIGL" }, GraphDetails.GraphTypeComputation.Default);
			Assert.Equal("1 2", Row(d, 2000));
			Assert.Equal("3 4", Row(d, 2005));
		}

		[Fact]
		public void SimpleGraphWithAFiveYearStepPutsEachDeviationOnItsYear()
		{
			var data = new InputDataLine { TimeVariable = "Year", VarNameList = new List<string> { "BasalArea" } };
			data.AddItem2(new InputDataLine.Item2 { year = 2000, var1 = 1, stddev1 = 0.1 });
			data.AddItem2(new InputDataLine.Item2 { year = 2005, var1 = 2, stddev1 = 0.2 });
			data.AddItem2(new InputDataLine.Item2 { year = 2010, var1 = 3, stddev1 = 0.3 });
			// YrsIntrvls comes out as 5 from the spacing of the years, and each deviation sits on
			// the row year − 2000 of its own year.
			var d = data.GetSimpleGraphData(GraphDetails.GraphTypeComputation.Average);
			Assert.Equal(5, d.YrsIntrvls);
			Assert.Equal("2", Row(d, 2005));
			Assert.Equal("0.2", Deviations(d, 2005));
			Assert.Equal("0.3", Deviations(d, 2010));
		}

		// A missing value in the first data row leaves out that point only, not the series.
		[Fact]
		public void MissingValueInTheFirstRowKeepsEveryChosenSeries()
		{
			string dir = Path.Combine(Path.GetTempPath(), "lines-" + Guid.NewGuid());
			Directory.CreateDirectory(dir);
			string simple = Path.Combine(dir, "simple.txt"), strat = Path.Combine(dir, "strat.txt");
			// In both files Volume is missing ('***') only in the 2000 row.
			File.WriteAllText(simple, "Year\tBasalArea\tVolume\n2000\t1.5\t***\n2001\t2\t7\n");
			File.WriteAllText(strat, "Year\tScenario$\tPlot_ID$\tBasalArea\tVolume\n2000\tControl\tP01\t1.5\t***\n2001\tControl\tP01\t2\t7\n");
			using (var user = new User(new[] { "BasalArea", "Volume" }))
			using (var form = Open(GraphDetails.GraphTypeParameter.simpleGraph, GraphDetails.GraphTypeComputation.Default, new List<string> { simple }))
			{
				Assert.Equal(GraphForm.DataLoadStatusType.Ok, form.DataLoadStatus);
				// Volume is still a series: the 2001 row shows both values and no message box
				// appears.
				Assert.Equal("2 7", Row(form.GraphData, 2001));
				Assert.Empty(user.Messages);
			}
			using (var user = new User(new[] { "Scenario", "Plot_ID" }, new[] { "BasalArea", "Volume" }))
			using (var form = Open(GraphDetails.GraphTypeParameter.stratifiedGraph, GraphDetails.GraphTypeComputation.Default, new List<string> { strat }))
			{
				Assert.Equal(GraphForm.DataLoadStatusType.Ok, form.DataLoadStatus);
				Assert.Equal("2 7", Row(form.GraphData, 2001));
				Assert.Empty(user.Messages);
			}
		}

		[Fact]
		public void LineGraphSkipsOffGridRowsAndMissingValues()
		{
			// Builds a graph of one series over 2000–2004 on a two-year step, so the years on the
			// grid are 2000, 2002 and 2004.
			var d = new GraphData();
			d.AllocateDataLabels(2);
			d.Details.Items[1].Selected = true;
			d.Details.Items[1].TraceColor = Color.Red;
			d.AllocateDataItems(5, 2);
			d.YearMin = 2000;
			d.YearMax = 2004;
			d.YrsIntrvls = 2;
			// Worked example: 2000 and 2002 both hold 10, so the line between them is flat. The
			// zeros at 2001 and 2003 are off the grid and must not pull it down, and 2004 holds
			// the missing-value sentinel, so no segment goes there.
			double[] values = { 10, 0, 10, 0, int.MinValue };
			for (int r = 0; r < 5; r++)
			{
				d.DataItems[r, 0] = 2000 + r;
				d.DataItems[r, 1] = values[r];
			}
			using (var bitmap = new Bitmap(400, 300))
			using (var g = Graphics.FromImage(bitmap))
			using (var form = new Form())
			using (var graph = new LineGraph(form))
			{
				graph.DrawGraphic(g, new Rectangle(0, 0, 400, 300), d);
				// The line joins 2000 and 2002 at the middle of the scale (10 ± 1) and nothing
				// red is drawn below it in the plot.
				var red = new List<Point>();
				// Collects pixels whose red exceeds both green and blue by more than 60. A flat
				// line gives a vertical spread of at most 3 pixels.
				for (int x = 150; x < 400; x++)
					for (int y = 0; y < 240; y++)
					{
						Color c = bitmap.GetPixel(x, y);
						if (c.R > c.G + 60 && c.R > c.B + 60)
							red.Add(new Point(x, y));
					}
				Assert.NotEmpty(red);
				Assert.True(red.Max(p => p.Y) - red.Min(p => p.Y) <= 3);
			}
		}

		// Change graph parameters: a scale that is no number keeps the dialog open and changes nothing.
		// (The buttons are pressed after the timer's tick, so that it can close the message box.)
		[Fact]
		public void GraphParametersRefuseAScaleThatIsNoNumber()
		{
			using (var user = new User(new[] { "BasalArea" }))
			using (var form = Open(GraphDetails.GraphTypeParameter.simpleGraph, GraphDetails.GraphTypeComputation.Default, new List<string> { Sample("simple_run1.txt") }))
			{
				// Records whether the dialog was still visible after the refused OK.
				bool open = false;
				user.OtherDialog = f =>
				{
					Find<CheckBox>(f, "chkScaleAutoY1").Checked = false;
					Find<TextBox>(f, "tbScaleMinY1").Text = "abc";
					f.BeginInvoke((Action)(() =>
					{
						Find<Button>(f, "graphdetBtnOK").PerformClick();
						open = f.Visible;
						Find<Button>(f, "graphdetBtnCancel").PerformClick();
					}));
				};
				Menu(form, "graphChangeGraphParametersTsItem").PerformClick();
				Assert.True(open);
				Assert.Equal(new[] { "Please put only numbers" }, user.Messages);
				// AutoScaling is still true, so the unticked box was not applied.
				Assert.True(form.GraphData.Details.Items[1].AutoScaling);
			}
		}

		// Print options (as Print > Options opens them) in a comma-decimal culture: X and Y are
		// shown and read with the dot the key filter lets through, and an OK refused for an empty
		// Y leaves the sizes as they were when the dialog is then cancelled.
		[Fact]
		public void PrintOptionsReadADotAndChangeNothingUntilOkSucceeds()
		{
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				// Height 1 and X 2.5 must survive the refused first attempt.
				var settings = new PrintProperties { Height = 1, Width = 1, X = 2.5, Position = 1 };
				var shown = new List<string>();
				using (var user = new User(new string[0]))
				{
					user.OtherDialog = f =>
					{
						// Records how X is shown on entry; under de-DE a comma would appear if the
						// culture were used.
						shown.Add(Find<TextBox>(f, "textBox1").Text);
						// The value 80 here becomes Height 0.8.
						Find<NumericUpDown>(f, "numericUpDown1").Value = 80;
						Find<TextBox>(f, "textBox1").Text = "12.5";
						// In the first dialog an empty Y makes OK fail with a message, and the
						// dialog is then cancelled. In the second dialog Y is 3 and OK succeeds.
						Find<TextBox>(f, "textBox2").Text = shown.Count == 1 ? "" : "3";
						f.BeginInvoke((Action)(() =>
						{
							Find<Button>(f, "printformBtnOK").PerformClick();
							// Cancel is pressed only when the OK was refused and the dialog still
							// shows.
							if (f.Visible)
								Find<Button>(f, "printformBtnCancel").PerformClick();
						}));
					};
					using (var dialog = new PrintForm(settings))
						dialog.ShowDialog();
					Assert.Equal(new[] { "Please put only numbers" }, user.Messages);
					Assert.Equal(1, settings.Height);
					Assert.Equal(2.5, settings.X);
					using (var dialog = new PrintForm(settings))
						dialog.ShowDialog();
				}
				Assert.Equal(new[] { "2.5", "2.5" }, shown);
				Assert.Equal(0.8, settings.Height);
				Assert.Equal(12.5, settings.X);
				Assert.Equal(3, settings.Y);
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}
	}
}

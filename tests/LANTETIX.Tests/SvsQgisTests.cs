using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GPlot;
using Xunit;

namespace LANTETIX.Tests
{
	public class SvsQgisTests
	{
		private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "svs-qgis");

		/// <summary>
		/// Each call builds a separate Trees from the sample tree and plots info files, so a test
		/// can re-initialize one instance without touching another.
		/// </summary>
		private static Trees SampleTrees()
		{
			return new Trees(Path.Combine(Data, "treeDBH.txt"), Path.Combine(Data, "plotsInfo.txt"));
		}

		/// <summary>
		/// Writes the text to a fresh temporary file and returns its path; every caller deletes it
		/// in a finally block.
		/// </summary>
		private static string TempFile(string text)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text);
			return path;
		}

		private static string Stubs(string name)
		{
			return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", name));
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			// Single rather than First, so a name matching no control, or more than one, fails the
			// test instead of picking one silently.
			return (T)form.Controls.Find(name, true).Single();
		}

		// SVS Start, with the settings and years SVS Setup stores: the stand file of each year and their index
		// under SVS/ in the current folder, then the viewer (the stand-in) started on the index.
		[Fact]
		public void SvsStartWritesTheSampleStandFilesAndStartsTheViewer()
		{
			// Culture and current directory are process-wide, so they are saved here and put back
			// in finally.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			string cwd = Environment.CurrentDirectory;
			string dir = Path.Combine(Path.GetTempPath(), "svs-" + Guid.NewGuid().ToString("N"));
			string log = Path.Combine(dir, "winsvs.log");
			Directory.CreateDirectory(dir);
			try
			{
				// The stand files are compared exactly with the expected files, so number
				// formatting must not depend on the machine's culture.
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				// Start writes under SVS/ in the current directory, so pointing it at a fresh temp
				// folder keeps the output isolated and easy to delete.
				Environment.CurrentDirectory = dir;
				Environment.SetEnvironmentVariable("SVS_STANDIN_LOG", log);
				using (GPlotMainForm form = new GPlotMainForm(null))
				{
					// These fields carry what SVS Setup would have stored: viewer folder, tree
					// form file, tree data, and plot A number 1 with years 0, 5 and 10.
					form.SVSDirectory = Stubs("svs");
					form.initPathSVS = Path.Combine(Data, "forms.trf");
					form.simulationTrees = SampleTrees();
					form.infoTrees.Plot_ID = "A";
					form.infoTrees.Plot = 1;
					form.infoTrees.YearList.AddRange(new[] { 0, 5, 10 });
					form.SVSStartToolStripMenuItem1_Click(null, EventArgs.Empty);
				}
				foreach (int year in new[] { 0, 5, 10 })
				{
					// The expected files hold a <workspace> placeholder, because each stand file
					// embeds the tree form path, which lives in the sample data folder.
					string expected = File.ReadAllText(Path.Combine(Data, "expected", "Year" + year + ".SVS")).Replace("<workspace>", Data);
					Assert.Equal(expected, File.ReadAllText(Path.Combine(dir, "SVS", "Year" + year + ".SVS")));
				}
				for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).Contains("== done")); i++)
					Thread.Sleep(100);
				string[] stands = File.ReadAllLines(log).Where(l => l.StartsWith("STAND")).ToArray();
				// Takes the file= token of each STAND line and drops its five-character prefix, so
				// the viewer must have received relative paths with forward slashes, in year
				// order.
				Assert.Equal(new[] { "SVS/Year0.SVS", "SVS/Year5.SVS", "SVS/Year10.SVS" }, stands.Select(l => l.Split(' ').First(w => w.StartsWith("file=")).Substring(5)));
				Assert.All(stands, l => Assert.EndsWith("(found)", l));
			}
			finally
			{
				Environment.SetEnvironmentVariable("SVS_STANDIN_LOG", null);
				Environment.CurrentDirectory = cwd;
				Thread.CurrentThread.CurrentCulture = culture;
				Directory.Delete(dir, true);
			}
		}

		// QGIS Start, with the bin folder and project QGIS Setup stores: QGIS (the stand-in) opens the project.
		[Fact]
		public void QgisStartOpensTheChosenProject()
		{
			// GetTempFileName creates the file empty, so the polling ReadAllText below never fails
			// on a missing log before QGIS writes it.
			string log = Path.GetTempFileName();
			string project = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".qgs");
			File.WriteAllText(project, "<qgis projectname=\"Forest\"></qgis>");
			try
			{
				Environment.SetEnvironmentVariable("QGIS_STANDIN_LOG", log);
				using (GPlotMainForm form = new GPlotMainForm(null))
				{
					// The bin subfolder of the qgis stub, as QGIS Setup stores the program folder.
					form.QGISProgPath = Path.Combine(Stubs("qgis"), "bin");
					form.QGISProjectPath = project;
					form.QGISstartToolStripMenuItem_Click(null, EventArgs.Empty);
				}
				// Start does not wait for QGIS.
				for (int i = 0; i < 100 && !File.ReadAllText(log).Contains("PROJECT "); i++)
					Thread.Sleep(100);
				string text = File.ReadAllText(log);
				Assert.Contains("arg1=[--project]", text);
				Assert.Contains("PROJECT " + project + " (found", text);
			}
			finally
			{
				Environment.SetEnvironmentVariable("QGIS_STANDIN_LOG", null);
				File.Delete(log);
				File.Delete(project);
			}
		}

		// SVS Setup: the file dialog keeps the workspace's files, which the tree data is read from, and the
		// selection dialog offers what the plots info holds and keeps the chosen years.
		[Fact]
		public void SvsSetupReadsTheChosenFilesAndKeepsTheChosenYears()
		{
			Trees trees;
			using (SvsSetupForm_1 files = new SvsSetupForm_1())
			{
				files.Workspace = Data;
				files.Show();
				Find<TextBox>(files, "textBoxDirectory").Text = Data;
				Find<TextBox>(files, "textBoxTrfFile").Text = "forms.trf";
				Find<TextBox>(files, "textBoxPlotsInfos").Text = Path.Combine(Data, "plotsInfo.txt");
				Find<TextBox>(files, "textBoxTreeDBH").Text = Path.Combine(Data, "treeDBH.txt");
				Find<Button>(files, "buttonOK").PerformClick();
				Assert.Equal(DialogResult.OK, files.DialogResult);
				Assert.Equal(Path.Combine(Data, "forms.trf"), files.SelectedSVSFilePath);
				// Tree data is built from the files the dialog hands back, not from the text boxes
				// directly.
				trees = new Trees(files.TreeDBHfile, files.PlotsInfoFile);
			}
			SVSSetup.InfoTrees info = new SVSSetup.InfoTrees();
			using (SVSSetup form = new SVSSetup(trees, info))
			{
				form.Show();
				// Plot IDs, plot numbers and years come from the plots info file; years follow its
				// step, here 0, 5 and 10.
				Assert.Equal(new object[] { "A", "B" }, Find<ComboBox>(form, "comboBox3").Items.Cast<object>());
				Assert.Equal(new object[] { 1, 2 }, Find<ComboBox>(form, "comboBox1").Items.Cast<object>());
				Assert.Equal(new object[] { 0, 5, 10 }, Find<CheckedListBox>(form, "checkedListBox1").Items.Cast<object>());
				Assert.Equal(new object[] { "All", "None" }, Find<ComboBox>(form, "comboBox2").Items.Cast<object>());
				// Choosing "All" checks every year, which is why YearList ends up as 0, 5 and 10.
				Find<ComboBox>(form, "comboBox2").SelectedIndex = 0;
				Find<Button>(form, "svsBtnOk").PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			Assert.Equal("A", info.Plot_ID);
			Assert.Equal(1, info.Plot);
			Assert.Equal(new List<int> { 0, 5, 10 }, info.YearList);
		}

		// QGIS Setup: OK takes the folder and a project inside the workspace.
		[Fact]
		public void QgisSetupTakesTheFolderAndTheProjectOnOk()
		{
			using (QGISSetup form = new QGISSetup())
			{
				form.CurrentWorkspace = Data;
				form.Show();
				Find<TextBox>(form, "QGISDirTb").Text = "/opt/qgis";
				Find<TextBox>(form, "QGISProjectTb").Text = Path.Combine(Data, "project.qgs");
				Find<Button>(form, "QGISOkBtn").PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.Equal("/opt/qgis", form.SelectedDirPathQGISProg);
				Assert.Equal(Path.Combine(Data, "project.qgs"), form.SelectedFilePathQGISProject);
			}
		}

		// A year saved under an earlier step is not on the current list: it is skipped, not a crash.
		[Fact]
		public void SvsSetupSkipsSavedYearsOffTheStepGrid()
		{
			SVSSetup.InfoTrees info = new SVSSetup.InfoTrees();
			info.Plot_ID = "A";
			info.Plot = 1;
			// Year 3 is off the sample's 0, 5, 10 grid, so only 5 can come back checked.
			info.YearList.AddRange(new[] { 3, 5 });
			using (SVSSetup form = new SVSSetup(SampleTrees(), info))
			{
				form.Show();
				Assert.Equal(new object[] { 5 }, Find<CheckedListBox>(form, "checkedListBox1").CheckedItems.Cast<object>());
			}
		}

		// The saved Plot_ID is gone and C has no plot numbers: the dialog opens, and OK passes on the
		// saved selection instead of failing.
		[Fact]
		public void SvsSetupOkWithNoPlotNumberKeepsTheSavedSelection()
		{
			// One plot ID, C, whose only line has plot -999 and step 5; the saved ID A does not
			// appear.
			string plots = TempFile("Plot_ID Plot Years\nC -999 5\n");
			SVSSetup.InfoTrees info = new SVSSetup.InfoTrees();
			info.Plot_ID = "A";
			info.Plot = 1;
			info.YearList.AddRange(new[] { 0, 5 });
			try
			{
				using (SVSSetup form = new SVSSetup(new Trees(Path.Combine(Data, "treeDBH.txt"), plots), info))
				{
					form.Show();
					Find<Button>(form, "svsBtnOk").PerformClick();
					Assert.Equal(DialogResult.OK, form.DialogResult);
				}
				// With nothing valid to choose, OK leaves the saved plot ID and years unchanged.
				Assert.Equal("A", info.Plot_ID);
				Assert.Equal(new List<int> { 0, 5 }, info.YearList);
			}
			finally
			{
				File.Delete(plots);
			}
		}

		// A tree form file in a workspace subfolder, saved by an earlier setup, is kept on OK.
		[Fact]
		public void SvsSetupKeepsATreeFormFileInAWorkspaceSubfolder()
		{
			string ws = Path.Combine(Path.GetTempPath(), "ws-" + Guid.NewGuid().ToString("N"));
			string trf = Path.Combine(ws, "sub", "forms.trf");
			Directory.CreateDirectory(Path.GetDirectoryName(trf));
			File.WriteAllText(trf, "");
			File.WriteAllText(Path.Combine(ws, "data.txt"), "");
			try
			{
				using (SvsSetupForm_1 files = new SvsSetupForm_1())
				{
					files.Workspace = ws;
					files.SelectedSVSDirectory = ws;
					files.SelectedSVSFilePath = trf;
					// Both data files point at the same empty file; only the tree form path
					// matters here.
					files.SelectedPlotsInfoFile = files.SelectedSVStreeDBHFile = Path.Combine(ws, "data.txt");
					files.Show();
					// The text box shows the tree form file relative to the workspace,
					// sub/forms.trf, not the full path.
					Assert.Equal(Path.Combine("sub", "forms.trf"), Find<TextBox>(files, "textBoxTrfFile").Text);
					Find<Button>(files, "buttonOK").PerformClick();
					Assert.Equal(DialogResult.OK, files.DialogResult);
					Assert.Equal(trf, files.SelectedSVSFilePath);
				}
			}
			finally
			{
				Directory.Delete(ws, true);
			}
		}

		// A stand file written by SVS Start reads back with its trees and tree form file.
		[Fact]
		public void SvsStandFileReadsBackWithItsTreeForm()
		{
			string path = Path.GetTempFileName();
			try
			{
				// Builds the stand for plot A number 1 in year 5 and writes it; the space in the
				// tree form path checks that it survives the round trip.
				SampleTrees().GetSVSTrees("A", 1, 5, "/my ws/forms.trf").CreateFile(path);
				SVSTrees stand = new SVSTrees();
				stand.Initialize(path);
				Assert.Equal(3, stand.TreeNumber);
				Assert.Equal("/my ws/forms.trf", stand.TREEFORM);
			}
			finally
			{
				File.Delete(path);
			}
		}

		// Lookups describe the tree list given last; the tree table keeps the plot it was built for.
		[Fact]
		public void TreeLookupsFollowANewTreeListAndTheTableKeepsItsPlot()
		{
			Trees trees = SampleTrees();
			Assert.Contains("A", trees.GetPlot_IDList());
			// After re-initializing with plot B's trees, the plot ID list holds only B, so lookups
			// no longer see the sample file's other IDs.
			trees.Initialize(trees.GetTreeList("B"));
			Assert.Equal(new[] { "B" }, trees.GetPlot_IDList());
			// Built from a separate sample instance; the table reports plot 2 as asked, whatever
			// it holds.
			TBLTrees table = new TBLTrees(SampleTrees(), "A", 2, 5);
			Assert.Equal(2, table.Plot);
		}

		[Fact]
		public void PlotsInfoReaderKeepsFileOrderAndDefaultsOrRejectsTheStep()
		{
			string path = TempFile("Plot_ID Plot Years\n; comment\n\nZ\t2\t20\nZ -999 10\nY 1 6\n");
			string bad = TempFile("Plot_ID Plot Years\nA 1 10\nA -999 0\n");
			try
			{
				Dictionary<string, Dictionary<int, int>> infos = Trees.ReadPlotsInfoFile(path);
				Assert.Equal(new[] { "Z", "Y" }, infos.Keys);
				Assert.Equal(new Dictionary<int, int> { { 2, 20 }, { -999, 10 } }, infos["Z"]);
				Assert.Equal(new Dictionary<int, int> { { 1, 6 }, { -999, 1 } }, infos["Y"]);
				Assert.Throws<FormatException>(() => Trees.ReadPlotsInfoFile(bad));
			}
			finally
			{
				File.Delete(path);
				File.Delete(bad);
			}
		}

		[Fact]
		public void TreeReaderTakesColumnsByPositionAndRejectsShortLines()
		{
			string path = TempFile("header\n; comment\n\nP 3 100 5 7 2 1.5 2.5 0.5 2 1 0.8 0.4 3 4 ABBA\n");
			string plots = TempFile("Plot_ID Plot Years\nP 3 5\n");
			// A line of only eight columns is rejected with a FormatException rather than read
			// with missing values.
			string bad = TempFile("header\nP 3 100 5 7 2 1.5 2.5\n");
			try
			{
				Trees trees = new Trees(path, plots);
				Trees.Tree tree = trees.GetTreeList("P", 3, 5).Single();
				Assert.Equal(new object[] { 100f, 7, 2, 1.5f, 2.5f, 0.5f, 2f, 1f, 0.8f, 0.4f, 3f, 4f, "ABBA" },
					new object[] { tree.PlotArea, tree.TreeID, tree.Species, tree.DBH, tree.Height, tree.CrownBase, tree.CrownLength, tree.CrownWidth, tree.CrRatio, tree.CrRadius, tree.X_Pos, tree.Y_Pos, tree.SpecCode });
				Assert.Throws<FormatException>(() => new Trees(bad, plots));
			}
			finally
			{
				File.Delete(path);
				File.Delete(plots);
				File.Delete(bad);
			}
		}
	}
}

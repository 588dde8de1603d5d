/*
 * Tests the main window and its small dialogs: starting the built program with a project, opening
 * a project with its extension list, reading project files and comments, running the simulations,
 * and deleting average temp files when graphs close. It also covers the name, workspace,
 * file-selection, about and help windows. Most tests build a fresh temp folder, often from the
 * data/main-window sample project, and reach private handlers and fields through Click, Field or
 * reflection. Tests that change the language or the current folder set them back in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GPlot;
using Xunit;

namespace LANTETIX.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// Calls a private event handler by name with a null sender and empty args, the way a
		/// button click would, without showing the form.
		/// </summary>
		static void Click(Form form, string handler)
		{
			form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(form, new object[] { null, EventArgs.Empty });
		}

		static string NewFolder()
		{
			// Each call gives a new, empty folder with a unique name.
			string dir = Path.Combine(Path.GetTempPath(), "lantetix-mw-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "main-window");

		// A fresh workspace holding a copy of the sample project.
		static string SampleWorkspace()
		{
			string ws = NewFolder();
			foreach (string file in Directory.GetFiles(Data))
				File.Copy(file, Path.Combine(ws, Path.GetFileName(file)));
			// The workspace's extension list names one program, which opening the project turns
			// into a Run menu item.
			File.WriteAllText(Path.Combine(ws, "$Extensions_LANTETIX.txt"), "HelloExtension.exe\n");
			return ws;
		}

		static T Field<T>(object owner, string name)
		{
			// Reads an instance field by name, public or not.
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		[Fact]
		public void ProgramStartedWithAProjectOpensIt()
		{
			string ws = SampleWorkspace();
			var start = new ProcessStartInfo();
			// Under Mono the exe is run through the mono command with its path as the first
			// argument; elsewhere it is started directly.
			bool mono = Type.GetType("Mono.Runtime") != null;
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LANTETIX.exe");
			start.FileName = mono ? "mono" : exe;
			start.Arguments = (mono ? "\"" + exe + "\" " : "") + "\"" + Path.Combine(ws, "Demo.pro") + "\"";
			start.UseShellExecute = false;
			if (mono)
				start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process program = Process.Start(start))
			{
				try
				{
					// The project is read, then its results folder is made, before the project dialog shows.
					for (int i = 0; i < 300 && !Directory.Exists(Path.Combine(ws, "Demo_results")); i++)
						System.Threading.Thread.Sleep(100);
					// Polls for up to 30 s (300 × 100 ms), after which the program must still be
					// running, waiting on its project dialog.
					Assert.True(Directory.Exists(Path.Combine(ws, "Demo_results")));
					Assert.False(program.HasExited);
				}
				finally
				{
					// The program is killed so that its window does not outlive the test.
					if (!program.HasExited)
						program.Kill();
				}
			}
		}

		[Fact]
		public void MainWindowStartsInEnglishAndOpeningAProjectLoadsItsWorkspaceExtensions()
		{
			string ws = SampleWorkspace();
			using (var form = new GPlotMainForm(null))
			using (var timer = new Timer { Interval = 100 })
			{
				// No Default_LANTETIX.txt beside the test host: English, and the program folder as workspace.
				Assert.Equal("English", Languages.getInitLng());
				Assert.Equal(Application.StartupPath, form.workspacePath);

				// File > Open project... in another folder; the project dialog that follows is closed.
				timer.Tick += (s, e) => Application.OpenForms.OfType<SimFileFormData>().FirstOrDefault(f => f.Visible)?.Close();
				timer.Start();
				// launchParameter gives OpenProject the project path, so no file dialog has to be
				// answered.
				form.launchParameter = Path.Combine(ws, "Demo.pro");
				try
				{
					form.OpenProject();
				}
				finally
				{
					// Deletes the Default_LANTETIX.txt that opening leaves beside the program, so
					// later windows again start in English with the program folder as workspace.
					File.Delete(Path.Combine(Application.StartupPath, "Default_LANTETIX.txt"));
				}
				Assert.Equal(ws, form.workspacePath);
				var run = Field<ToolStripMenuItem>(form, "runToolStripMenuItem");
				Assert.True(run.Enabled);
				Assert.Equal("HelloExtension.exe", run.DropDownItems[0].Text);
				// The item's Name holds the extension's full path in the workspace, and its Text
				// holds the file name.
				Assert.Equal(Path.Combine(ws, "HelloExtension.exe"), run.DropDownItems[0].Name);
			}
		}

		[Fact]
		public void ProjectCommentsShowEachSimulationsComments()
		{
			string ws = SampleWorkspace();
			using (var form = new GPlotMainForm(null))
			{
				form.workspacePath = ws;
				form.projectName = "Demo.pro";
				// readProjectFile reads workspacePath/projectName into simDataTempList as five
				// entries per simulation: its name, its model, then its input, intermediate and
				// output files, each file ending in a newline.
				typeof(GPlotMainForm).GetMethod("readProjectFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
				Assert.Equal(new[] { "Sim1", "StandInModel.exe", "init_plots.txt\n", "thinning.txt\n", "Sim1_out\n",
					"Sim2", "StandInModel.exe", "init_plots.txt\ninit_species.csv\n", "", "Sim2_out\nSim2_trees\n" },
					Field<List<string>>(form, "simDataTempList"));

				form.UpdateCommentsForm();
				// Holds one comment list per simulation; only comments that have text are
				// compared.
				var view = Field<List<List<Comment>>>(form, "_viewCommentListList");
				Assert.Equal(2, view.Count);
				var written = view.SelectMany(list => list).Where(c => !string.IsNullOrEmpty(c.Text))
					.Select(c => c.SimulationName + " " + c.Component_Text + " " + c.Text).ToArray();
				Assert.Equal(new[] {
					"Sim1 StandInModel.exe Stand-in model used for tests under Mono",
					"Sim1 thinning.txt Thinning at year 10",
					"Sim2 init_species.csv Converted to init_species.txt by toText before the run" }, written);
			}
		}

		// A hand-written project that ends right after the output marker: no output name is sent to the model.
		[Fact]
		public void ProjectFileEndingAtTheOutputMarkerHasNoOutput()
		{
			string ws = NewFolder();
			// The project has simulation, intermediate and output markers and stops right after
			// the output marker.
			File.WriteAllText(Path.Combine(ws, "Bare.pro"), "#####Simulation#####\nSim1\nStandInModel.exe\ninit_plots.txt\n#######Inter########\n#######OutPut#######\n");
			using (var form = new GPlotMainForm(null))
			{
				form.workspacePath = ws;
				form.projectName = "Bare.pro";
				typeof(GPlotMainForm).GetMethod("readProjectFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
				// The empty intermediate and output sections each give an empty string.
				Assert.Equal(new[] { "Sim1", "StandInModel.exe", "init_plots.txt\n", "", "" }, Field<List<string>>(form, "simDataTempList"));
			}
		}

		[Fact]
		public void RunSimulationRunsEachModelInTheResultsFolder()
		{
			string ws = SampleWorkspace();
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInModel.exe"), Path.Combine(ws, "StandInModel.exe"));
			Directory.CreateDirectory(Path.Combine(ws, "Demo_results"));
			// The click returns before the runs end, so completion is known only from the trace
			// line, which sets this event.
			var completed = new System.Threading.ManualResetEvent(false);
			var log = new WindowLogTraceListener();
			log.OnWriteTrace += msg => { if (msg != null && msg.StartsWith("-All simulations are completed")) completed.Set(); };
			Trace.Listeners.Add(log);
			try
			{
				using (var form = new GPlotMainForm(null))
				{
					form.workspacePath = ws;
					form.projectName = "Demo.pro";
					// projFileName names the results folder the models run in.
					form.projFileName = "Demo_results";
					typeof(GPlotMainForm).GetMethod("readProjectFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
					form.startToolStripMenuItem_Click(null, EventArgs.Empty);
					Assert.True(completed.WaitOne(60000));
				}
			}
			finally
			{
				// The listener is removed so that later tests' traces do not reach it.
				Trace.Listeners.Remove(log);
			}
			// Each output name from the project gains .txt in the results folder.
			foreach (string output in new[] { "Sim1_out.txt", "Sim2_out.txt", "Sim2_trees.txt" })
				Assert.True(File.Exists(Path.Combine(ws, "Demo_results", output)), output);
			// init_species.csv went through toText: the CreateTextFile layout, sent to the model as a .txt
			Assert.Equal("\n 1 SAB 200 60 25\n 2 EPN 250 50 22", File.ReadAllText(Path.Combine(ws, "init_species.txt")).Replace("\r", ""));
		}

		// init_species.csv through the workbook reader: a cell left empty reads as null.
		[Fact]
		public void WorkbookCellLeftEmptyReadsAsNull()
		{
			string csv = Path.Combine(NewFolder(), "species.csv");
			File.WriteAllText(csv, "specCode,species\n1,\n");
			var sheet = new ExcelFile(csv);
			// Cells are 1-based with the header as row 1, so (2,1) is the specCode of the first
			// data row.
			Assert.Equal("1", sheet.GetCell(2, 1));
			Assert.Null(sheet.GetCell(2, 2));
		}

		// QGIS > Start and Extensions > Run start their program and give the window back while it runs.
		[Fact]
		public void QgisAndExtensionStartReturnWhileTheProgramRuns()
		{
			string bin = NewFolder();
			// Writes a shell script under the name the QGIS start handler looks for in
			// QGISProgPath. Each run sleeps 3 s, then appends one line to the .exits file.
			string program = Path.Combine(bin, "qgis-ltr.bat"), exits = program + ".exits";
			File.WriteAllText(program, "#!/bin/sh\nsleep 3\necho exited >> \"$0.exits\"\n");
			Process.Start("chmod", "+x " + program).WaitForExit();
			using (var form = new GPlotMainForm(null))
			{
				form.QGISProgPath = bin;
				form.QGISstartToolStripMenuItem_Click(null, EventArgs.Empty);
				// The extension handler takes the program path from the sender item's Name.
				form.EXTENSIONstartToolStripMenuItem_Click(new ToolStripMenuItem { Name = program }, EventArgs.Empty);
			}
			// Neither script has finished by the time both handlers have returned.
			Assert.False(File.Exists(exits));
			// Waits up to 10 s for both scripts to append their line.
			for (int i = 0; i < 100 && !(File.Exists(exits) && File.ReadAllLines(exits).Length == 2); i++)
				System.Threading.Thread.Sleep(100);
			Assert.Equal(2, File.ReadAllLines(exits).Length);
		}

		[Fact]
		public void ClosingAGraphDeletesOnlyItsOwnAverageFile()
		{
			string ws = NewFolder();
			string first = Path.Combine(ws, "Sim1_out.txt"), second = Path.Combine(ws, "Sim2_out.txt");
			string firstTemp = Path.Combine(ws, "Sim1_out_average_tempfile.txt"), secondTemp = Path.Combine(ws, "Sim2_out_average_tempfile.txt");
			File.WriteAllText(firstTemp, "");
			File.WriteAllText(secondTemp, "");
			using (var form = new GPlotMainForm(null))
			using (var older = new Form { Tag = first, Text = "older" })
			using (var newer = new Form { Tag = second, Text = "newer" })
			using (var single = new Form { Tag = Path.Combine(ws, "Sim3_out.txt"), Text = "single" })
			{
				// A graph of a single file has no average file: nothing to delete, and no error.
				form.graphForm_Close(single, EventArgs.Empty);
				// The handler takes the data file from the form's Tag and deletes its sibling,
				// e.g. Sim2_out.txt → Sim2_out_average_tempfile.txt. Closing newer leaves the file
				// of older in place.
				form.graphForm_Close(newer, EventArgs.Empty);
				Assert.False(File.Exists(secondTemp));
				Assert.True(File.Exists(firstTemp));
				form.graphForm_Close(older, EventArgs.Empty);
				Assert.False(File.Exists(firstTemp));
			}
		}

		// OK closes the dialog, and a closed dialog that was never shown is disposed: one dialog per attempt.
		static NameProject NameAttempt(string name)
		{
			var form = new NameProject();
			form.Controls["nameProjectTxtbx"].Text = name;
			Click(form, "nameProjectBtnOK_Click");
			return form;
		}

		[Fact]
		public void NewProjectNameRefusesEmptyAndInvalidNames()
		{
			// A name of only spaces counts as empty and sets WrongName. 'a/b' holds a character
			// not allowed in a name and sets WrongName2, and neither flag is set when OK succeeds.
			var empty = NameAttempt("  ");
			Assert.True(empty.WrongName);
			Assert.False(empty.WrongName2 || empty.OK);

			var invalid = NameAttempt("a/b");
			Assert.True(invalid.WrongName2);
			Assert.False(invalid.WrongName || invalid.OK);

			var good = NameAttempt("Demo2");
			Assert.True(good.OK);
			Assert.False(good.WrongName || good.WrongName2);
			Assert.Equal("Demo2", good.SelectedNameProject);

			using (var form = new NameProject())
			{
				// The caller sets the message while the dialog is hidden, then shows it again.
				form.SetWrongNameMessage();
				form.Show();
				Control message = form.Controls["nameProjectMessagelbl"];
				Assert.Equal("Please enter a project name", message.Text);
				// The label must be wide enough for the whole message.
				Assert.True(message.Width >= TextRenderer.MeasureText(message.Text, message.Font).Width);
			}
		}

		[Fact]
		public void NewWorkspaceIsCreatedInTheParentFolderAndAnEmptyNameGivesNull()
		{
			string parent = NewFolder();
			using (var form = new NewWorkspaceForm())
			{
				form.Controls["newWorkspaceParentTxtbx"].Text = parent;
				form.Controls["newWorkspaceNameTxtbx"].Text = "";
				// An empty name creates nothing and leaves CreatedDirectory null.
				Click(form, "newWorkspaceBtnOK_Click");
				Assert.Null(form.CreatedDirectory);

				form.Controls["newWorkspaceNameTxtbx"].Text = "Forest";
				Click(form, "newWorkspaceBtnOK_Click");
				Assert.Equal(Path.Combine(parent, "Forest"), form.CreatedDirectory);
				Assert.True(Directory.Exists(form.CreatedDirectory));
			}
		}

		[Fact]
		public void AverageFileSelectionListsOutputsOfWorkspaceAndResultFolders()
		{
			string ws = NewFolder();
			Directory.CreateDirectory(Path.Combine(ws, "Demo_results"));
			Directory.CreateDirectory(Path.Combine(ws, "other"));
			File.WriteAllText(Path.Combine(ws, "init_plots.txt"), "");
			File.WriteAllText(Path.Combine(ws, "$Extensions_LANTETIX.txt"), "");
			File.WriteAllText(Path.Combine(ws, "Demo_results", "Sim1_out.txt"), "");
			File.WriteAllText(Path.Combine(ws, "Demo_results", "Sim2_out.txt"), "");
			File.WriteAllText(Path.Combine(ws, "Demo_results", "Sim1_out_average_tempfile.txt"), "");
			File.WriteAllText(Path.Combine(ws, "other", "x.txt"), "");
			using (var form = new MultipleFilesSelectionForm(ws))
			{
				var list = (CheckedListBox)form.Controls["multiFilesChklstbx"];
				// The list holds the workspace's init_plots.txt and the two outputs in
				// Demo_results, relative to the workspace. The extension list, the average temp
				// file and other/x.txt are not in it.
				Assert.Equal(new object[] { "init_plots.txt", Path.Combine("Demo_results", "Sim1_out.txt"), Path.Combine("Demo_results", "Sim2_out.txt") },
					new List<object>(list.Items.Cast<object>()).ToArray());

				list.SetItemChecked(1, true);
				list.SetItemChecked(2, true);
				Click(form, "multiFilesBtnOK_Click");
				Assert.True(form.hasValues);
				// selectedFiles gives the checked entries as full paths.
				Assert.Equal(new[] { Path.Combine(ws, "Demo_results", "Sim1_out.txt"), Path.Combine(ws, "Demo_results", "Sim2_out.txt") }, form.selectedFiles);
			}
			using (var form = new MultipleFilesSelectionForm(ws))
			{
				// OK with nothing checked leaves hasValues false.
				Click(form, "multiFilesBtnOK_Click");
				Assert.False(form.hasValues);
			}
		}

		[Fact]
		public void AboutAndHelpWindowsShowTheirTexts()
		{
			try
			{
				// The about labels follow the loaded language.
				Languages.LoadLabelsByLanguage("Français");
				using (var about = new AboutForm())
				{
					Assert.Equal("Agence de recherche Northwind", about.Controls["aboutAgencylbl"].Text);
					Assert.Equal("Programmeurs: ", about.Controls["aboutProgrammerslbl"].Text);
				}
			}
			finally
			{
				Languages.LoadLabelsByLanguage("English");
			}
			// Help reads HelpFile.txt from the current folder into a read-only window.
			string cwd = Environment.CurrentDirectory;
			// Help reads its file from the current folder, so a new folder becomes current and the
			// old one is restored in finally.
			Environment.CurrentDirectory = NewFolder();
			try
			{
				File.WriteAllText("HelpFile.txt", "line 1\r\nline 2");
				using (var form = new GPlotMainForm(null))
				{
					form.helpToolStripMenuItem1_Click(null, EventArgs.Empty);
					using (var help = Application.OpenForms.OfType<TextForm>().Single())
					{
						var box = (TextBox)help.Controls["textformTxtbx"];
						Assert.Equal("Help", help.Text);
						// The text keeps its CRLF line breaks.
						Assert.Equal("line 1\r\nline 2", box.Text);
					}
				}
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
		}
	}
}

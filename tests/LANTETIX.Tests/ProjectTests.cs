using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GPlot;
using Xunit;

namespace LANTETIX.Tests
{
	public class ProjectTests
	{
		private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "main-window");

		// A fresh workspace holding a copy of the sample files.
		private static string NewWorkspace()
		{
			string workspace = Path.Combine(Path.GetTempPath(), "lantetix_ws_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(workspace);
			foreach (string file in Directory.GetFiles(Data))
			{
				File.Copy(file, Path.Combine(workspace, Path.GetFileName(file)));
			}
			return workspace;
		}

		// The control of that name on the form or inside it.
		private static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).First();
		}

		// Runs action on the next tick of the UI loop, e.g. inside a modal dialog's ShowDialog.
		private static void OnNextTick(Action action)
		{
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) => { timer.Stop(); action(); };
			timer.Start();
		}

		// Sim1 and Sim2 of Demo.pro in memory, as the main window reads them.
		private static List<string> DemoSimulations()
		{
			return new List<string> {
				"Sim1", "StandInModel.exe", "init_plots.txt\n", "thinning.txt\n", "Sim1_out\n",
				"Sim2", "StandInModel.exe", "init_plots.txt\ninit_species.csv\n", "", "Sim2_out\nSim2_trees\n" };
		}

		[Fact]
		public void AddingASimulationRefusesAMissingNameModelOrInitializationFile()
		{
			List<string> simulations = new List<string>();
			using (SimFileForm form = new SimFileForm())
			{
				form.AllCommentsToDisplay = new List<List<Comment>>();
				form.listTempFromForm = simulations;
				form.Show();
				Button add = Find<Button>(form, "simfileBtnAdd");
				Label message = Find<Label>(form, "label3");

				add.PerformClick();
				Assert.Equal("Please give the simulation a name", message.Text);
				form.SelectedSimName = "Sim3";
				add.PerformClick();
				Assert.Equal("Please select a model", message.Text);
				form.SelectedPathModel = "StandInModel.exe";
				add.PerformClick();
				Assert.Equal("Please select at least one initialization file", message.Text);
				Assert.Empty(simulations);

				form.SelectedFilePathInitFile = "init_species.csv\r\n";
				add.PerformClick();
				Assert.Equal(new[] { "Sim3", "StandInModel.exe", "init_species.csv\n", "", "" }, simulations);
			}
		}

		[Fact]
		public void UpdatingASimulationKeepsItsModelRelativeAndSaveWritesTheProjectFile()
		{
			string workspace = NewWorkspace();
			try
			{
				File.WriteAllText(Path.Combine(workspace, "StandInModel.exe"), "");
				File.Delete(Path.Combine(workspace, "Demo.pro"));
				List<List<Comment>> comments = new List<List<Comment>> {
					new List<Comment> {
						new Comment { Component_Text = "StandInModel.exe", Text = "Stand-in model used for tests under Mono" },
						new Comment { Component_Text = "thinning.txt", Text = "Thinning at year 10" } },
					new List<Comment> {
						new Comment { Component_Text = "init_species.csv", Text = "Converted to init_species.txt by toText before the run" } } };
				using (SimFileFormData project = new SimFileFormData())
				{
					project.CommentsListListData = comments;
					project.listTempFromData = DemoSimulations();
					project.SelectedDirectory = workspace;
					project.SelectedProjName = "Demo";
					project.Show();

					// Edit simulation > Sim1, then Update without touching anything.
					OnNextTick(() => Find<Button>(Application.OpenForms.OfType<SimFileForm>().Single(), "simfileBtnUpdate").PerformClick());
					typeof(SimFileFormData).GetMethod("editSimulation", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(project, new object[] { "Sim1", 1 });
					Assert.Equal(DemoSimulations(), project.listTempFromData);

					Find<Button>(project, "simdatabtnSAVE").PerformClick();
				}
				Assert.Equal(File.ReadAllText(Path.Combine(Data, "Demo.pro")), File.ReadAllText(Path.Combine(workspace, "Demo.pro")));
			}
			finally
			{
				Directory.Delete(workspace, true);
			}
		}

		[Fact]
		public void SavingTheCommentsDialogStoresTheTypedTextAndEndsTheDialog()
		{
			Comment model = new Comment { SimulationName = "Sim1", ComponentType = 1, ComponentPos = 0, Component_Text = "StandInModel.exe" };
			using (CommentsForm dialog = new CommentsForm())
			{
				dialog.CommentsToDisplay = new List<Comment> {
					new Comment { SimulationName = "Sim1", ComponentType = 0, ComponentPos = 0, Component_Text = "Sim1" }, model };
				dialog.Editable = true;
				OnNextTick(() =>
				{
					// A reload shows each comment once: no second text box still holding the old text.
					dialog.Reload(null, null);
					dialog.Controls.Find("Sim1\n1\n0\n", true)[0].Text = "Stand-in model";
					Find<Button>(dialog, "button1").PerformClick();
				});
				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
			}
			Assert.Equal("Stand-in model", model.Text);
		}

		// Save to a project file that cannot be written (here a folder has its name): the message shows, and the
		// dialog stays open with its revert point. A save that works keeps the saved comments for a later Cancel.
		[Fact]
		public void SaveKeepsTheDialogOnFailureAndCancelRevertsToTheSavedProject()
		{
			string workspace = NewWorkspace();
			try
			{
				File.WriteAllText(Path.Combine(workspace, "StandInModel.exe"), "");
				File.Delete(Path.Combine(workspace, "Demo.pro"));
				Directory.CreateDirectory(Path.Combine(workspace, "Demo.pro"));
				List<List<Comment>> comments = new List<List<Comment>> { new List<Comment>(), new List<Comment>() };
				using (SimFileFormData project = new SimFileFormData())
				{
					project.CommentsListListData = comments;
					project.listTempFromData = DemoSimulations();
					project.SelectedDirectory = workspace;
					project.SelectedProjName = "Demo";
					MethodInfo cancel = typeof(SimFileFormData).GetMethod("btnCANCEL_Click", BindingFlags.NonPublic | BindingFlags.Instance);
					bool openAfterSave = false;
					OnNextTick(() =>
					{
						// Sim2 deleted, as the simulation dialog does on the shared list.
						project.listTempFromData.RemoveRange(5, 5);
						OnNextTick(() => Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "MessageBoxForm").Close());
						Find<Button>(project, "simdatabtnSAVE").PerformClick();
						openAfterSave = project.Visible;
						cancel.Invoke(project, new object[] { null, EventArgs.Empty });
						project.Close();
					});
					project.ShowDialog();
					Assert.True(openAfterSave);
					Assert.Equal(DemoSimulations(), project.listTempFromData);

					// A comment stored as the simulation dialog does, saved, then the project opened again (Edit current
					// project) and cancelled: the saved comment stays.
					Directory.Delete(Path.Combine(workspace, "Demo.pro"));
					comments[0] = new List<Comment> { new Comment { Component_Text = "StandInModel.exe", Text = "Stand-in" } };
					OnNextTick(() => Find<Button>(project, "simdatabtnSAVE").PerformClick());
					project.ShowDialog();
					OnNextTick(() => { cancel.Invoke(project, new object[] { null, EventArgs.Empty }); project.Close(); });
					project.ShowDialog();
					Assert.Equal("Stand-in", comments[0].Single().Text);
				}
			}
			finally
			{
				Directory.Delete(workspace, true);
			}
		}
	}
}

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
		static void Click(Form form, string handler)
		{
			form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(form, new object[] { null, EventArgs.Empty });
		}

		static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "lantetix-mw-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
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
				form.SetWrongNameMessage();
				Assert.Equal("Please enter a project name", form.Controls["nameProjectMessagelbl"].Text);
				Assert.False(form.WrongName || form.OK);
			}
		}

		[Fact]
		public void NewWorkspaceIsCreatedInTheParentFolderAndCancelGivesNull()
		{
			string parent = NewFolder();
			using (var form = new NewWorkspaceForm())
			{
				form.Controls["newWorkspaceParentTxtbx"].Text = parent;
				form.Controls["newWorkspaceNameTxtbx"].Text = "";
				Click(form, "newWorkspaceBtnOK_Click");
				Assert.Null(form.CreatedDirectory);

				form.Controls["newWorkspaceNameTxtbx"].Text = "Forest";
				Click(form, "newWorkspaceBtnOK_Click");
				Assert.Equal(Path.Combine(parent, "Forest"), form.CreatedDirectory);
				Assert.True(Directory.Exists(form.CreatedDirectory));
			}
			using (var form = new NewWorkspaceForm())
			{
				Click(form, "newWorkspaceBtnCancel_Click");
				Assert.Null(form.CreatedDirectory);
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
				Assert.Equal(new object[] { "init_plots.txt", Path.Combine("Demo_results", "Sim1_out.txt"), Path.Combine("Demo_results", "Sim2_out.txt") },
					new List<object>(list.Items.Cast<object>()).ToArray());

				list.SetItemChecked(1, true);
				list.SetItemChecked(2, true);
				Click(form, "multiFilesBtnOK_Click");
				Assert.True(form.hasValues);
				Assert.Equal(new[] { Path.Combine(ws, "Demo_results", "Sim1_out.txt"), Path.Combine(ws, "Demo_results", "Sim2_out.txt") }, form.selectedFiles);
			}
			using (var form = new MultipleFilesSelectionForm(ws))
			{
				Click(form, "multiFilesBtnOK_Click");
				Assert.False(form.hasValues);
			}
		}

		[Fact]
		public void LogListenerPassesEveryMessageIncludingNull()
		{
			var received = new List<string>();
			var listener = new WindowLogTraceListener();
			listener.OnWriteTrace += received.Add;
			listener.WriteLine("-All simulations are completed");
			listener.WriteLine(null);
			listener.Write("x");
			Assert.Equal(new[] { "-All simulations are completed", null, "x" }, received);
		}

		[Fact]
		public void AboutAndHelpWindowsShowTheirTexts()
		{
			try
			{
				Languages.LoadLabelsByLanguage("Français");
				using (var about = new AboutForm())
				{
					Assert.Equal("Agence de recherche Northwind", about.Controls["aboutAgencylbl"].Text);
					Assert.Equal("Programmeurs: ", about.Controls["aboutProgrammerslbl"].Text);
					Assert.Equal("LANTETIX", about.Controls["aboutProductlbl"].Text);
				}
			}
			finally
			{
				Languages.LoadLabelsByLanguage("English");
			}
			using (var about = new AboutForm())
				Assert.Equal("Northwind Research Agency", about.Controls["aboutAgencylbl"].Text);
			using (var help = new TextForm("line 1\r\nline 2"))
			{
				var box = (TextBox)help.Controls["textformTxtbx"];
				Assert.True(box.ReadOnly);
				Assert.Equal("line 1\r\nline 2", box.Text);
			}
		}
	}
}

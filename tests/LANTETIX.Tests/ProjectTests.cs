using System;
using System.IO;
using System.Runtime.InteropServices;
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

		[Fact]
		public unsafe void ToTextConvertsTheCsvBesideItInTheCreateTextFileLayout()
		{
			string workspace = NewWorkspace();
			try
			{
				string text = new string(global::Module1.toText(Path.Combine(workspace, "init_species.csv")));
				Assert.Equal(Path.Combine(workspace, "init_species.txt"), text);
				Assert.Equal("\n 1 SAB 200 60 25\n 2 EPN 250 50 22", File.ReadAllText(text).Replace("\r", ""));
			}
			finally
			{
				Directory.Delete(workspace, true);
			}
		}

		[Fact]
		public unsafe void RemoveDeletesTheFileAndReportsAMissingOne()
		{
			string path = Path.Combine(Path.GetTempPath(), "lantetix_remove_" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(path, "x");
			IntPtr p = Marshal.StringToHGlobalAnsi(path);
			try
			{
				Assert.Equal(0, global::Module1.remove((sbyte*)p.ToPointer()));
				Assert.False(File.Exists(path));
				Assert.Equal(-1, global::Module1.remove((sbyte*)p.ToPointer()));
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}
	}
}

using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace LANTETIX.Tests
{
	public class ProjectTests
	{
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

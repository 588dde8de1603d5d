using System.Diagnostics;
using System.Windows.Forms;

namespace GPlot
{
    /// <summary>
    /// Helpers shared by the windows of the application.
    /// </summary>
    public static class AppGlobals
    {
        /// <summary>
        /// Shows an error message box owned by the given window.
        /// </summary>
        public static void ShowErrorMessage(IWin32Window owner, string message)
        {
            Debug.WriteLine(message);
            MessageBox.Show(owner, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

/*
 * Declares FileConvert, a public class whose only member is an empty constructor.
 */
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.OleDb;
public class FileConvert
{

	public FileConvert()
	{}
}

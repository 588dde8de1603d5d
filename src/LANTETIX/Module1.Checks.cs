/*
 * Static helpers test whether a WinForms control is a TextBox and classify or lowercase ASCII
 * letters held as signed bytes.
 */
using System.Windows.Forms;

namespace LANTETIX
{
    internal partial class Module1
    {
        internal static bool IsTextBox(Control control)
        {
            return control is TextBox;
        }

        internal static bool IsLowerAscii(sbyte ch)
        {
            return 'a' <= ch && ch <= 'z';
        }

        internal static bool IsUpperAscii(sbyte ch)
        {
            return 'A' <= ch && ch <= 'Z';
        }

        internal static sbyte ToLowerAscii(sbyte ch)
        {
            if (IsUpperAscii(ch))
            {
                // Shifts by 32, so 'A' (65) becomes 'a' (97); results stay within 97..122, so the
                // cast back to sbyte cannot overflow.
                return (sbyte)(ch + 'a' - 'A');
            }
            return ch;
        }
    }
}

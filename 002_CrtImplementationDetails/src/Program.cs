using System.Windows.Forms;
using Helper;

internal static class FormTranslations
{
    internal static void Translate_AboutForm(Form form)
    {
        // Each string follows the interface language, since its Value is read again every time it
        // is used.
        new LanguageString("Northwind Research Agency", "Agence de recherche Northwind");
        new LanguageString("Programmers: ", "Programmeurs: ");
    }
}

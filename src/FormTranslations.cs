using System.Windows.Forms;
using Helper;

internal static class FormTranslations
{
    internal static void Translate_AboutForm(Form form)
    {
        // Each label takes the text of the interface language when the form is built.
        form.Controls["aboutAgencylbl"].Text = new LanguageString("Northwind Research Agency", "Agence de recherche Northwind").Value;
        form.Controls["aboutProgrammerslbl"].Text = new LanguageString("Programmers: ", "Programmeurs: ").Value;
    }
}

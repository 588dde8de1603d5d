/*
 * Registers controls with the shared language manager, switches to French and then to an unknown
 * language, and checks which texts follow each switch. The finally block puts English back so that
 * later tests start from it.
 */
using System.Windows.Forms;
using GPlot;
using Helper;
using Xunit;

// The windows and the language manager are shared by the whole program: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANTETIX.Tests
{
	public class LanguagesTests
	{
		[Fact]
		public void SwitchingLanguageTranslatesLabelledComponentsOnly()
		{
			var select = new Label { Name = "optionsSelectLnglbl", Text = "Select language: " };
			var cancel = new Button { Name = "optionsBtnCancel", Text = "Cancel" };
			var title = new Label { Name = "SimFileFormData", Text = "Project : Demo" };
			var save = new LanguageString("Save", "Sauvegarder");
			Languages.AddComponent(select);
			Languages.AddComponent(cancel);
			Languages.AddComponent(title);
			// The null entry and the button disposed next must not stop ApplyLng. The disposed
			// button keeps its English text, and the title, which has no label of its own, keeps
			// its text.
			Languages.AddComponent(null);
			cancel.Dispose();
			try
			{
				Languages.LoadLabelsByLanguage("Français");
				Languages.ApplyLng();
				Assert.Equal("Français", Languages.getInitLng());
				Assert.Equal("Choisir la langue : ", select.Text);
				Assert.Equal("Sauvegarder", save.Value);
				Assert.Equal("Cancel", cancel.Text);
				Assert.Equal("Project : Demo", title.Text);
				Assert.Equal("Année ", Languages.getOneLabel("graphYearLabel"));

				// An unknown language falls back to English and turns every translated text back.
				Languages.LoadLabelsByLanguage("Klingon");
				Languages.ApplyLng();
				Assert.Equal("English", Languages.getInitLng());
				Assert.Equal("Select language: ", select.Text);
				Assert.Equal("Save", save.Value);
				Assert.Equal("Project : Demo", title.Text);
			}
			finally
			{
				Languages.LoadLabelsByLanguage("English");
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GPlot
{
	/// <summary>
	/// Translates the registered forms, controls and menu items by their Name. The designer texts are
	/// the English labels; the French labels are read from Languages.fr.txt beside the program
	/// (one "Name, tab, text" a line). A Name that the French file does not hold has no label and is
	/// never touched, so titles set at run time survive a change of language.
	/// </summary>
	public static class Languages
	{
		public const string English = "English";
		public const string Francais = "Français";

		private static string currentLanguage = English;
		private static List<Component> components = new List<Component>();
		private static Dictionary<string, string> englishLabels = new Dictionary<string, string>()
		{
			{ "graphHistDBHLabel", "DBH (cm)" },
			{ "graphHistTitleLabel1", "Density (stems " },
			{ "graphTitleLabel2", "Plot " },
			{ "graphYearLabel", "Year " }
		};
		private static Dictionary<string, string> frenchLabels;

		public static void AddComponent(Component c)
		{
			string name = GetName(c);
			if (name == null)
				return;
			if (!englishLabels.ContainsKey(name))
				englishLabels[name] = GetText(c);
			components.Add(c);
		}

		public static void ApplyLng()
		{
			LoadFrenchLabels();
			components.RemoveAll(IsDisposed);
			foreach (Component c in components)
			{
				string name = GetName(c);
				if (name != null && frenchLabels.ContainsKey(name))
					SetText(c, getOneLabel(name));
			}
		}

		public static string getInitLng()
		{
			return currentLanguage;
		}

		public static void LoadLabelsByLanguage(string language)
		{
			currentLanguage = language == Francais ? Francais : English;
			Helper.LanguageHelper.Language = currentLanguage;
			LoadFrenchLabels();
		}

		public static void LoadLanguages(ComboBox cb)
		{
			cb.Items.Clear();
			cb.Items.Add(English);
			cb.Items.Add(Francais);
			cb.SelectedItem = currentLanguage;
		}

		public static string getOneLabel(string key)
		{
			string text;
			if (currentLanguage == Francais && LoadFrenchLabels().TryGetValue(key, out text))
				return text;
			return englishLabels.TryGetValue(key, out text) ? text : key;
		}

		// No species table exists, so a species keeps the name it is given.
		public static string getSpeciesName(string species, string speciesNameType)
		{
			return species;
		}

		private static Dictionary<string, string> LoadFrenchLabels()
		{
			if (frenchLabels != null)
				return frenchLabels;
			frenchLabels = new Dictionary<string, string>();
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages.fr.txt");
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0)
						frenchLabels[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			}
			return frenchLabels;
		}

		private static string GetName(Component c)
		{
			if (c is Control)
				return ((Control)c).Name;
			if (c is ToolStripItem)
				return ((ToolStripItem)c).Name;
			return null;
		}

		private static string GetText(Component c)
		{
			return c is Control ? ((Control)c).Text : ((ToolStripItem)c).Text;
		}

		private static void SetText(Component c, string text)
		{
			if (c is Control)
				((Control)c).Text = text;
			else
				((ToolStripItem)c).Text = text;
		}

		private static bool IsDisposed(Component c)
		{
			return c is Control ? ((Control)c).IsDisposed : ((ToolStripItem)c).IsDisposed;
		}
	}
}

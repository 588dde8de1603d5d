/*
 * Reads a whitespace-separated histogram text file into a HistogramData and then lets the user
 * pick what to show. The header line is split into tokens: the first token names the time
 * variable, tokens ending in $ or & name stratification or category variables, the first token
 * ending in @ gives the graph type, and the last token gives the y unit. Each later line is split
 * by position into an Item according to that layout. ChooseValues runs two modal dialogs and
 * writes the choices into the data's selection properties, which filter its items. ChooseValues
 * relies on the value lists that AddItem fills while ReadDataHist reads, so reading must come
 * first.
 */
using Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Histogram
{
	public class DataUtilities
	{
		private static LanguageString YearCycle = new LanguageString("Time cycle", "Cycle de temps");
		private static LanguageString ValuesTitle = new LanguageString("Values to display", "Valeurs à afficher");
		private static LanguageString NoCategoryText = new LanguageString("The file has no category variable (&).", "Le fichier n'a aucune variable de catégorie (&).");
		//Retrieves infos sur les strats,  temps, le titre, les categories depuis le header du fichier à partir de regex
		public static void GetHistVarFromHeader(string header, out string varTime,
			out string histGraphType, out List<string> varCat, out List<string> varStrat,
			out List<HistogramInterval> intervals, out string yUnit)
		{
			// The first non-blank token names the time variable. For the header "Year region$ sex&
			// percent@ 0-5 5-10 %", varTime is "Year".
			var time = new Regex(@"\S+");
			varTime = time.Match(header).Value;

			Regex cat = new Regex(@"\S+\&");
			varCat = new List<string>();
			foreach (Match match in cat.Matches(header))
			{
				// Drops the trailing & marker, so "sex&" becomes "sex". Names keep their header
				// order, and that order fixes their column order in data lines.
				varCat.Add(match.Value.Remove(match.Value.Length - 1));
			}

			Regex strat = new Regex(@"\S+\$");
			varStrat = new List<string>();
			foreach (Match match in strat.Matches(header))
			{
				varStrat.Add(match.Value.Remove(match.Value.Length - 1));
			}

			var histType = new Regex(@"\S+\@");
			histGraphType = null;
			intervals = null;

			// Intervals are parsed only when an @ token exists. Otherwise intervals stays null,
			// and ReadDataHist rejects the file.
			if (histType.IsMatch(header))
			{
				// Only the first "@" token is used.
				histGraphType = histType.Match(header).Value.Remove(histType.Match(header).Value.Length - 1);

				// The upper bound is a number or a single whitespace character, so both "0-5" and
				// an open "65- " match. Matches are taken anywhere in the header, in order of
				// appearance, and that order decides which data column feeds which interval.
				Regex interval = new Regex(@"([0-9]*\.[0-9]+|[0-9]+)-(([0-9]*\.[0-9]+|[0-9]+)|\s)");

				intervals = new List<HistogramInterval>();

				foreach (Match match in interval.Matches(header))
				{
					intervals.Add(HistogramInterval.GetIntervalfromString(match.Value));
				}
			}

			Regex yunit = new Regex(@"\S+");
			yUnit = null;
			if (yunit.IsMatch(header))
			{
				MatchCollection macol = yunit.Matches(header);
				// The last token becomes the unit, which is "%" in the example header.
				yUnit = macol[macol.Count - 1].Value;
			}
		}

		//Retrieve variables depuis chaque ligne
		public static HistogramData.Item GetItemFromDataLine(string dataLine, List<string> varStrat, List<string> varsCat, List<HistogramInterval> intervals, List<double> ListStd)
		{
			// Columns are read by position: the time, then one column per stratification, one per
			// category, and one per interval. With the example header, "2001 north F 12.5 7" gives
			// time 2001, region "north", sex "F", and values 12.5 and 7. A line with too few
			// tokens throws ArgumentOutOfRangeException from values[...]. Extra tokens are
			// ignored.
			var i = 0;
			HistogramData.Item item = new HistogramData.Item();

			Regex option = new Regex(@"\S+");
			List<string> values = new List<string>();
			
			foreach (Match match in option.Matches(dataLine))
			{
			    values.Add(match.Value);
			}
			
            float time;
			// If the time fails to parse, item.time keeps its default of 0. i still advances, so
			// the later columns stay aligned.
			if (float.TryParse(values[i++], NumberStyles.Float, CultureInfo.InvariantCulture, out time))
			{
				item.time = time;
			}

			if (varStrat.Count > 0)
			{
				for (int k = 0; k < varStrat.Count; k++)
				{
					item.stratifications[varStrat[k]] = values[k + i];
				}

				i += varStrat.Count;
			}

			if (varsCat.Count > 0)
			{
				for (int j = 0; j < varsCat.Count; j++)
				{
					item.categories[varsCat[j]] = values[j + i];
				}

				i += varsCat.Count;
			}

			if (intervals.Count > 0)
			{
				for (int j = 0; j < intervals.Count; j++)
				{
					float f;
					// A value that fails to parse leaves its interval out of item.intervals
					// instead of storing 0.
					if (float.TryParse(values[j + i], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
					{
						item.intervals[intervals[j]] = f;
					}
					// The standard deviation is set even when the value failed to parse, so
					// stdvalues can hold intervals that intervals lacks; ListStd must have at
					// least as many entries as intervals.
					item.stdvalues[intervals[j]] = (float)ListStd[j];
				}

				i += intervals.Count;
			}

			return item;
		}

		/// <summary>
		/// Uses the same column layout as the overload above but leaves stdvalues empty.
		/// </summary>
		public static HistogramData.Item GetItemFromDataLine(string dataLine, List<string> varStrat, List<string> varsCat, List<HistogramInterval> intervals)
		{
			var i = 0;
			HistogramData.Item item = new HistogramData.Item();

			Regex option = new Regex(@"\S+");
			List<string> values = new List<string>();
			
			foreach (Match match in option.Matches(dataLine))
			{
			    values.Add(match.Value);
			}
			
            float time;
			if (float.TryParse(values[i++], NumberStyles.Float, CultureInfo.InvariantCulture, out time))
			{
				item.time = time;
			}

			if (varStrat.Count > 0)
			{
				for (int k = 0; k < varStrat.Count; k++)
				{
					item.stratifications[varStrat[k]] = values[k + i];
				}

				i += varStrat.Count;
			}

			if (varsCat.Count > 0)
			{
				for (int j = 0; j < varsCat.Count; j++)
				{
					item.categories[varsCat[j]] = values[j + i];
				}

				i += varsCat.Count;
			}

			if (intervals.Count > 0)
			{
				for (int j = 0; j < intervals.Count; j++)
				{
					float f;
					if (float.TryParse(values[j + i], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
					{
						item.intervals[intervals[j]] = f;
					}
				}

				i += intervals.Count;
			}

			return item;
		}

		/// <summary>
		/// Both outputs are null when the dialog is not confirmed with OK.
		/// </summary>
		public static void ChooseVariables(Form owner, ICollection<string> possibleStrats, out ICollection<string> chosenStrats,
			ICollection<string> possibleCats, out string chosenCat)
		{
			// Copies the candidates into new lists, so the dialog works on its own lists rather
			// than on the caller's collections.
			HistogramDisplayParameters hdp = new HistogramDisplayParameters(new List<string>(possibleStrats), new List<string>(possibleCats));

			if (hdp.ShowDialog(owner) == DialogResult.OK)
			{
				chosenStrats = new List<string>(hdp.SelectedStratVars);
				chosenCat = hdp.SelectedCatVar;
			}
			else
			{
				chosenStrats = null;
				chosenCat = null;
			}
			// Disposed by hand because a form shown with ShowDialog is not disposed when it
			// closes. Its selections are read before this call.
			hdp.Dispose();
		}

		public static HistogramData ReadDataHist(string path)
		{
			// A null list means no standard deviations are attached to the items.
			return ReadDataHist(path, null);
		}

		/// <summary>
		/// Reads a histogram file: the header, then one item per non-blank line. With listStd, the
		/// k-th data line takes its standard deviations from listStd[k]. A file without an "@"
		/// token or with short lines throws FormatException.
		/// </summary>
		public static HistogramData ReadDataHist(string path, List<List<double>> listStd)
		{
			string varTime, histGraphType, yUnit;
			List<string> varCat, varStrat;
			List<HistogramInterval> intervals;

			using (StreamReader sr = new StreamReader(path))
			{
				string header = sr.ReadLine();
				// An empty file has no header and is rejected.
				if (header == null)
				{
					throw new FormatException();
				}
				GetHistVarFromHeader(header, out varTime, out histGraphType, out varCat, out varStrat, out intervals, out yUnit);
				if (intervals == null)
				{
					throw new FormatException();
				}

				HistogramData data = new HistogramData();
				data.TimeVariable = varTime;
				data.HistogramType = histGraphType;
				data.StratificationVariables = varStrat;
				data.CategoryVariables = varCat;
				data.Intervals = intervals;
				data.YUnits = yUnit;

				// k counts only non-blank lines, so listStd[k] pairs with the k-th data line
				// whatever blank lines sit in between.
				int k = 0;
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					if (line.Trim().Length == 0)
					{
						continue;
					}
					try
					{
						if (listStd == null)
						{
							data.AddItem(GetItemFromDataLine(line, varStrat, varCat, intervals));
						}
						else
						{
							data.AddItem(GetItemFromDataLine(line, varStrat, varCat, intervals, listStd[k]));
						}
					}
					catch (ArgumentOutOfRangeException e)
					{
						// Gives callers a single exception type for malformed content. A listStd
						// with fewer rows than there are data lines also ends up here, because the
						// List indexer throws the same exception.
						throw new FormatException(e.Message, e);
					}
					k++;
				}
				return data;
			}
		}

		/// <summary>
		/// Asks for the variables, then for the stratification values, category values and times
		/// to show, and selects them in data: the category first, since IsItemSelected reads its
		/// key, then the stratifications, then the times. data is null when a dialog is cancelled.
		/// </summary>
		public static void ChooseValues(Form owner, ref HistogramData data)
		{
			ICollection<string> strats;
			string cat;

			// Without any category variable, ChooseVariables would have no category to return, so
			// this is rejected up front.
			if (!data.CategoryVariables.Any())
			{
				throw new FormatException(NoCategoryText.Value);
			}

			ChooseVariables(owner, new List<string>(data.StratificationVariables), out strats, new List<string>(data.CategoryVariables), out cat);
			// A cancelled first dialog leaves cat null, and the caller receives null data.
			if (cat == null)
			{
				data = null;
				return;
			}

			using (Form dlg = new Form())
			{
				Panel buttons = new Panel();
				Button ok = new Button();
				Button cancel = new Button();
				Dictionary<string, ValueSelectorForm<string>> stratSelectors = new Dictionary<string, ValueSelectorForm<string>>();
				ValueSelectorForm<string> catSelector = CreateValueSelector(cat, data.CategoryValues[cat]);
				ValueSelectorForm<float> timeSelector = CreateValueSelector(YearCycle.Value, data.TimeValues);

				ok.Text = LanguageString.OKText.Value;
				ok.Location = new Point(60, 12);
				// The OK button has no DialogResult of its own, so the dialog stays open until
				// this handler sets one. Clicking OK with an empty category or time selection does
				// nothing.
				ok.Click += (sender, e) =>
				{
					// At least one category value and one time are needed to draw a tile.
					if (catSelector.SelectedValues.Any() && timeSelector.SelectedValues.Any())
					{
						dlg.DialogResult = DialogResult.OK;
					}
				};
				cancel.Text = LanguageString.CancelText.Value;
				cancel.Location = new Point(180, 12);
				cancel.DialogResult = DialogResult.Cancel;
				buttons.Controls.Add(ok);
				buttons.Controls.Add(cancel);
				buttons.Dock = DockStyle.Bottom;
				buttons.Height = 47;

				// The selectors keep their designed width; controls docked to the top stack
				// upwards, so the last added is shown first.
				dlg.ClientSize = new Size(catSelector.Width, dlg.ClientSize.Height);
				dlg.Controls.Add(buttons);
				dlg.Controls.Add(timeSelector);
				dlg.Controls.Add(catSelector);
				// Adding in reverse order undoes the top-dock stacking, so the stratification
				// selectors appear in the chosen order above the category and time selectors.
				foreach (string s in strats.Reverse())
				{
					stratSelectors[s] = CreateValueSelector(s, data.StratificationValues[s]);
					dlg.Controls.Add(stratSelectors[s]);
				}
				dlg.Text = ValuesTitle.Value;
				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.CancelButton = cancel;
				FormsHelper.ResizeVerticalControlMinFitsMinChildren(dlg);
				FormsHelper.ResizeVerticalControlFitChildren(dlg);

				if (dlg.ShowDialog(owner) != DialogResult.OK)
				{
					data = null;
					return;
				}

				data.SelectedCategoryValues = new KeyValuePair<string, SortedSet<string>>(cat, new SortedSet<string>(catSelector.SelectedValues));
				Dictionary<string, SortedSet<string>> stratValues = new Dictionary<string, SortedSet<string>>();
				foreach (var sel in stratSelectors)
				{
					stratValues[sel.Key] = new SortedSet<string>(sel.Value.SelectedValues);
				}
				data.SelectedStratificationValues = stratValues;
				// Each selection assignment refilters all items. The time is set last, so the
				// final pass sees all three filters.
				data.SelectedTimeValues = timeSelector.SelectedValues;
			}
		}

		private static ValueSelectorForm<T> CreateValueSelector<T>(string name, IEnumerable<T> values)
		{
			ValueSelectorForm<T> selector = new ValueSelectorForm<T>();
			selector.DisplayName = name;
			selector.Objects = values;
			// Allowing as many selections as there are values lets the user pick any subset,
			// including all of them. The sequence is enumerated here for the count.
			selector.MaxSelection = values.Count();
			selector.Dock = DockStyle.Top;
			return selector;
		}
	}
}

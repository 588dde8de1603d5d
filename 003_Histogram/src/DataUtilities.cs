using Helper;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Histogram
{
	public class DataUtilities
	{
		private static LanguageString YearCycle = new LanguageString("Time cycle", "Cycle de temps");
		//Retrieves infos sur les strats,  temps, le titre, les categories depuis le header du fichier à partir de regex
		public static void GetHistVarFromHeader(string header, out string varTime,
			out string histGraphType, out List<string> varCat, out List<string> varStrat,
			out List<HistogramInterval> intervals, out string yUnit)
		{
			var time = new Regex(@"\S+");
			varTime = time.Match(header).Value;

			Regex cat = new Regex(@"\S+\&");
			varCat = new List<string>();
			foreach (Match match in cat.Matches(header))
			{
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

			if (histType.IsMatch(header))
			{
				// Only the first "@" token is used.
				histGraphType = histType.Match(header).Value.Remove(histType.Match(header).Value.Length - 1);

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
				yUnit = macol[macol.Count - 1].Value;
			}
		}

		//Retrieve variables depuis chaque ligne
		public static HistogramData.Item GetItemFromDataLine(string dataLine, List<string> varStrat, List<string> varsCat, List<HistogramInterval> intervals, List<double> ListStd)
		{
			var i = 0;
			HistogramData.Item item = new HistogramData.Item();

			Regex option = new Regex(@"\S+");
			List<string> values = new List<string>();
			
			foreach (Match matchs in option.Matches(dataLine))
			{
			    values.Add(matchs.Value);
			}
			
            float time;
			if (float.TryParse(values[i++], out time))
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
					if (float.TryParse(values[j + i], out f))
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

		public static HistogramData.Item GetItemFromDataLine(string dataLine, List<string> varStrat, List<string> varsCat, List<HistogramInterval> intervals)
		{
			var i = 0;
			HistogramData.Item item = new HistogramData.Item();

			Regex option = new Regex(@"\S+");
			List<string> values = new List<string>();
			
			foreach (Match matchs in option.Matches(dataLine))
			{
			    values.Add(matchs.Value);
			}
			
            float time;
			if (float.TryParse(values[i++], out time))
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
					if (float.TryParse(values[j + i], out f))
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
			HistogramDisplayParameters hdp = new HistogramDisplayParameters(new List<string>(possibleStrats), new List<string>(possibleCats));

			if (hdp.ShowDialog(owner) == DialogResult.OK)
			{
				chosenStrats = new List<string>(hdp.SelectedStartVars);
				chosenCat = hdp.SelectedCatVar;
			}
			else
			{
				chosenStrats = null;
				chosenCat = null;
			}
		}
	}
}

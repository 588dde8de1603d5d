using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Histogram
{
	/// <summary>
	/// Represents a set of data to be plotted on a histogram.
	/// This class mainly contains lists of data and methods to filter the data.
	/// </summary>
	public sealed class HistogramData
	{
		/// <summary>
		/// Represents one line from a given histogram (txt) definition file.
		/// </summary>
		public sealed class Item
		{
			/// <summary>
			/// Name-value pairs representing the categories that this item belongs to.
			/// </summary>
			public Dictionary<string, string> categories;
			
			/// <summary>
			/// Name-value pairs representing the stratifications that this item belongs to.
			/// </summary>
			public Dictionary<string, string> stratifications;
			
			/// <summary>
			/// Contains a value for each interval representing one histogram bar.
			/// </summary>
			public SortedDictionary<HistogramInterval, float> intervals;
			
			/// <summary>
			/// Time value.
			/// </summary>
			public float time;
			
			/// <summary>
			/// Standard deviation per interval; filled by ComputeAverage from repeated rows, or
			/// copied from a supplied list when a row is parsed with one.
			/// </summary>
			public SortedDictionary<HistogramInterval, float> stdvalues;
			
			/// <summary>
			/// Creates a new histogram item.
			/// </summary>
			public Item()
			{
				this.categories = new Dictionary<string, string>();
				this.stratifications = new Dictionary<string, string>();
				this.intervals = new SortedDictionary<HistogramInterval, float>(new HistogramInterval.IntervalComparer());
				this.stdvalues = new SortedDictionary<HistogramInterval, float>(new HistogramInterval.IntervalComparer());
			}
		}
		
		/// <summary>
		/// Distinct values of the first stratification, in first-seen order; an index here selects
		/// the matching row of deuxiemeStrat and troisiemeStrat.
		/// </summary>
		public List<string> firstStrat;
		public List<List<string>> secondStrat;
		
		/// <summary>
		/// One row per index of firstStrat, added with it.
		/// </summary>
		public List<List<string>> deuxiemeStrat;
		
		/// <summary>
		/// Indexed [first][second]: lists, each holding third stratification values seen under that
		/// pair, added with the pair.
		/// </summary>
		public List<List<List<string>>> troisiemeStrat;
		
		private List<Item> items;
		private List<Item> selectedItems;
		
		/// <summary>
		/// Items matching the current selection.
		/// </summary>
		public IEnumerable<Item> SelectedItems
		{
			get { return this.selectedItems; }
		}
		
		private Dictionary<string, SortedSet<string>> selectedStratificationValues;
		private KeyValuePair<string, SortedSet<string>> selectedCategoryValues;
		private SortedSet<float> selectedTimeValues;
		
		/// <summary>
		/// Format of the time, e.g. year, date.
		/// Mainly used for its display on the user interface.
		/// </summary>
		public string TimeVariable
		{
			get { return this.timeVariable; }
			set { this.timeVariable = value; }
		}
		
		private string timeVariable;

		/// <summary>
		/// Type of histogram, e.g. percentage, count.
		/// </summary>
		public string HistogramType
		{
			get { return this.histogramType; }
			set { this.histogramType = value; }
		}
		
		private string histogramType;
		

		/// <summary>
		/// Names of stratification variables.
		/// </summary>
		public IEnumerable<string> StratificationVariables
		{
			get { return this.stratificationVariables; }
			set { this.stratificationVariables = new List<string>(value); }
		}
		
		private List<string> stratificationVariables;
		
		/// <summary>
		/// Names of category variables.
		/// </summary>
		public IEnumerable<string> CategoryVariables
		{
			get { return this.categoryVariables; }
			set { this.categoryVariables = new List<string>(value); }
		}
		
		private List<string> categoryVariables;

		/// <summary>
		/// The x intervals of the histogram.
		/// </summary>
		public IEnumerable<HistogramInterval> Intervals
		{
			get { return this.intervals; }
			set { this.intervals = new HashSet<HistogramInterval>(value); }
		}

		private HashSet<HistogramInterval> intervals;
		
		/// <summary>
		/// Name of the y unit, e.g. percent, cases.
		/// </summary>
		public string YUnits
		{
			get { return this.yUnits; }
			set { this.yUnits = value; }
		}

		private string yUnits;

		/// <summary>
		/// Setting any selection copies the dictionary and rebuilds SelectedItems at once, so each
		/// assignment costs a full pass over all items.
		/// </summary>
		public IDictionary<string, SortedSet<string>> SelectedStratificationValues
		{
			get { return this.selectedStratificationValues; }
			set 
			{ 
				this.selectedStratificationValues = new Dictionary<string, SortedSet<string>>(value);
				this.FilterSelectedItems();
			}
		}
		
		public KeyValuePair<string, SortedSet<string>> SelectedCategoryValues
		{
			get { return this.selectedCategoryValues; }
			set 
			{ 
				this.selectedCategoryValues = value;
				this.FilterSelectedItems();
			}
		}
		
		public IEnumerable<float> SelectedTimeValues
		{
			get { return this.selectedTimeValues; }
			set
			{
				this.selectedTimeValues = new SortedSet<float>(value);
				this.FilterSelectedItems();
			}
		}
		
		private SortedSet<float> timeValues;
		private Dictionary<string, SortedSet<string>> stratificationValues;
		private Dictionary<string, SortedSet<string>> categoryValues;

		public IDictionary<string, SortedSet<string>> CategoryValues
		{
			get { return this.categoryValues; }
		}
		
		public IDictionary<string, SortedSet<string>> StratificationValues
		{
			get { return this.stratificationValues; }
		}
		
		public IEnumerable<float> TimeValues
		{
			get { return this.timeValues; }
		}


		/// <summary>
		/// Creates a copy of the provided data instance.
		/// </summary>
		public HistogramData(HistogramData instance)
		{
			// Shallow copy: items and the SortedSet values inside the dictionaries are shared with
			// the source instance, so changing them affects both.
			this.items = new List<HistogramData.Item>(instance.items);
			this.selectedItems = new List<HistogramData.Item>(instance.selectedItems);
			this.selectedStratificationValues = new Dictionary<string, SortedSet<string>>(instance.selectedStratificationValues);
			this.selectedCategoryValues = instance.selectedCategoryValues;
			this.selectedTimeValues = new SortedSet<float>(instance.selectedTimeValues);
			this.timeVariable = instance.timeVariable;
			this.histogramType = instance.histogramType;
			this.stratificationVariables = new List<string>(instance.stratificationVariables);
			this.categoryVariables = new List<string>(instance.categoryVariables);
			this.intervals = new HashSet<HistogramInterval>(instance.intervals);
			this.yUnits = instance.yUnits;
			this.timeValues = new SortedSet<float>(instance.timeValues);
			this.stratificationValues = new Dictionary<string, SortedSet<string>>(instance.stratificationValues);
            this.categoryValues = new Dictionary<string, SortedSet<string>>(instance.categoryValues);
			this.firstStrat = new List<string>(instance.firstStrat);
			this.secondStrat = instance.secondStrat.Select(l => new List<string>(l)).ToList();
			this.deuxiemeStrat = instance.deuxiemeStrat.Select(l => new List<string>(l)).ToList();
			this.troisiemeStrat = instance.troisiemeStrat.Select(r => r.Select(l => new List<string>(l)).ToList()).ToList();
		}

		/// <summary>
		/// Creates a new data instance.
		/// </summary>
		public HistogramData()
		{
			this.items = new List<Item>();

			this.categoryValues = new Dictionary<string, SortedSet<string>>();
			this.stratificationValues = new Dictionary<string, SortedSet<string>>();
			this.timeValues = new SortedSet<float>();
			this.selectedItems = new List<Item>();
			// Default pair with a null key, which matches no category key, so no category restricts
			// the selection until one is chosen.
			this.selectedCategoryValues = new KeyValuePair<string, SortedSet<string>>();
			this.selectedStratificationValues = new Dictionary<string, SortedSet<string>>();
			// Starts empty, so no item is selected until time values are chosen.
			this.selectedTimeValues = new SortedSet<float>();
            firstStrat = new List<string>();
            secondStrat = new List<List<string>>();
            deuxiemeStrat = new List<List<string>>();
            troisiemeStrat = new List<List<List<string>>>();
		}

		/// <summary>
		/// Adds a item to the list.
		/// </summary>
		public void AddItem(Item item)
		{
			if (item != null)
			{
				// Distinct values are recorded here even though a null item skips this block and
				// is still appended to items below.
				this.timeValues.Add(item.time);

				foreach (var cv in item.categories)
				{
					if (!this.categoryValues.ContainsKey(cv.Key))
					{
						this.categoryValues[cv.Key] = new SortedSet<string>();
					}
					this.categoryValues[cv.Key].Add(cv.Value);
				}
			
				// x tracks which stratification level the current value is at; i and j are the
				// indices of the first and second value, used to find its sub-list.
				int x=0,i=0,j=0; 
				foreach (var sv in item.stratifications)
				{
					if (!this.stratificationValues.ContainsKey(sv.Key))
					{
						this.stratificationValues[sv.Key] = new SortedSet<string>();
					}

                    
					// Two stratifications: the first value goes into firstStrat, the second into
					// the list under that first value; x toggles 0, 1, 0.
					if (item.stratifications.Count > 1 && item.stratifications.Count < 3)
					{

						if (x == 0)
						{

							if (!firstStrat.Contains(sv.Value))
							{
								firstStrat.Add(sv.Value);
								deuxiemeStrat.Add(new List<string>());
								troisiemeStrat.Add(new List<List<string>>());
								i = firstStrat.IndexOf(sv.Value);
								x = 1;
							}
							else if (firstStrat.Contains(sv.Value))
							{
								i = firstStrat.IndexOf(sv.Value);
								x = 1;
							}
						}
						else if (!deuxiemeStrat[i].Contains(sv.Value))
						{
							deuxiemeStrat[i].Add(sv.Value);
							x = 0;
						}
						else x = 0;



					}
                    // Three stratifications: values fall into firstStrat, deuxiemeStrat[i] and
                    // troisiemeStrat[i][j] in turn. A value already present at its level is found by
                    // lookup and only advances x.
                    if (item.stratifications.Count > 2 && item.stratifications.Count < 4)
                    {

                        if (x == 0 && !firstStrat.Contains(sv.Value))
                        {
                            firstStrat.Add(sv.Value);
                            deuxiemeStrat.Add(new List<string>());
                            troisiemeStrat.Add(new List<List<string>>());
                            i = firstStrat.IndexOf(sv.Value);
                            x = 1;
                        }
                        else if (x == 0 && firstStrat.Contains(sv.Value)) { i = firstStrat.IndexOf(sv.Value); x++; }
                        else if (x == 1 && !deuxiemeStrat[i].Contains(sv.Value)) { deuxiemeStrat[i].Add(sv.Value); troisiemeStrat[i].Add(new List<string>()); j = deuxiemeStrat[i].IndexOf(sv.Value); x = 2; }
                        else if (x == 1 && deuxiemeStrat[i].Contains(sv.Value)) { j = deuxiemeStrat[i].IndexOf(sv.Value); x++; }
                        else if (x == 2 && !troisiemeStrat[i][j].Contains(sv.Value)) { troisiemeStrat[i][j].Add(sv.Value); x = 0; }
                        else x = 0;
                    }

					this.stratificationValues[sv.Key].Add(sv.Value);
				}
				
			}
			
			// Item is stored whether or not it matches the selection; AddItemToSelected only adds
			// it to SelectedItems when it does.
			this.items.Add(item);
			this.AddItemToSelected(item);
		}

		/// <summary>
		/// Merges items having the same stratification values, category values and time into one,
		/// whose interval values are the mean and whose stdvalues are the population standard
		/// deviation sqrt(E[x²] − mean²). For example, values 2 and 4 give mean 3, mean square 10,
		/// std sqrt(10 − 9) = 1.
		/// </summary>
		public void ComputeAverage()
		{
			Dictionary<string, List<Item>> groups = new Dictionary<string, List<Item>>();
			foreach (var it in this.items)
			{
				// Key order follows dictionary order, which matches for items built from the same
				// header; "@" and "*" separate stratification and category values.
				string key = "";
				foreach (var s in it.stratifications.Keys)
				{
					key += it.stratifications[s] + "@";
				}
				foreach (var c in it.categories.Keys)
				{
					key += it.categories[c] + "*";
				}
				key += it.time.ToString();

				if (groups.ContainsKey(key))
				{
					groups[key].Add(it);
				}
				else
				{
					var group = new List<Item>();
					group.Add(it);
					groups.Add(key, group);
				}
			}
			List<Item> newItems = new List<Item>();
			foreach (var k in groups.Keys)
			{
				Item average = new Item();
				var group = groups[k];
				average.stratifications = group[0].stratifications;
				average.categories = group[0].categories;
				average.time = group[0].time;
				// Summed in double: in float, equal values such as 0.1 and 0.1 leave a trace of
				// variance and a false standard deviation.
				List<double>values = new List<double>();
				List<double> squarevalues = new List<double>();
				// Slots are sized from the first item's intervals and filled by position, so every
				// item in the group must have the same intervals in the same order.
				foreach(var intervalle in group[0].intervals.Keys)
				{
					values.Add(0);
					squarevalues.Add(0);
				}
				foreach(var member in group)
				{
					int j = 0;
					foreach(var intervalle in member.intervals.Keys)
					{
						var val = member.intervals[intervalle];
						values[j] += val;
						squarevalues[j] = Math.Pow(val, 2) + squarevalues[j];
						j++;
					}
				}
				for (int i1 = 0; i1 < values.Count; i1++)
				{
					values[i1] = values[i1] / group.Count;
					squarevalues[i1] = squarevalues[i1] / group.Count;
				}
				int l = 0;
				foreach (var intervalle in group[0].intervals.Keys)
				{
					average.intervals.Add(intervalle, (float)values[l]);
					// Rounding can still make the difference slightly negative, which counts as 0.
					average.stdvalues.Add(intervalle, (float)Math.Sqrt(Math.Max(0, squarevalues[l] - Math.Pow(values[l],2))));
					l++;
				}
				newItems.Add(average);
			}
			// Only items is replaced; SelectedItems still holds the old items until a selection is
			// set again.
			items = newItems;
		}

		private void AddItemToSelected(Item item)
		{
			if (this.IsItemSelected(item))
			{
				this.selectedItems.Add(item);
			}
		}
		
		/// <summary>
		/// An item passes when its time is selected and, for each of its category or stratification
		/// keys that has a selection, its value is one of the selected values. Keys without a
		/// selection don't restrict it.
		/// </summary>
		private bool IsItemSelected(Item item)
		{
			if (item == null)
			{
				return false;
			}
			else if (!this.selectedTimeValues.Contains(item.time))
			{
				return false;
			}
			
			bool or;

			foreach (var c in item.categories)
			{
				if (c.Key.Equals(this.selectedCategoryValues.Key))
				{
					or = false;
					foreach (var value in this.selectedCategoryValues.Value)
					{
						or |= value.Equals(c.Value);
					}
					
					if (!or) return false;
				}
			}
			
			foreach (var s in item.stratifications)
			{
				if (this.selectedStratificationValues.ContainsKey(s.Key))
				{
					or = false;
					foreach (var value in this.selectedStratificationValues[s.Key])
					{
						or |= value.Equals(s.Value);
					} 
					
					if (!or) return false;
				}
			}


			return true;
		}
		
		/// <summary>
		/// Rebuilds the selection from scratch so it always reflects the current filters over all
		/// items.
		/// </summary>
		private void FilterSelectedItems()
		{
			this.selectedItems.Clear();
			
			foreach (Item item in this.items)
			{
				this.AddItemToSelected(item);
			}
		}
	}
}

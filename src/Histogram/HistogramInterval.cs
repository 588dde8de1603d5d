using System;
using System.Collections.Generic;
using System.Globalization;

namespace Histogram
{
	/// <summary>
	/// One class of a histogram, read from a header token such as "10-15", "12.5-17.5" or "30-"
	/// (an open last class, whose upper bound is infinite).
	/// </summary>
	[Serializable]
	public sealed class HistogramInterval
	{
		/// <summary>
		/// Orders intervals by lower bound, then upper bound; equal only for equal bounds.
		/// </summary>
		[Serializable]
		public class IntervalComparer : IComparer<HistogramInterval>
		{
			public IntervalComparer()
			{
			}

			public int Compare(HistogramInterval x, HistogramInterval y)
			{
				int c = x.LowerBound.CompareTo(y.LowerBound);
				if (c != 0)
				{
					return c;
				}
				return x.UpperBound.CompareTo(y.UpperBound);
			}
		}

		private float lowerBound;
		private float upperBound;
		private string label;

		public float LowerBound
		{
			get { return this.lowerBound; }
		}

		public float UpperBound
		{
			get { return this.upperBound; }
		}

		public HistogramInterval(float lowerBound, float upperBound, string label)
		{
			this.lowerBound = lowerBound;
			this.upperBound = upperBound;
			this.label = label;
		}

		/// <summary>
		/// Reads "a-b", or "a-" followed by whitespace for an open class. The header regex only
		/// accepts '.' as decimal point, so the bounds are parsed with the invariant culture.
		/// </summary>
		public static HistogramInterval GetIntervalfromString(string s)
		{
			string text = s.Trim();
			int dash = text.IndexOf('-');
			float lower = float.Parse(text.Substring(0, dash), CultureInfo.InvariantCulture);
			string upperText = text.Substring(dash + 1);
			float upper = upperText.Length == 0 ? float.PositiveInfinity : float.Parse(upperText, CultureInfo.InvariantCulture);
			return new HistogramInterval(lower, upper, text);
		}

		public override string ToString()
		{
			return this.label;
		}

		public override bool Equals(object obj)
		{
			HistogramInterval other = obj as HistogramInterval;
			return other != null && this.lowerBound == other.lowerBound && this.upperBound == other.upperBound;
		}

		public override int GetHashCode()
		{
			return this.lowerBound.GetHashCode() * 31 + this.upperBound.GetHashCode();
		}
	}
}

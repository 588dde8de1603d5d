using System.Collections.Generic;

namespace Helper
{
    /// <summary>
    /// A range given by its two ends; Values yields Min, then Max.
    /// </summary>
    public class RangeValues<T> : IValues<T>
    {
        private T min;
        private T max;
        public T Min { get => min; set => min = value; }
        public T Max { get => max; set => max = value; }

        public RangeValues(T min, T max)
        {
            this.min = min;
            this.max = max;
        }

        public virtual IEnumerable<T> Values
        {
            get => new List<T> { min, max };
        }
    }
}

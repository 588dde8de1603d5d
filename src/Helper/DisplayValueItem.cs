namespace Helper
{
    /// <summary>
    /// Wraps one value for a list control, which binds DisplayText and Value by name.
    /// </summary>
    public class DisplayValueItem<T>
    {
        public T value;

        public DisplayValueItem(T value)
        {
            this.value = value;
        }

        public string DisplayText => value?.ToString();
        public T Value => value;
    }
}

namespace Helper
{
    /// <summary>
    /// Wraps one value for a list control, which binds DisplayText and Value by name.
    /// </summary>
    public class DisplayValueItem<T>
    {
        public T @object;

        public DisplayValueItem(T value)
        {
            @object = value;
        }

        public string DisplayText => @object?.ToString();
        public T Value => @object;
    }
}

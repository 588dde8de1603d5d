namespace GPlot
{
    /// <summary>
    /// Represents a comment in the model
    /// </summary>
    public class Comment
    {
        /// <summary>
        /// The component position, if the comment is not in any component position is -1
        /// </summary>
        public int ComponentPos;

        /// <summary>
        /// The type of the component
        /// -1 -> no component type
        /// 0 -> input data
        /// 1 -> simulation
        /// 2 -> output data
        /// </summary>
        public int ComponentType;

        /// <summary>
        /// Gets or sets the name of the associated simulation name
        /// </summary>
        public string SimulationName;

        /// <summary>
        /// Gets or sets associated component text
        /// </summary>
        public string Component_Text;

        /// <summary>
        /// Gets or sets comment text
        /// </summary>
        public string Text;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Comment()
        {
            // -1 marks a comment attached to no component; the other fields keep their defaults (0
            // and null).
            ComponentPos = -1;
        }
    }

    /// <summary>
    /// The predicate to use when looking for the associated comment by component string
    /// </summary>
    public struct FindAssociatedComment
    {
        /// <summary>
        /// Intended as a predicate for list searches, e.g. list.Find(new
        /// FindAssociatedComment(s).IsMatch).
        /// </summary>
        private string Value;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">The component string</param>
        public FindAssociatedComment(string value)
        {
            this.Value = value;
        }


        /// <summary>
        /// Compare the component string when found return true
        /// </summary>
        /// <param name="comment">The comment to check for component string match</param>
        /// <returns>True the comment has the same compnent string as Value string passed to the constructor</returns>
        public bool IsMatch(Comment comment)
        {
            // Ordinal, case-sensitive string equality; two nulls match, and a null comment throws.
            return comment.Component_Text == this.Value;
        }
    }
}

/*
 * Defines an empty class with only a public parameterless constructor and no state.
 */
namespace GPlot
{
    public class GraphFormBase
    {
        #region Constructor
        public GraphFormBase()
        {
        }
        #endregion
    }
}

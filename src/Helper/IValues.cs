/*
 * A contract for types that expose a sequence of values of type T.
 */
using System.Collections.Generic;

namespace Helper
{
    public interface IValues<T>
    {
        IEnumerable<T> Values { get; }
    }
}

/*
 * Exception type with no fields of its own; the protected constructor lets serialization restore
 * its base Exception state.
 */
using System;
using System.Runtime.Serialization;

namespace h
{
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        public OpenMPWithMultipleAppdomainsException()
        {
        }
    }
}

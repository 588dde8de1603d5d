/*
 * A serializable exception with no custom message, offering only a parameterless constructor and
 * the constructor that serialization needs.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        public OpenMPWithMultipleAppdomainsException() :
            base()
        {
        }

        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

/*
 * A serializable exception type that adds nothing to System.Exception beyond the message,
 * inner-exception and deserialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    class Exception : System.Exception
    {
        public Exception(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        public Exception(string message)
            : base(message)
        {
        }

        protected Exception(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

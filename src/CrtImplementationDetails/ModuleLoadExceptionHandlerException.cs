/*
 * Extends ModuleLoadException with a second, nested exception held next to the inner one, so that
 * the primary failure and a later failure can be reported together. The nested exception survives
 * serialization under the key "NestedException": GetObjectData writes it, and the protected
 * constructor reads it back. ToString prints the type and the message, then shows the inner
 * exception as the primary one and the nested exception in a separate marked section.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// The placeholders are filled as {0} type, {1} message, {2} inner (primary) exception text
        /// and {3} nested exception text.
        /// </summary>
        const string formatString = "\n{0}: {1}\n" +
                                    "--- Start of primary exception ---\n" +
                                    "{2}\n" +
                                    "--- End of primary exception ---\n\n" +
                                    "--- Start of nested exception ---\n" +
                                    "{3}\n" +
                                    "--- End of nested exception ---\n";

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) :
            base(message, innerException)
        {
            NestedException = nestedException;
        }

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one GetObjectData writes, or GetValue throws when it finds no
            // value.
            this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public System.Exception NestedException
        {
            get 
            {
                return nestedException; 
            }
            set 
            {
                nestedException = value; 
            }
        }

        public override string ToString()
        {
            // A null inner or nested exception gives an empty section between the markers instead
            // of failing.
            string innerExceptionString = (InnerException != null) ? InnerException.ToString() : string.Empty;
            string nestedExceptionString = (NestedException != null) ? NestedException.ToString() : string.Empty;

            return string.Format(
                formatString,
                GetType(),
                Message ?? string.Empty,
                innerExceptionString ?? string.Empty,
                nestedExceptionString ?? string.Empty);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The value is stored as System.Exception so that any derived nested exception can be
            // written and read back under that type.
            info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
        }

        System.Exception nestedException = null;
    }
}

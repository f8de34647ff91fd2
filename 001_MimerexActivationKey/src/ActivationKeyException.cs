/*
 * Exception thrown by the key parsers and validity checks when a key or module is rejected; the
 * info/context constructor lets instances be deserialized.
 */
using System;

namespace Mimerex.ActivationKey
{
    [Serializable()]
    public class ActivationKeyException : Exception, System.Runtime.Serialization.ISerializable
    {
        public ActivationKeyException() : base() { }
        public ActivationKeyException(string message) : base(message) { }
        public ActivationKeyException(string message, Exception inner) : base(message, inner) { }

        public ActivationKeyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        { }
    }
}

/*
 * Defines an internal exception type with the standard constructor set: none, a message, or a
 * message plus inner exception, each passed straight to the base Exception.
 */
using System;
using System.Runtime.Serialization;
namespace Mimerex.Hd.MailboxReader.Exceptions
{
    internal class MissingSenderException: Exception
    {
        public MissingSenderException()
        {
        }

        public MissingSenderException(string message) : base(message)
        {
        }

        public MissingSenderException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// The base Exception restores the message and inner exception from the SerializationInfo
        /// during deserialization.
        /// </summary>
        protected MissingSenderException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

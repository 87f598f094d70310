/*
 * Exception type for SAM bridge errors; FromReply builds one from a failed Reply, copying its
 * RESULT and MESSAGE properties.
 */
using System;
using System.Runtime.Serialization;

namespace SamLib
{
    [Serializable]
    public class SamException : Exception
    {
        public string SamError { get; private set; }
        public string SamMessage { get; private set; }

        public SamException() { }

        public SamException(string message) : base(message) { }

        protected SamException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        internal static SamException FromReply(Reply reply)
        {
            string error;
            if (!reply.Properties.TryGetValue("RESULT", out error))
                error = null;
            string message;
            if (!reply.Properties.TryGetValue("MESSAGE", out message))
                message = null;

            // The text grows only with non-blank values, e.g. RESULT=X without MESSAGE gives "The
            // SAM bridge returned an error. Error: X".
            string msg = "The SAM bridge returned an error.";
            if (!string.IsNullOrWhiteSpace(error))
                msg += string.Format(" Error: {0}", error);
            if (!string.IsNullOrWhiteSpace(message))
                msg += string.Format(" Message: {0}", message);

            var exception = new SamException(msg);
            // These keep the raw values, null when the property is absent, even when blank text
            // was left out of the message.
            exception.SamError = error;
            exception.SamMessage = message;
            return exception;
        }
    }
}

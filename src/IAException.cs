/*
 * Exception that carries an IAError code. The constructors that take a code use that enum member's
 * name as the message, and the other constructors leave Code at the enum's default value.
 */
using System;

namespace ZALRARIA
{
    public class IAException : Exception
    {
        private IAError m_code;

        public IAError Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        public IAException() : base() { }

        public IAException(string message) : base(message) { }

        public IAException(string message, Exception innerException) : base(message, innerException) { }

        public IAException(IAError code) : base(Enum.GetName(typeof(IAError), code))
        {
            this.Code = code;
        }

        public IAException(IAError code, Exception innerException) : base(Enum.GetName(typeof(IAError), code), innerException)
        {
            this.Code = code;
        }
    }
}

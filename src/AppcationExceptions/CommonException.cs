/*
 * Base exception carrying a numeric error code; its message is looked up through the translator's
 * reader using that same code.
 */
using System;

namespace AppcationExceptions
{
    public class CommonException : Exception
    {
        private int errorCode;

        public CommonException(int errorCode, Exception innerException)
            : base(Translator.Readers.AbstractReader.getReader().getString(errorCode), innerException)
        {
            this.errorCode = errorCode;
        }

        public int ErrorCode
        {
            get { return errorCode; }
        }
    }
}

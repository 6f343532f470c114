/*
 * Turns exceptions into messages: known ones by error code through the shared reader, others by
 * prefixing the exception's own message.
 */
using System;
using AppcationExceptions;
using Translator.Readers;

namespace Translator
{
    public class ExceptionTranslator
    {
        public static string Translate(CommonException ex)
        {
            return AbstractReader.getReader().getString(ex.ErrorCode);
        }

        public static string UnknowException(Exception ex)
        {
            return "Đã xảy ra lỗi: " + ex.Message;
        }
    }
}

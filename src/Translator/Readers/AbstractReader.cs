/*
 * Supplies one shared message reader for error codes. It is created on first request as a
 * VietnameseReader and reused afterwards.
 */
namespace Translator.Readers
{
    public abstract class AbstractReader
    {
        private static AbstractReader reader = null;

        public static AbstractReader getReader()
        {
            if (reader == null) reader = new VietnameseReader();
            return reader;
        }

        public abstract string getString(int code);
    }
}

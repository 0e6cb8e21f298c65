/*
 * Decodes a byte buffer as UTF-8 or as little-endian UTF-16 and cuts the text at the first NUL
 * character, so zero-padded buffers yield only their text.
 */
using System.Text;

namespace HidLibrary
{
    internal static class Extensions
    {
        public static string ToUTF8String(this byte[] buffer)
        {
            var str = Encoding.UTF8.GetString(buffer);
            // With no '\0' the whole decoded string is kept; an empty buffer gives an empty
            // string.
            var end = str.IndexOf('\0');
            return end >= 0 ? str.Remove(end) : str;
        }

        public static string ToUTF16String(this byte[] buffer)
        {
            var str = Encoding.Unicode.GetString(buffer);
            var end = str.IndexOf('\0');
            return end >= 0 ? str.Remove(end) : str;
        }
    }
}

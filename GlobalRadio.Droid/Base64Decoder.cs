using System;

namespace GlobalRadio.Droid
{
    /// <summary>
    /// Decodes the base64 text of a station's Source into the bytes of its stream URL.
    /// </summary>
    public class Base64Decoder
    {
        readonly char[] source;

        public Base64Decoder(char[] source)
        {
            this.source = source;
        }

        public byte[] GetDecoded()
        {
            return Convert.FromBase64CharArray(source, 0, source.Length);
        }
    }
}

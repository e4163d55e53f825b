/*
 * Stand-in of Android.Graphics.Bitmap and BitmapFactory (Mono.Android): a bitmap is its size;
 * DecodeByteArray reads width and height from a PNG or BMP header (null for other bytes, as
 * Android gives for what it cannot decode).
 */
using System;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }

        public override string ToString() => "bitmap " + Width + "x" + Height;
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var s = new ArraySegment<byte>(data, offset, length);
            int Be32(int i) => s[i] << 24 | s[i + 1] << 16 | s[i + 2] << 8 | s[i + 3];
            int Le32(int i) => s[i] | s[i + 1] << 8 | s[i + 2] << 16 | s[i + 3] << 24;
            if (s.Count >= 24 && s[0] == 0x89 && s[1] == 'P' && s[2] == 'N' && s[3] == 'G')
                return new Bitmap(Be32(16), Be32(20));
            if (s.Count >= 26 && s[0] == 'B' && s[1] == 'M')
                return new Bitmap(Le32(18), Math.Abs(Le32(22)));
            return null;
        }
    }
}

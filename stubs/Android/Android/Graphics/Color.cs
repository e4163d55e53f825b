/*
 * Stand-in of Android.Graphics.Color (Mono.Android): an ARGB value, parsed from "#RRGGBB" or
 * "#AARRGGBB" as Color.parseColor does.
 */
using System;
using System.Globalization;

namespace Android.Graphics
{
    public readonly struct Color
    {
        readonly int argb;

        public Color(int argb) => this.argb = argb;

        public int ToArgb() => argb;

        public static implicit operator int(Color c) => c.argb;

        public static Color ParseColor(string colorString)
        {
            var s = colorString ?? "";
            if (s.StartsWith("#") && (s.Length == 7 || s.Length == 9) && uint.TryParse(s.Substring(1), NumberStyles.HexNumber, null, out var v))
                return new Color((int)(s.Length == 7 ? v | 0xff000000 : v));
            throw new ArgumentException("Unknown color");
        }

        public override string ToString() => "#" + argb.ToString("X8");
    }
}

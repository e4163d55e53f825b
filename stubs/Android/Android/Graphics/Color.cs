/*
 * Stand-in of Android.Graphics.Color (Mono.Android): an ARGB value, parsed from "#RRGGBB",
 * "#AARRGGBB" or a colour name (red, navy, ...; any case) as Color.parseColor does.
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

        public static Color Transparent => new Color(0);

        public static Color ParseColor(string colorString)
        {
            // A null or empty string gives the "Unknown color" ArgumentException here, while
            // Android's parseColor fails on either before parsing, with another exception.
            var s = colorString ?? "";
            if (s.StartsWith("#") && (s.Length == 7 || s.Length == 9) && uint.TryParse(s.Substring(1), NumberStyles.HexNumber, null, out var v))
                return new Color((int)(s.Length == 7 ? v | 0xff000000 : v));
            if (Names.TryGetValue(s, out var named))
                return new Color(unchecked((int)named));
            throw new ArgumentException("Unknown color");
        }

        static readonly System.Collections.Generic.Dictionary<string, uint> Names = new System.Collections.Generic.Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase)
        {
            ["black"] = 0xff000000, ["darkgray"] = 0xff444444, ["darkgrey"] = 0xff444444, ["gray"] = 0xff888888, ["grey"] = 0xff888888,
            ["lightgray"] = 0xffcccccc, ["lightgrey"] = 0xffcccccc, ["white"] = 0xffffffff, ["red"] = 0xffff0000, ["green"] = 0xff00ff00,
            ["blue"] = 0xff0000ff, ["yellow"] = 0xffffff00, ["cyan"] = 0xff00ffff, ["aqua"] = 0xff00ffff, ["magenta"] = 0xffff00ff,
            ["fuchsia"] = 0xffff00ff, ["lime"] = 0xff00ff00, ["maroon"] = 0xff800000, ["navy"] = 0xff000080, ["olive"] = 0xff808000,
            ["purple"] = 0xff800080, ["silver"] = 0xffc0c0c0, ["teal"] = 0xff008080,
        };

        public override string ToString() => "#" + argb.ToString("X8");
    }
}

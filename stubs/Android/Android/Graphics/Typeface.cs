/*
 * Stand-in of Android.Graphics.Typeface (Mono.Android): a named font; from assets it is the
 * asset's path, which must exist as on Android.
 */
namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public sealed partial class Typeface : Java.Lang.Object
    {
        Typeface(string name, TypefaceStyle style)
        {
            Name = name;
            Style = style;
        }

        public string Name { get; }
        public TypefaceStyle Style { get; }

        public static readonly Typeface Default = new Typeface("sans-serif", TypefaceStyle.Normal);

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);

        public override string ToString() => Name;
    }
}

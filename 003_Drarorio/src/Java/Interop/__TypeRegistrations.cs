/*
 * Maps Java class names in one package to .NET types. RegisterPackages passes TypeManager the
 * package prefix and a lookup delegate, which TypeManager can call with a Java class name. The
 * delegate fills the mapping table on its first call and resolves each name through Lookup.
 */
using System;
using Android.Runtime;
namespace Java.Interop {
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification="Conflicts with Java Package name")]
	class __TypeRegistrations {
		/// <summary>
		/// Each entry reads "javaName:managedName". Java nested classes use $ and .NET nested types
		/// use /.
		/// </summary>
		static string[] package_com_drarorio_smilerating_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new[]{ "com/drarorio/smilerating" },
					new Converter <string, Type> [] {
					lookup_com_drarorio_smilerating_package,
				});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java name absent from the table yields null.
			if (t == null)
				return null;
			// This can still return null if the mapped managed name does not resolve.
			return Type.GetType (t);
		}

		static Type lookup_com_drarorio_smilerating_package (string klass)
		{
			// The table is built on the first call and then reused.
			if (package_com_drarorio_smilerating_mappings == null)
				package_com_drarorio_smilerating_mappings = new string[]{
					"com/drarorio/smilerating/BaseRating:Drarorio.SmileRatingLib.BaseRating",
					"com/drarorio/smilerating/BaseRating$Eye:Drarorio.SmileRatingLib.BaseRating/Eye",
					"com/drarorio/smilerating/BaseRating$EyeEmotion:Drarorio.SmileRatingLib.BaseRating/EyeEmotion",
					"com/drarorio/smilerating/BaseRating$Line:Drarorio.SmileRatingLib.BaseRating/Line",
					"com/drarorio/smilerating/BaseRating$Point:Drarorio.SmileRatingLib.BaseRating/Point",
					"com/drarorio/smilerating/BaseRating$Smile:Drarorio.SmileRatingLib.BaseRating/Smile",
					"com/drarorio/smilerating/BaseRating$Smileys:Drarorio.SmileRatingLib.BaseRating/Smileys",
					"com/drarorio/smilerating/SmileRating:Drarorio.SmileRatingLib.SmileRating",
					"com/drarorio/smilerating/SmileRating$ClickAnalyser:Drarorio.SmileRatingLib.SmileRating/ClickAnalyser",
				};
			return Lookup (package_com_drarorio_smilerating_mappings, klass);
		}
	}
}

/*
 * Registers the com/pd/chocobar package with TypeManager so its Java class names resolve to
 * managed types, with each match then loaded through Type.GetType.
 */
namespace Java.Interop {
	internal class __TypeRegistrations {
		static string[] package_com_pd_chocobar_mappings;
		
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new [] {"com/pd/chocobar"}, new [] { new System.Converter <string, System.Type> (lookup_com_pd_chocobar_package) });
		}
		
		static System.Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			// Unmapped Java names return null without calling Type.GetType.
			if (type == null)
				return null;
			return System.Type.GetType (type);
		}
		
		static System.Type lookup_com_pd_chocobar_package (string klass)
		{
			// The table is filled on the first lookup, and each entry pairs a Java name with a
			// managed type name.
			if (package_com_pd_chocobar_mappings == null) {
				package_com_pd_chocobar_mappings = new string[] {
					"com/pd/chocobar/ChocoBar:SOLVARIO.ChocoBarLib.ChocoBar",
					"com/pd/chocobar/ChocoBar$Builder:SOLVARIO.ChocoBarLib.ChocoBar/Builder",
					"com/pd/chocobar/ChocoBarUtils:SOLVARIO.ChocoBarLib.ChocoBarUtils",
				};
			}
			return Lookup (package_com_pd_chocobar_mappings, klass);
		}
	}
}

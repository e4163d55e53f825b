/*
 * Maps the ChocoBar Java duration constants to a typed enum; each IntDefinition names the Java
 * field a value mirrors, so Short stands for LENGTH_SHORT, -1.
 */
using Android.Runtime;
using Java.Lang;

namespace SOLVARIO.ChocoBarLib
{
    public enum DurationLength
    {
        [IntDefinition(null, JniField = "com/pd/chocobar/ChocoBar.LENGTH_LONG")]
        Long = 0,
        [IntDefinition(null, JniField = "com/pd/chocobar/ChocoBar.LENGTH_SHORT")]
        Short = -1,
        [IntDefinition(null, JniField = "com/pd/chocobar/ChocoBar.LENGTH_INDEFINITE")]
        Indefinite = -2
    }
}

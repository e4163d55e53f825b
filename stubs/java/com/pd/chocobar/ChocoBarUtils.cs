/*
 * Stands in for the Java library class com.pd.chocobar.ChocoBarUtils; the binding only
 * constructs it, so it has nothing but its constructor.
 */
namespace com.pd.chocobar
{
    public class ChocoBarUtils
    {
    }
}

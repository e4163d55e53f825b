// Stands in for the Realm database: the base class of stored models.
namespace Realms
{
    /// <summary>Base class of the objects a Realm stores. Models here are plain objects kept by reference.</summary>
    public class RealmObject
    {
    }
}

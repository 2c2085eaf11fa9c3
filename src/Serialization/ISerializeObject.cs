/*
 * Converts an object to an object array and rebuilds one from such an array.
 */
namespace Serialization
{
    public interface ISerializeObject
    {
        object[] Serialize(object target);
        object Deserialize(object[] data);
    }
}

/*
 * Converts a value to a string and back.
 */
namespace EvneZo.Serialization
{
	public interface ISerializer<T>
	{
		T Deserialize(string str);
		string Serialize(T t);
	}
}

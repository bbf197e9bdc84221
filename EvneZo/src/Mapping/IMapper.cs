/*
 * A one-way conversion from one type to another, contravariant in its input and covariant in its
 * output.
 */
namespace EvneZo.Mapping
{
	public interface IMapper<in TInput, out TOutput>
	{
		TOutput Map(TInput input);
	}
}

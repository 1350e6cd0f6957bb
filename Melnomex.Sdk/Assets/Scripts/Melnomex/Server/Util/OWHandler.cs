/*
 * Generic callback contract that takes a value of type T together with a request object.
 */
namespace Melnomex.Server.Util
{
	public interface OWHandler<T, WWW>
	{
		void handle(T t, WWW www);
	}
}

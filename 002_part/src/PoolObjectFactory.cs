/// <summary>
/// Builds and disposes of the objects of one Pool.
/// </summary>
public interface PoolObjectFactory
{
	object createObject();
	void destroy(object @object);
}

/// <summary>
/// Told by PoolComponent of every object it hands out (created) and takes back (freed).
/// </summary>
public interface PoolComponentListener
{
	void created(InfoComponent info);
	void freed(InfoComponent info);
}

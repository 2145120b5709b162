/// <summary>
/// One shared instance of T, made on first use; it lives for the whole run, across scenes.
/// </summary>
public class Singleton<T> where T : new()
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = new T();
			return instance;
		}
	}
}

/// <summary>
/// The markers shown on a hinted object.
/// </summary>
public class HintObjectPooler : ObjectPooler
{
	public static HintObjectPooler instance;

	void Awake()
	{
		instance = this;
	}
}

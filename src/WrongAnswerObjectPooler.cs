/// <summary>
/// The markers shown where a tap finds nothing.
/// </summary>
public class WrongAnswerObjectPooler : ObjectPooler
{
	public static WrongAnswerObjectPooler instance;

	void Awake()
	{
		instance = this;
	}
}

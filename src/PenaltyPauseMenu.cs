using UnityEngine;

/// <summary>
/// The penalty menu after five quick wrong taps: play resumes when its countdown runs out. The
/// controller reruns Start on every penalty.
/// </summary>
public class PenaltyPauseMenu : MonoBehaviour
{
	public GameObject gameController;
	public float penaltyTime = 3f;
	float timeLeft;

	void Start()
	{
		timeLeft = penaltyTime;
	}

	// Runs only while the penalty menu is shown.
	void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
			gameController.SendMessage("ResumeGame");
	}
}

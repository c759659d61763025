using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a level's own game script does with the controller: drains the combo each frame of play,
/// and looks up each tap.
/// </summary>
public class LevelScript : MonoBehaviour
{
	public dynamic controller;
	/// <summary>The listed objects' names by their Object_N.</summary>
	public readonly Dictionary<string, string> listed = new Dictionary<string, string>();
	bool tapped;

	/// <summary>A tap at this screen point in the coming frame.</summary>
	public void Tap(Vector3 screenPoint)
	{
		Input.mousePosition = screenPoint;
		tapped = true;
	}

	void Update()
	{
		bool tap = tapped;
		tapped = false;
		if (!Variables.startGame)
			return;
		controller.ComboByTime();
		if (!tap)
			return;
		string name = controller.RaycastFunct2D(Input.mousePosition);
		string key;
		if (name.Length > 0 && listed.TryGetValue(name, out key))
		{
			controller.ChangeObjectInList(key, key);
			controller.AddScore(10);
			controller.FillCombo();
			GameObject.Find(name).collider2D.enabled = false;
			controller.numberOfHiddenObjects--;
		}
		else
			controller.WrongAnswer();
	}
}

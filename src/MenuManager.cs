using UnityEngine;

/// <summary>
/// Shows one menu at a time: the controllers register their menus in disabledObjects.
/// </summary>
public class MenuManager : MonoBehaviour
{
	public GameObject[] disabledObjects;

	public void DisableObject(GameObject o)
	{
		o.SetActive(false);
	}

	/// <summary>
	/// Hides every registered menu, then shows this one.
	/// </summary>
	public void ShowMenu(GameObject menu)
	{
		foreach (GameObject o in disabledObjects)
			DisableObject(o);
		menu.SetActive(true);
	}
}

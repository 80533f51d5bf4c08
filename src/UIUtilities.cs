using UnityEngine;
using TMPro;


public static class UIUtilities
{
	public static GameObject CreatePrefab(string path, Transform parent)
	{
		return Object.Instantiate(Resources.Load<GameObject>(path), parent);
	}

	// The text under the object is sized to a thirtieth of the screen's height times scale.
	public static void AddFontHandler(GameObject gameObject, float scale)
	{
		gameObject.transform.GetComponentInChildren<TextMeshProUGUI>().fontSize = Screen.height/30f*scale;
	}

	public static void AddTextFontHandler(GameObject gameObject)
	{
		AddFontHandler(gameObject, 1f);
	}
}

using UnityEngine;


public class WidescreenFixer: MonoBehaviour
{
	// On a screen wider than 16:9 the object keeps to a centred 16:9 area.
	private void Awake()
	{
		float width = Screen.height*16f/9f/Screen.width;
		if(width < 1f)
		{
			RectTransform rectTransform = GetComponent<RectTransform>();
			rectTransform.anchorMin = new Vector2((1f - width)/2f, 0f);
			rectTransform.anchorMax = new Vector2((1f + width)/2f, 1f);
		}
	}
}

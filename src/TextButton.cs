using UnityEngine;


public class TextButton: MonoBehaviour
{
	public void SetText(string label, bool fade)
	{
		GetComponentInChildren<FadeTextMesh>().SetLabel(label, fade);
	}
}

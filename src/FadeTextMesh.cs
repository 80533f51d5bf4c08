using UnityEngine;
using TMPro;


public class FadeTextMesh: MonoBehaviour
{
	public float commaMultiplier = 4f;
	public float periodMultiplier = 8f;
	private TextMeshProUGUI textMesh;
	private float wait;

	private void Awake()
	{
		textMesh = GetComponent<TextMeshProUGUI>();
	}

	// The label's text comes from the strings table; a label without an entry shows as it is.
	public void SetLabel(string label, bool fade)
	{
		string text = new Data("strings", label).GetString("text");
		textMesh.text = text == "" ? label : text;
		textMesh.maxVisibleCharacters = fade ? 0 : textMesh.text.Length;
		wait = 0f;
	}

	// One character every 0.02 seconds; after a comma or period the pause is times its multiplier.
	private void Update()
	{
		wait -= Time.deltaTime;
		while(wait <= 0f && textMesh.maxVisibleCharacters < textMesh.text.Length)
		{
			char shown = textMesh.text[textMesh.maxVisibleCharacters++];
			wait += 0.02f * (shown == ',' ? commaMultiplier : shown == '.' ? periodMultiplier : 1f);
		}
	}
}

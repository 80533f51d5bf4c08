using UnityEngine;


public class UIAnimator: MonoBehaviour
{
	private CanvasGroup canvasGroup;
	private float speed;

	private void Awake()
	{
		canvasGroup = GetComponent<CanvasGroup>();
	}

	public void FadeIn(float time, bool reset)
	{
		if(reset)
		{
			canvasGroup.alpha = 0f;
		}
		speed = 1f/time;
	}

	private void Update()
	{
		canvasGroup.alpha = Mathf.Min(1f, canvasGroup.alpha + speed*Time.deltaTime);
	}
}

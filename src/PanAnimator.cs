using UnityEngine;


public class PanAnimator: MonoBehaviour
{
	private float homeX;
	private float speed;

	private void Awake()
	{
		homeX = transform.localPosition.x;
	}

	// Slides the object in the direction ("left" or "right") from distance away back to where it
	// stood, in half a second.
	public void SetUp(string direction, float distance, bool reset)
	{
		Vector3 position = transform.localPosition;
		if(reset)
		{
			transform.localPosition = new Vector3(homeX + (direction == "right" ? -distance : distance), position.y, position.z);
		}
		speed = distance*2f;
	}

	private void Update()
	{
		Vector3 position = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.MoveTowards(position.x, homeX, speed*Time.deltaTime), position.y, position.z);
	}
}

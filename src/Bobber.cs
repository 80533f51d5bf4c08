using UnityEngine;


public class Bobber: MonoBehaviour
{
	public float defaultY;

	private void Update()
	{
		Vector3 position = transform.localPosition;
		transform.localPosition = new Vector3(position.x, defaultY + Mathf.Sin(Time.time*3f)*0.25f, position.z);
	}
}

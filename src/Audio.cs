using UnityEngine;


public class Audio: MonoBehaviour
{
	public static Audio Instance;
	private AudioSource audioSource;

	private void Awake()
	{
		Instance = this;
		audioSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlaySFX(string path)
	{
		audioSource.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + path));
	}
}

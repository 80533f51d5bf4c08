using System;
using UnityEngine;


public class SpriteComponent: MonoBehaviour
{
	public Sprite[] sprites;

	public Sprite[] LoadSprites(string path)
	{
		sprites = Resources.LoadAll<Sprite>(path);
		return sprites;
	}

	public Sprite GetSprite(string name, Sprite[] sprites)
	{
		return Array.Find(sprites, sprite => sprite.name == name);
	}
}

/*
 * Looks up the tk2dSprite on its own game object in Awake and keeps it in a private field.
 */
using UnityEngine;

public class TextureLoaderSprite : MonoBehaviour
{
	public string name;
	private tk2dSprite sprite;
	static tk2dSpriteCollectionSize SIZE = tk2dSpriteCollectionSize.Explicit(1, 640);
	
	void Awake()
	{
		sprite = GetComponent<tk2dSprite>();
	}

}

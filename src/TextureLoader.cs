/*
 * Start loads the image at `url` as a local file and, once it arrives, sets it as the main texture
 * of every material in `data`.
 */
using UnityEngine;
using System.Collections;

public class TextureLoader : MonoBehaviour {

	public string url = "/Users/user/SKYPE/DOWN/wonderland_1.png";

	public tk2dSpriteCollectionData data;


	IEnumerator Start () {
		WWW www = new WWW("file://"+url);
		yield return www;
		
		foreach (Material mat in data.materials)
		{
			mat.mainTexture = www.texture;
		}
	}
}

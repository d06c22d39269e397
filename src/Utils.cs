/*
 * Helpers for tk2d sprites and tween components. The two Load methods turn a texture from
 * TextureHolder into a one-sprite collection at run time and assign it, returning false when no
 * texture is found. GetRotation and GetScale return a tween component, adding one when the object
 * has none.
 */
using UnityEngine;

public class Utils {
	private static tk2dSpriteCollectionSize SIZE = tk2dSpriteCollectionSize.Explicit(1, 1);

	public static Vector3 Copy(Vector3 v) {
		return new Vector3(v.x, v.y, v.z);
	}

	public static void SetShader(tk2dSprite sprite, Shader shader, Color color) {
		sprite.gameObject.renderer.material.shader = shader;
		sprite.gameObject.renderer.material.color = color;
	}

	public static bool Load(tk2dSprite sprite, string path) {
		Log.e("Utils.Load("+path+")");
		Texture texture = TextureHolder.GetTexture(path);
		if (texture != null) {
			// The whole texture becomes sprite 0, with its anchor at the texture's centre.
			tk2dSpriteCollectionData sc = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(texture, SIZE, new Rect(0, 0, texture.width, texture.height), new Vector2(texture.width/2, texture.height/2));
			// Clamp stops the edges of the texture from bleeding in from the opposite side when it
			// is sampled.
			texture.wrapMode = TextureWrapMode.Clamp;
			texture.filterMode = FilterMode.Bilinear;
			sprite.SetSprite(sc, 0);
			return true;
		} else {
			Debug.Log("texture not found: "+path);
		}
		return false;
	}
	
	public static bool LoadWithNormals(tk2dSprite sprite, string path) {
		Texture texture = TextureHolder.GetTexture(path);
		if (texture != null) {
			tk2dSpriteCollectionData sc = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(texture, SIZE, new Rect(0, 0, texture.width, texture.height), new Vector2(texture.width/2, texture.height/2));
			tk2dSpriteDefinition sd = sc.GetSpriteDefinition(0);
			if (sd != null) {
				// Four normals, one per corner of the sprite quad, all pointing along negative z
				// toward the camera.
				sd.normals = new Vector3[] { new Vector3(0, 0, -0.9999999f), new Vector3(0, 0, -0.9999999f), new Vector3(0, 0, -0.9999999f), new Vector3(0, 0, -0.9999999f) };
			}
			sprite.SetSprite(sc, 0);
			return true;
		} else {
			Debug.Log("texture not found: "+path);
		}
		return false;
	}
	
	public static TweenRotation GetRotation(GameObject go) {
		TweenRotation rotation = go.GetComponent<TweenRotation>();
		// Reuses an existing tween so repeated calls do not stack components on the object.
		if (rotation == null) {
			rotation = go.AddComponent<TweenRotation>();
		}
		return rotation;
	}
	
	public static TweenScale GetScale(GameObject go) {
		TweenScale scale = go.GetComponent<TweenScale>();
		if (scale == null) {
			scale = go.AddComponent<TweenScale>();
		}
		return scale;
	}
}

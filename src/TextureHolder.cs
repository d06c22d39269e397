using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads each texture from Resources once; a missing one is remembered as null.
/// </summary>
public class TextureHolder {
	private static Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

	public static Texture GetTexture(string path) {
		Texture texture;
		if (!textures.TryGetValue(path, out texture)) {
			texture = Resources.Load(path) as Texture;
			textures[path] = texture;
		}
		return texture;
	}
}

// Stand-in for 2D Toolkit (tk2d), the sprite renderer: sprites, text meshes and sprite
// collections are kept as data, and nothing is drawn. tk2dButton raises its events from the mouse.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	public Vector3 scale = new Vector3(1, 1, 1);
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	/// <summary>Picks the sprite of that name in its collection.</summary>
	public void SetSprite(string name)
	{
		for (int i = 0; i < Collection.spriteDefinitions.Length; i++)
			if (Collection.spriteDefinitions[i].name == name)
				spriteId = i;
	}

	public void SetSprite(tk2dSpriteCollectionData collection, int id)
	{
		Collection = collection;
		spriteId = id;
	}

	/// <summary>The size of its sprite's definition times scale; zero with none.</summary>
	public Bounds GetUntrimmedBounds()
	{
		Bounds bounds = new Bounds();
		tk2dSpriteDefinition definition = Collection == null ? null : Collection.GetSpriteDefinition(spriteId);
		if (definition != null)
			bounds.size = new Vector3(definition.size.x * scale.x, definition.size.y * scale.y, definition.size.z * scale.z);
		return bounds;
	}
}

public class tk2dTiledSprite : MonoBehaviour
{
	public Vector2 dimensions;
}

public class tk2dSlicedSprite : MonoBehaviour
{
	public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color { get; set; } = Color.white;
	public Vector3 scale = new Vector3(1, 1, 1);

	/// <summary>Nothing is drawn, so there is no mesh to rebuild.</summary>
	public void Commit()
	{
	}
}

public class tk2dSpriteDefinition
{
	public string name;
	public Vector3 size;
	public Vector3[] normals;
}

public class tk2dSpriteCollectionData : Object
{
	public Material[] materials = new Material[0];
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	public tk2dSpriteDefinition GetSpriteDefinition(int id)
	{
		return id >= 0 && id < spriteDefinitions.Length ? spriteDefinitions[id] : null;
	}
}

/// <summary>How a collection maps pixels to world units; here a pixel is always one unit.</summary>
public class tk2dSpriteCollectionSize
{
	public static tk2dSpriteCollectionSize Explicit(float orthoSize, float targetHeight)
	{
		return new tk2dSpriteCollectionSize();
	}
}

namespace tk2dRuntime
{
	public static class SpriteCollectionGenerator
	{
		/// <summary>One sprite of the region's size, and one material that holds the texture.</summary>
		public static tk2dSpriteCollectionData CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor)
		{
			tk2dSpriteCollectionData data = new tk2dSpriteCollectionData();
			data.name = texture.name;
			data.materials = new Material[] { new Material { mainTexture = texture } };
			data.spriteDefinitions = new tk2dSpriteDefinition[] { new tk2dSpriteDefinition { name = texture.name, size = new Vector3(region.width, region.height, 0) } };
			return data;
		}
	}
}

/// <summary>Raises ButtonDownEvent when mouse button 0 goes down over its collider, and ButtonUpEvent when it is released.</summary>
public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandler(tk2dButton source);

	public event ButtonHandler ButtonDownEvent;
	public event ButtonHandler ButtonUpEvent;

	private bool pressed;

	void Update()
	{
		RaycastHit hit;
		if (Input.GetMouseButtonDown(0) && collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue)) {
			pressed = true;
			if (ButtonDownEvent != null)
				ButtonDownEvent(this);
		} else if (Input.GetMouseButtonUp(0) && pressed) {
			pressed = false;
			if (ButtonUpEvent != null)
				ButtonUpEvent(this);
		}
	}
}

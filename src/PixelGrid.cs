/*
 * Keeps a width-by-height color array as the picture's data and turns it into a sprite on this
 * object. Start fills the array with defaultColor, adds a SpriteRenderer and builds the first
 * sprite. Because both the array and the renderer are created there, painting works only after
 * Start has run. Each accepted paint rebuilds the whole texture from the array.
 */
using UnityEngine;

public class PixelGrid : MonoBehaviour
{
	/// <summary>
	/// Indexed [x, y] in the same way as Texture2D.SetPixel, whose y = 0 is the bottom row.
	/// </summary>
	private Color[,] texturePixels;

	private SpriteRenderer spriteRenderer;

	/// <summary>
	/// Read by Start to size the array and by every rebuild to size the texture. For example, 10 by
	/// 10 gives a 100-pixel texture.
	/// </summary>
	public int width = 10;

	public int height = 10;

	public Color defaultColor = Color.white;

	private void Start()
	{
		texturePixels = new Color[width, height];
		for (int i = 0; i < width; i++)
		{
			for (int j = 0; j < height; j++)
			{
				texturePixels[i, j] = defaultColor;
			}
		}
		// A renderer is added here rather than looked up, so RefreshTexture always has one to
		// assign the first sprite to.
		spriteRenderer = gameObject.AddComponent<SpriteRenderer>();
		RefreshTexture();
	}

	/// <summary>
	/// Out-of-range coordinates are ignored; for example, (10, 0) on a 10-wide grid does nothing.
	/// Painting n pixels triggers n full rebuilds.
	/// </summary>
	public void PaintPixel(int x, int y, Color col)
	{
		if (x >= 0 && x < width && y >= 0 && y < height)
		{
			texturePixels[x, y] = col;
			RefreshTexture();
		}
	}

	/// <summary>
	/// A new Texture2D is made each call; the previous sprite and its texture are destroyed here.
	/// </summary>
	public void RefreshTexture()
	{
		Texture2D texture2D = new Texture2D(width, height);
		for (int i = 0; i < width; i++)
		{
			for (int j = 0; j < height; j++)
			{
				texture2D.SetPixel(i, j, texturePixels[i, j]);
			}
		}
		// Apply pushes the SetPixel writes into the texture the sprite draws from.
		texture2D.Apply();
		// Unity does not collect textures and sprites made at runtime, so the old ones go here.
		if (spriteRenderer.sprite != null)
		{
			Destroy(spriteRenderer.sprite.texture);
			Destroy(spriteRenderer.sprite);
		}
		// The rect covers the whole texture, and the 0.5, 0.5 pivot centres the sprite on the
		// object. At the default 100 pixels per unit, a 10-wide grid is 0.1 units across.
		spriteRenderer.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, width, height), new Vector2(0.5f, 0.5f));
		spriteRenderer.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	/// <summary>
	/// Builds the same texture and sprite as RefreshTexture, with a centre pivot and unit scale.
	/// The previously assigned sprite is just replaced here. UpdateSpriteScale and UpdateSpriteRect
	/// take the same steps.
	/// </summary>
	public void UpdateSpriteOffset()
	{
		Texture2D texture2D = new Texture2D(width, height);
		for (int i = 0; i < width; i++)
		{
			for (int j = 0; j < height; j++)
			{
				texture2D.SetPixel(i, j, texturePixels[i, j]);
			}
		}
		texture2D.Apply();
		spriteRenderer.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, width, height), new Vector2(0.5f, 0.5f));
		spriteRenderer.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void UpdateSpriteScale()
	{
		Texture2D texture2D = new Texture2D(width, height);
		for (int i = 0; i < width; i++)
		{
			for (int j = 0; j < height; j++)
			{
				texture2D.SetPixel(i, j, texturePixels[i, j]);
			}
		}
		texture2D.Apply();
		spriteRenderer.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, width, height), new Vector2(0.5f, 0.5f));
		spriteRenderer.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	/// <summary>
	/// Same bounds check and rebuild as PaintPixel.
	/// </summary>
	public void PaintPixelSafe(int x, int y, Color col)
	{
		if (x >= 0 && x < width && y >= 0 && y < height)
		{
			texturePixels[x, y] = col;
			RefreshTexture();
		}
	}

	public void UpdateSpriteRect()
	{
		Texture2D texture2D = new Texture2D(width, height);
		for (int i = 0; i < width; i++)
		{
			for (int j = 0; j < height; j++)
			{
				texture2D.SetPixel(i, j, texturePixels[i, j]);
			}
		}
		texture2D.Apply();
		spriteRenderer.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, width, height), new Vector2(0.5f, 0.5f));
		spriteRenderer.transform.localScale = new Vector3(1f, 1f, 1f);
	}
}

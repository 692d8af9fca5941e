// Stand-in for Unity's textures, sprites, tilemaps, UI and TextMeshPro components. Unity cannot be
// had here; these keep what the game's scripts call: the pixels, colours, tiles and texts that
// Unity would draw, so the host can show them.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public enum TextureWrapMode
    {
        Repeat, Clamp
    }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }

        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        private readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && x < width && y >= 0 && y < height)
            {
                pixels[y * width + x] = color;
            }
        }

        public Color GetPixel(int x, int y)
        {
            // Always clamps in this stub, ignoring wrapMode; Unity clamps or repeats according to
            // the texture's wrap mode.
            x = x < 0 ? 0 : x >= width ? width - 1 : x;
            y = y < 0 ? 0 : y >= height ? height - 1 : y;
            return pixels[y * width + x];
        }

        /// <summary>
        /// Does nothing in this stub, since GetPixel reads the array directly; in Unity this
        /// uploads the pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// As in Unity, a rect that does not lie inside the texture makes no sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
            {
                Debug.LogWarning("Could not create a sprite: its rect lies outside the texture.");
                return null;
            }
            return new Sprite { texture = texture };
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;

        public Color color = Color.white;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public UnityEvent()
        {
        }

        internal UnityEvent(UnityEvent other)
        {
            listeners.AddRange(other.listeners);
        }

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;

        public Color color = Color.white;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        internal override void OnCloned()
        {
            onClick = new UnityEvent(onClick);
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_InputField : UnityEngine.Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : Object
    {
    }

    public class Tile : TileBase
    {
    }

    public struct BoundsInt
    {
        public Vector3Int min, max;

        /// <summary>
        /// Every position from min up to, not including, max.
        /// </summary>
        public IEnumerable<Vector3Int> allPositionsWithin
        {
            get
            {
                for (int z = min.z; z < max.z; z++)
                {
                    for (int y = min.y; y < max.y; y++)
                    {
                        for (int x = min.x; x < max.x; x++)
                        {
                            yield return new Vector3Int(x, y, z);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A rectangular grid of tiles, each with its own colour, cells of cellSize from the origin.
    /// </summary>
    public class Tilemap : Behaviour
    {
        private readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
        private readonly Dictionary<Vector3Int, Color> colors = new Dictionary<Vector3Int, Color>();

        public Vector3 cellSize = new Vector3(1f, 1f, 0f);

        public BoundsInt cellBounds
        {
            get
            {
                // Computed from the tiles present now, so the bounds shrink when tiles are
                // removed; Unity's cellBounds shrinks only on CompressBounds.
                if (tiles.Count == 0)
                {
                    return new BoundsInt();
                }
                Vector3Int min = new Vector3Int(int.MaxValue, int.MaxValue, int.MaxValue), max = new Vector3Int(int.MinValue, int.MinValue, int.MinValue);
                foreach (Vector3Int p in tiles.Keys)
                {
                    min = new Vector3Int(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
                    max = new Vector3Int(System.Math.Max(max.x, p.x + 1), System.Math.Max(max.y, p.y + 1), System.Math.Max(max.z, p.z + 1));
                }
                return new BoundsInt { min = min, max = max };
            }
        }

        public void SetTile(Vector3Int position, TileBase tile)
        {
            if (tile == null)
            {
                tiles.Remove(position);
                return;
            }
            tiles[position] = tile;
            colors.TryAdd(position, Color.white);
        }

        public bool HasTile(Vector3Int position) => tiles.ContainsKey(position);

        public void SetColor(Vector3Int position, Color color)
        {
            if (HasTile(position))
            {
                colors[position] = color;
            }
        }

        public Color GetColor(Vector3Int position) => colors.TryGetValue(position, out Color color) ? color : Color.white;

        public Vector3 CellToWorld(Vector3Int position) => transform.position + new Vector3(position.x * cellSize.x, position.y * cellSize.y, position.z * cellSize.z);

        public Vector3Int WorldToCell(Vector3 position)
        {
            Vector3 local = position - transform.position;
            return new Vector3Int(Mathf.FloorToInt(local.x / cellSize.x), Mathf.FloorToInt(local.y / cellSize.y), 0);
        }

        public Vector3 GetCellCenterWorld(Vector3Int position) => CellToWorld(position) + new Vector3(cellSize.x / 2f, cellSize.y / 2f, 0f);
    }
}

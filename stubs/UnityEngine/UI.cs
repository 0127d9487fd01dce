// Stand-in for Unity's UI: Text, Image and Button keep their values (no canvas is drawn), and the
// mesh (vertices and triangles) and mesh-effect base classes the game's text effects build on. Also
// the empty namespaces the game imports (EventSystems, Serialization, Assertions).
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class BaseEventData { }

	public class PointerEventData : BaseEventData
	{
		public Vector2 delta;
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { }
	}
}

namespace UnityEngine.Assertions
{
	public static class Assert { }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public struct UIVertex
	{
		public Vector3 position;
		public Vector3 normal;
		public Color32 color;
		public Vector2 uv0;
	}

	// A mesh: its vertices and the triangles over them, three indices each.
	public class VertexHelper
	{
		readonly List<UIVertex> verts = new List<UIVertex>();
		readonly List<int> indices = new List<int>();
		public int currentVertCount { get { return verts.Count; } }
		public void Clear() { verts.Clear(); indices.Clear(); }
		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = verts[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { verts[i] = vertex; }
		// Four corners in order, as Text makes one for each character: two triangles.
		public void AddUIVertexQuad(UIVertex[] quad)
		{
			int start = verts.Count;
			verts.AddRange(quad);
			indices.AddRange(new[] { start, start + 1, start + 2, start + 2, start + 3, start });
		}
		// The triangle list: a vertex for each index.
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in indices) stream.Add(verts[i]);
		}
		public void AddUIVertexTriangleStream(List<UIVertex> stream)
		{
			foreach (UIVertex v in stream)
			{
				indices.Add(verts.Count);
				verts.Add(v);
			}
		}
	}

	public class Graphic : UIBehaviour
	{
		[SerializeField] Color graphicColor = Color.white;
		public virtual Color color { get { return graphicColor; } set { graphicColor = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public virtual void SetVerticesDirty() { }
	}

	public class MaskableGraphic : Graphic { }

	public class TextGenerator
	{
		public int fontSizeUsedForBestFit;
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] string value = "";
		public virtual string text { get { return value; } set { this.value = value; } }
		public Font font;
		public int fontSize = 14;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool resizeTextForBestFit;
		public int resizeTextMaxSize = 40;
		public TextGenerator cachedTextGenerator = new TextGenerator();
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Type type;
		public float fillAmount = 1f;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
	}

	public class Toggle : Selectable { }

	public abstract class BaseMeshEffect : UIBehaviour
	{
		protected Graphic graphic { get { return GetComponent<Graphic>(); } }
		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class Shadow : BaseMeshEffect
	{
		public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance = new Vector2(1f, -1f);

		// Adds a copy of the vertices from start to end at the end of the list, and turns the
		// vertices from start to end into the shadow: offset by (x, y) and tinted. The copy comes
		// later, so it is drawn over the shadow.
		protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				UIVertex v = verts[i];
				verts.Add(v);
				v.position += new Vector3(x, y, 0);
				v.color = color;
				verts[i] = v;
			}
		}

		public override void ModifyMesh(VertexHelper vh) { }
	}
}

// Stand-in for Unity's UI: Text, Image and Button keep their values (no canvas is drawn), and the
// mesh-effect base classes the game's text effects build on. Also the empty namespaces the game
// imports (EventSystems, Serialization, Assertions).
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

	public class VertexHelper
	{
		readonly List<UIVertex> stream = new List<UIVertex>();
		public void Clear() { stream.Clear(); }
		public void GetUIVertexStream(List<UIVertex> vertices) { vertices.Clear(); vertices.AddRange(stream); }
		public void AddUIVertexTriangleStream(List<UIVertex> vertices) { stream.AddRange(vertices); }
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

		// Adds a copy of the vertices from start to end, offset by (x, y) and tinted.
		protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				UIVertex v = verts[i];
				v.position += new Vector3(x, y, 0);
				v.color = color;
				verts.Add(v);
			}
		}

		public override void ModifyMesh(VertexHelper vh) { }
	}
}

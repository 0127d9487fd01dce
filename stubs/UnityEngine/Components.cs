// Stand-in for the Unity engine's components and assets: Animator (keeps parameters, speed and the
// state last played, and follows the few transitions its controller asset holds), Rigidbody and
// colliders (moved and touched by the plain physics step in Physics),
// AudioSource (plays nothing, keeps clip and isPlaying), and cameras, renderers, meshes, materials
// and particles as fields only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string stateName;
		public float normalizedTime { get; internal set; }
		public float length { get { return 1f; } }
		// True for the state's name, or its full path "Layer.State".
		public bool IsName(string name)
		{
			return stateName != null && (stateName == name || name.EndsWith("." + stateName) || stateName.EndsWith("." + name));
		}
	}

	// The animation controller asset. Not Unity's: it holds, as data the host gives, only the
	// transitions whose states the game checks.
	public class RuntimeAnimatorController : Object
	{
		public readonly List<AnimatorTransition> transitions = new List<AnimatorTransition>();
	}

	// Not Unity's: from a state (null: any state, the target itself included) to another, once the
	// state's normalized time reaches exitTime and each condition holds (a bool or trigger set, or
	// unset with "!" before its name).
	public class AnimatorTransition
	{
		public string from, to;
		public float exitTime;
		public string[] conditions;
		public AnimatorTransition(string from, string to, float exitTime, params string[] conditions)
		{
			this.from = from; this.to = to; this.exitTime = exitTime; this.conditions = conditions;
		}
	}

	// The state changes when code calls Play or when a transition of the controller holds (a trigger
	// it uses is spent), and its normalized time grows with time in the state (one second a loop).
	public class Animator : Behaviour
	{
		[SerializeField] float animatorSpeed = 1f;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly HashSet<string> triggers = new HashSet<string>();
		public RuntimeAnimatorController runtimeAnimatorController;
		string state;
		float stateTime;
		bool recording, playingBack;

		public bool applyRootMotion;
		public float playbackTime;
		public float recorderStartTime { get; private set; }
		public float recorderStopTime { get; private set; }

		public float speed { get { return animatorSpeed; } set { animatorSpeed = value; } }

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; triggers.Add(name); }
		public void ResetTrigger(string name) { parameters.Remove(name); triggers.Remove(name); }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }

		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			stateTime = normalizedTime;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { stateName = state, normalizedTime = stateTime };
		}

		public void StartRecording(int frameCount)
		{
			recording = true;
			recorderStartTime = 0f;
			recorderStopTime = 0f;
		}
		public void StopRecording() { recording = false; }
		public void StartPlayback() { playingBack = true; }
		public void StopPlayback() { playingBack = false; }

		public void Update(float deltaTime)
		{
			if (playingBack) return;
			Transition();
			stateTime += deltaTime * animatorSpeed;
			if (recording) recorderStopTime += deltaTime;
		}

		internal override void Tick(float deltaTime) { Update(deltaTime); }

		bool IsSet(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }

		void Transition()
		{
			if (runtimeAnimatorController == null) return;
			foreach (AnimatorTransition t in runtimeAnimatorController.transitions)
			{
				if ((t.from != null && state != t.from) || stateTime < t.exitTime
					|| !Array.TrueForAll(t.conditions, c => c.StartsWith("!") ? !IsSet(c.Substring(1)) : IsSet(c))) continue;
				foreach (string c in t.conditions)
					if (triggers.Remove(c)) parameters.Remove(c);
				Play(t.to);
				return;
			}
		}
	}

	public class StateMachineBehaviour : ScriptableObject { }

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
	}

	public class Animation : Behaviour, System.Collections.IEnumerable
	{
		public AnimationClip clip;
		public List<AnimationState> states = new List<AnimationState>();
		bool playing;
		public int GetClipCount() { return states.Count; }
		public System.Collections.IEnumerator GetEnumerator() { return states.GetEnumerator(); }
		public bool isPlaying { get { return playing; } }
		public bool Play() { playing = true; return true; }
		public bool Play(string animation) { playing = true; return true; }
		public void Stop() { playing = false; }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys = new Keyframe[0];
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		// Straight lines between the keys, held flat beyond the ends.
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, time));
			return keys[keys.Length - 1].value;
		}
	}

	[Serializable]
	public class Gradient
	{
		public Color startColor = Color.white, endColor = Color.white;
		public Color Evaluate(float time) { return Color.Lerp(startColor, endColor, time); }
	}

	public enum ForceMode { Impulse = 1, VelocityChange = 2 }

	// Moved by Physics' step when not kinematic; the colliders it touches are kept for the contacts.
	public class Rigidbody : Component
	{
		internal Vector3 lastPosition;
		internal readonly HashSet<Collider> contacts = new HashSet<Collider>();
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		// A unit mass: an impulse and a change of velocity add alike.
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public bool Intersects(Bounds b)
		{
			return Mathf.Abs(center.x - b.center.x) * 2f <= size.x + b.size.x && Mathf.Abs(center.y - b.center.y) * 2f <= size.y + b.size.y
				&& Mathf.Abs(center.z - b.center.z) * 2f <= size.z + b.size.z;
		}
	}

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public Bounds bounds { get { return new Bounds { center = transform.position, size = Vector3.Scale(size, transform.lossyScale) }; } }
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		public float fieldOfView = 60f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float aspect { get { return (float)pixelWidth / pixelHeight; } }
		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }

		// The point at a screen position in pixels, at distance z in front.
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z)); }

		// The point at the viewport position (0..1 across, 0..1 up) at distance z in front.
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			float h = 2f * p.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * aspect;
			return transform.TransformPoint(new Vector3((p.x - 0.5f) * w, (p.y - 0.5f) * h, p.z));
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public static Texture2D whiteTexture { get { return new Texture2D(4, 4); } }
		// Nothing is drawn, so no atlas is made: each texture keeps the whole area.
		public Rect[] PackTextures(Texture2D[] textures, int padding)
		{
			Rect[] rects = new Rect[textures.Length];
			for (int i = 0; i < rects.Length; i++) rects[i] = new Rect(0, 0, 1, 1);
			return rects;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; }
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name; }
		public void SetColor(string property, Color value) { colors[property] = value; }
		public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : color; }
	}

	public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3 }

	public struct BoneWeight
	{
		public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	// Fields only: nothing is drawn, so methods that would rebuild the mesh for the GPU do nothing.
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
		public int subMeshCount = 1;
		public int vertexCount { get { return vertices.Length; } }
		public void RecalculateBounds() { }
		public void MarkDynamic() { }
		public void SetIndices(int[] indices, MeshTopology topology, int submesh) { triangles = indices; }
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices) { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool receiveShadows = true;
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material material;
		public Material sharedMaterial;
		public Material[] materials = new Material[0];
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
		public bool updateWhenOffscreen;
		readonly Dictionary<int, float> blendShapeWeights = new Dictionary<int, float>();
		public void SetBlendShapeWeight(int index, float value) { blendShapeWeights[index] = value; }
	}
	public class TrailRenderer : Renderer
	{
		public float time;
	}

	// Unity's old particle component; kept for the code that still names it.
	public class ParticleEmitter : Component
	{
		public void Emit(int count) { }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		float playedFor;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; playedFor = 0f; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		// A clip that does not loop ends after its length.
		internal override void Tick(float deltaTime)
		{
			playedFor += deltaTime;
			if (playing && !loop && (clip == null || playedFor >= clip.length)) playing = false;
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Font : Object
	{
		public Material material;
	}

	public class TextMesh : Component
	{
		public Font font;
		public string text;
		public Color color = Color.white;
		public TextAnchor anchor;
	}

	// Unity's old on-screen text component; kept for the code that still names it.
	public class GUIText : Behaviour
	{
		public string text;
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public static class GUI
	{
		// No immediate-mode GUI is drawn: a button is never pressed.
		public static bool Button(Rect position, string text) { return false; }
	}
}

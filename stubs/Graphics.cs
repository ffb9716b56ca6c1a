// Stand-in of the Unity 4 engine (not the engine): what the scripts set and read on renderers,
// materials, lights, cameras and texts. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

	public class Texture : Object
	{
		public Texture() { }
		public Texture(string name) { this.name = name; }
	}

	public class MovieTexture : Texture
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Texture mainTexture;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			foreach (KeyValuePair<string, Vector2> o in source.offsets) offsets[o.Key] = o.Value;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;

		/// <summary>
		/// Unity hands each renderer its own copy of the shared material on first read; here the
		/// first read makes a fresh default Material, white and without a texture.
		/// </summary>
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public LightShadows shadows;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The direction through a screen point, in the camera's local space, at depth 1.</summary>
		Vector3 Through(Vector3 screen)
		{
			float halfH = (float)Math.Tan(fieldOfView * Math.PI / 360);
			float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1;
			float nx = Screen.width > 0 ? screen.x / Screen.width * 2 - 1 : 0;
			float ny = Screen.height > 0 ? screen.y / Screen.height * 2 - 1 : 0;
			return new Vector3(nx * halfH * aspect, ny * halfH, 1);
		}

		/// <summary>
		/// The ray starts at the camera's position, where Unity starts it on the near clip plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * Through(position)); }

		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * (Through(position) * position.z); }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}

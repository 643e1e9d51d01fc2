// Stand-in for UnityEngine's legacy, render and attribute types the scripts name (GUIText, GUITexture, GUI, RectTransform, RenderSettings, Light, Renderer, ScriptableObject, attributes, platform enums): fields only, nothing is drawn; GUI.Label's texts are kept for the host to print.
using System;

namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		/// <summary>Pixel rectangle of the texture on screen.</summary>
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
	}

	public static class GUI
	{
		/// <summary>Host-facing: the texts the last frame's OnGUI calls drew.</summary>
		public static readonly System.Collections.Generic.List<string> Drawn = new System.Collections.Generic.List<string>();

		public static void Label(Rect position, string text)
		{
			Drawn.Add(text);
		}
	}

	/// <summary>Only a position that forwards to transform.position (kept a Component so prefabs can add it).</summary>
	public class RectTransform : Component
	{
		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}
	}

	public enum FogMode
	{
		Linear = 1,
		Exponential = 2,
		ExponentialSquared = 3,
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static float fogDensity;
		public static float fogStartDistance;
		public static float fogEndDistance = 300f;
		public static Color ambientLight;
		public static Material skybox;
		public static float haloStrength;
		public static float flareStrength;
		public static float flareFadeSpeed;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	/// <summary>Draws nothing; Engine sends OnBecameVisible/OnBecameInvisible as its position enters and leaves the main camera's view.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ScriptableObject : Object
	{
	}

	public abstract class PropertyAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2,
	}

	public enum Space
	{
		World = 0,
		Self = 1,
	}
}

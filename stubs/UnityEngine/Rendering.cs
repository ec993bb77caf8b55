// Stand-in for the game engine's rendering side (Camera, Renderer, MeshRenderer, ParticleSystem, Texture, Texture2D, Gizmos, ScriptableObject): nothing is drawn, the state is kept.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		internal float fieldOfView = 60f;

		/// <summary>The ray from the camera through a screen point, for a perspective camera covering the screen.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tanHalf = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			float x = (position.x / Screen.width * 2f - 1f) * tanHalf * aspect;
			float y = (position.y / Screen.height * 2f - 1f) * tanHalf;
			return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1f)));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Texture2D()
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class ScriptableObject : Object
	{
	}

	/// <summary>Editor drawing aids: there is no scene view, so they draw nothing.</summary>
	public static class Gizmos
	{
		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}
}

// Stand-in for Unity's AudioSource, ParticleSystem, Renderer, TrailRenderer, GUIText and Collider
// for this project. There is no sound or picture: each part only records the state that is read
// back (an AudioSource whether it plays). A Collider is a box of `size` world units (not scaled by the
// transform, not rotated) centred on its object's position; see Engine.frame for triggers.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	/// <summary>There are no particles to show, start, stop or move.</summary>
	public sealed class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
		public void Simulate(float t, bool withChildren, bool restart) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public sealed class TrailRenderer : Renderer
	{
		/// <summary>Seconds a trail point lasts.</summary>
		public float time;
	}

	public sealed class GUIText : Behaviour
	{
		public int fontSize;
	}

	public sealed class Collider : Component
	{
		/// <summary>Width, height and depth of the box in world units.</summary>
		public Vector3 size;

		internal bool active { get { return this && gameObject.activeInHierarchy; } }

		/// <summary>Whether this box at here and the other at there overlap.</summary>
		internal bool overlaps(Vector3 here, Collider other, Vector3 there)
		{
			Vector3 d = here - there, s = (size + other.size) / 2;
			return System.Math.Abs(d.x) < s.x && System.Math.Abs(d.y) < s.y && System.Math.Abs(d.z) < s.z;
		}
	}
}

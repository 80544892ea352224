// Stand-in for the Unity engine's built-in components and assets that the game's scripts call.
// No physics, rendering or sound: what would be simulated, drawn or heard is kept or printed.
using System.Collections;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public float explosionForce;
		public Vector3 explosionPosition;

		public Quaternion rotation { get { return transform.rotation; } }

		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			this.explosionForce = explosionForce;
			this.explosionPosition = explosionPosition;
			Debug.Log("[physics] " + name + " pushed by an explosion of " + explosionForce + " at " + explosionPosition);
		}
	}

	public class Camera : Behaviour
	{
		public float depth;
	}

	public class MeshRenderer : Behaviour
	{
	}

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake, isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log("[audio] " + name + " plays " + (clip ? clip.name : "nothing") + (loop ? " on loop" : ""));
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log("[audio] " + name + " stops " + (clip ? clip.name : "nothing"));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("[audio] plays " + (clip ? clip.name : "nothing")); }
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool blocksRaycasts = true;
	}

	/// <summary>A clip of the scene's animator: its length, and the function its animation event calls at its end.</summary>
	public class AnimationClip : Object
	{
		public float length;
		public string eventFunction;
	}

	public class Animator : Behaviour
	{
		public AnimationClip[] clips = new AnimationClip[0];
		public string state;
		int plays;

		public void Play(string stateName)
		{
			state = stateName;
			foreach (AnimationClip clip in clips)
				if (clip.name == stateName)
					Engine.StartRoutine(this, PlayClip(clip, ++plays));
		}

		IEnumerator PlayClip(AnimationClip clip, int play)
		{
			yield return new WaitForSeconds(clip.length);
			if (play == plays && !string.IsNullOrEmpty(clip.eventFunction))
				SendMessage(clip.eventFunction);
		}
	}
}

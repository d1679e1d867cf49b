// A plain stand-in for Unity's engine, not Unity itself: the components the scripts use. No physics,
// rendering or sound output: clips and sprites are blank placeholders.
namespace UnityEngine
{
	public enum RigidbodyConstraints { None, FreezeRotation }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		// One physics step of 0.02 s on a mass of 1.
		public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider { }

	// The stand-in's one floor is the plane y = 0.
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			var position = transform.position + motion;
			isGrounded = position.y <= 0;
			if (isGrounded) position.y = 0;
			transform.position = position;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
		public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => GetFloat(name) != 0;
		public int GetInteger(string name) => (int)GetFloat(name);
		public float GetFloat(string name) => parameters.GetValueOrDefault(name);
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		bool paused;
		public AudioClip clip;
		public float volume = 1;
		public float time;
		public bool isPlaying { get; private set; }
		// How many clips PlayOneShot has played: the host's view of the effects.
		public int oneShots;

		public void Play()
		{
			if (!paused) time = 0;
			paused = false;
			isPlaying = true;
		}

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) => oneShots++;

		internal void Advance(float seconds)
		{
			time += seconds;
			if (clip && time >= clip.length) { isPlaying = false; time = 0; }
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Sprite : Object { }
}

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public float value;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

// Three scripts import Boo.Lang and call nothing in it.
namespace Boo.Lang
{
	internal class Empty { }
}

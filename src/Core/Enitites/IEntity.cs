using UnityEngine;
using Core.Systems;

namespace Core.Enitites
{
	/// <summary>
	/// Anything in a room that objects can be dropped on; a plain one is a ground, wall, ground
	/// surface or counter, by its id.
	/// </summary>
	public class IEntity : MonoBehaviour
	{
		public int id;
		[HideInInspector] public AudioSource audioSource;

		public InteractiveSystem iSystem { get; private set; }

		public Collider2D MainCollider { get { return GetComponent<Collider2D>(); } }
		public float Width { get { return MainCollider.bounds.size.x; } }
		public float Height { get { return MainCollider.bounds.size.y; } }

		protected virtual void Awake()
		{
			audioSource = GetComponent<AudioSource>();
			if (!audioSource)
				audioSource = gameObject.AddComponent<AudioSource>();
			Init();
		}

		public virtual void Init()
		{
		}

		public virtual void IEUpdate()
		{
		}

		public virtual void OnChildAttached(IEntity child)
		{
		}

		public virtual void OnChildRemoved(IEntity child)
		{
		}

		public virtual void OnRegistered()
		{
		}

		public virtual void OnUnRegistered()
		{
		}

		/// <summary>
		/// Takes the object as it lies: it stays where it was dropped.
		/// </summary>
		public virtual bool OnHandleInteractee(IObject interactee)
		{
			return true;
		}

		public void SetISystem()
		{
			SetISystem(GetComponentInParent<InteractiveSystem>());
		}

		public void SetISystem(InteractiveSystem system)
		{
			if (iSystem)
			{
				iSystem.Unregister(this);
				OnUnRegistered();
			}
			iSystem = system;
			if (system)
			{
				system.Register(this);
				OnRegistered();
			}
		}

		/// <summary>
		/// Without restart, the clip that is already playing goes on.
		/// </summary>
		public void PlaySound(AudioClip clip, bool restart = true)
		{
			if (!clip || !restart && audioSource.isPlaying && audioSource.clip == clip)
				return;
			audioSource.clip = clip;
			audioSource.Play();
		}

		public void StopSound()
		{
			audioSource.Stop();
		}
	}
}

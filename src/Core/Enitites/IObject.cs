using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core.Systems;

namespace Core.Enitites
{
	/// <summary>
	/// An entity that a finger can pick, drag and drop onto the entities that its onReleaseFilter
	/// names; a static one is never picked.
	/// </summary>
	public class IObject : IEntity
	{
		public IFilter onReleaseFilter = new IFilter();
		public bool isStatic;
		public AudioClip pickClip;
		public AudioClip releasedClip;
		protected SortedDictionary<int, IEntity> childrenIE;

		Vector2 grabOffset;
		int moves;

		/// <summary>
		/// The entity it lies on or is held by.
		/// </summary>
		public IEntity Parent
		{
			get { return transform.parent ? transform.parent.GetComponentInParent<IEntity>() : null; }
		}

		public Vector2 Position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public Vector3 LocalPosition
		{
			get { return transform.localPosition; }
			set { transform.localPosition = value; }
		}

		/// <summary>
		/// Goes under parentTransform, else the parent, else the room's root, where it stands now.
		/// </summary>
		public virtual void SetParent(IEntity parent, Transform parentTransform = null)
		{
			IEntity old = Parent;
			if (!parentTransform)
			{
				parentTransform = parent ? parent.transform : iSystem ? iSystem.transform : null;
			}
			transform.SetParent(parentTransform);
			if (old)
			{
				old.OnChildRemoved(this);
			}
			if (parent)
			{
				parent.OnChildAttached(this);
			}
		}

		/// <summary>
		/// Slides there over a fifth of a second unless immediate; a later move or a pick stops it.
		/// </summary>
		public void MoveTo(Vector3 localPosition, Action done, bool immediate = false)
		{
			moves++;
			if (immediate)
			{
				LocalPosition = localPosition;
				if (done != null) done();
			}
			else
			{
				StartCoroutine(Move(localPosition, done, moves));
			}
		}

		IEnumerator Move(Vector3 to, Action done, int move)
		{
			Vector3 from = LocalPosition;
			for (float t = Time.deltaTime / 0.2f; t < 1; t += Time.deltaTime / 0.2f)
			{
				LocalPosition = Vector3.Lerp(from, to, t);
				yield return null;
				if (move != moves) yield break;
			}
			LocalPosition = to;
			if (done != null) done();
		}

		/// <summary>
		/// Where it stands with the bottom of its collider at that height.
		/// </summary>
		public virtual Vector3 PositionAfterSettingBottom(float bottomInWorld)
		{
			Vector3 position = transform.position;
			position.y += bottomInWorld - MainCollider.bounds.min.y;
			return position;
		}

		public bool IsOverlapPoint(Vector2 point)
		{
			return MainCollider && MainCollider.OverlapPoint(point);
		}

		public bool IsOverlapAABB(IEntity other)
		{
			return MainCollider && other.MainCollider && MainCollider.bounds.Intersects(other.MainCollider.bounds);
		}

		/// <summary>
		/// The room's entities that overlap it, not itself nor those inside it, front-most first.
		/// </summary>
		public List<IEntity> GetCastedInteractors()
		{
			List<IEntity> found = new List<IEntity>();
			if (iSystem)
			{
				foreach (IEntity entity in iSystem.GetComponentsInChildren<IEntity>())
				{
					if (!entity.transform.IsChildOf(transform) && IsOverlapAABB(entity))
						found.Add(entity);
				}
			}
			return InteractiveSystem.FrontMostFirst(found);
		}

		public virtual void IUpdate()
		{
		}

		/// <summary>
		/// Each pointer event returns the object that this pointer now drags, or on release the one
		/// it let go; null when none.
		/// </summary>
		public virtual IObject OnPointerDown(Vector2 worldPoint, int pointerId)
		{
			if (isStatic)
				return null;
			grabOffset = Position - worldPoint;
			OnSelected();
			return this;
		}

		public virtual IObject OnPointerDrag(Vector2 worldPoint, int pointerId)
		{
			Vector2 moveVector = worldPoint + grabOffset - Position;
			Position += moveVector;
			OnMoved(moveVector);
			return this;
		}

		public virtual IObject OnPointerUp(Vector2 worldPoint, int pointerId)
		{
			OnReleased();
			return this;
		}

		/// <summary>
		/// Lifted out of its parent to the room's root.
		/// </summary>
		protected virtual void OnSelected()
		{
			moves++;
			SetParent(null);
			PlaySound(pickClip);
		}

		protected virtual void OnMoved(Vector2 moveVector)
		{
			foreach (IEntity interactor in GetCastedInteractors())
			{
				if (onReleaseFilter.IsMatch(interactor.id))
					OnHover(interactor);
			}
		}

		/// <summary>
		/// Offered to the matching interactors under it, front-most first, until one takes it; when
		/// none does, it stays where it was dropped.
		/// </summary>
		public virtual void OnReleased()
		{
			PlaySound(releasedClip);
			foreach (IEntity interactor in GetCastedInteractors())
			{
				if (onReleaseFilter.IsMatch(interactor.id) && interactor.OnHandleInteractee(this))
				{
					OnHandleInteractor(interactor);
					return;
				}
			}
		}

		public virtual bool OnHandleInteractor(IEntity interactor)
		{
			return true;
		}

		public virtual bool OnHover(IEntity interactor)
		{
			return false;
		}

		public virtual bool OnTap(Vector2 worldPos, int pointerId)
		{
			return false;
		}
	}
}

// Stand-in for Flux (FEvent, FEventAttribute, FRendererEvent, FWaitEvent, FResponseEvent): an event on a track, triggered, updated and finished as the sequence time passes its frame range.
using System;
using UnityEngine;

namespace Flux
{
	///Menu path of an event, and the track type it goes on
	[AttributeUsage(AttributeTargets.Class)]
	public class FEventAttribute : Attribute
	{
		public string menu;
		public Type trackType;

		public FEventAttribute(string menu)
			: this(menu, typeof(FTrack))
		{
		}

		public FEventAttribute(string menu, Type trackType)
		{
			this.menu = menu;
			this.trackType = trackType;
		}
	}

	public abstract class FEvent : MonoBehaviour
	{
		///First frame of the event
		[SerializeField]
		private int _start;

		///Frame at which the event finishes
		[SerializeField]
		private int _end = 1;

		protected FTrack _track;

		private bool _hasTriggered;
		private bool _hasFinished;

		protected FEvent()
		{
			// Defaults of a new event; serialized values set afterwards replace them.
			SetDefaultValues();
		}

		public int Start
		{
			get { return _start; }
			set { _start = value; }
		}

		public int End
		{
			get { return _end; }
			set { _end = value; }
		}

		///Frames from start to end
		public int Length
		{
			get { return _end - _start; }
		}

		///Seconds from start to end at the sequence frame rate
		public float LengthTime
		{
			get { return Length * Sequence.InverseFrameRate; }
		}

		public float StartTime
		{
			get { return _start * Sequence.InverseFrameRate; }
		}

		public FTrack Track
		{
			get { return _track; }
		}

		public FSequence Sequence
		{
			get { return _track.Sequence; }
		}

		///The object the track works on
		public Transform Owner
		{
			get { return _track.Owner; }
		}

		public bool HasTriggered
		{
			get { return _hasTriggered; }
		}

		public bool HasFinished
		{
			get { return _hasFinished; }
		}

		public void Init(FTrack track)
		{
			_track = track;
			_hasTriggered = false;
			_hasFinished = false;
			OnInit();
		}

		public void Trigger(int framesSinceTrigger, float timeSinceTrigger)
		{
			_hasTriggered = true;
			OnTrigger(framesSinceTrigger, timeSinceTrigger);
		}

		public void UpdateEvent(int framesSinceTrigger, float timeSinceTrigger)
		{
			if (IsGameMode())
			{
				OnUpdateEvent(framesSinceTrigger, timeSinceTrigger);
			}
			else
			{
				OnUpdateEventEditor(framesSinceTrigger, timeSinceTrigger);
			}
		}

		public void Finish()
		{
			_hasFinished = true;
			OnFinish();
		}

		///Undoes what a triggered event did, and makes it ready to trigger again
		public void Stop()
		{
			if (_hasTriggered)
			{
				OnStop();
			}
			_hasTriggered = false;
			_hasFinished = false;
		}

		public void Pause()
		{
			if (_hasTriggered && !_hasFinished)
			{
				OnPause();
			}
		}

		public void Resume()
		{
			if (_hasTriggered && !_hasFinished)
			{
				OnResume();
			}
		}

		protected virtual void SetDefaultValues()
		{
		}

		protected virtual void OnInit()
		{
		}

		protected virtual void OnTrigger(int framesSinceTrigger, float timeSinceTrigger)
		{
		}

		protected virtual void OnUpdateEvent(int framesSinceTrigger, float timeSinceTrigger)
		{
		}

		protected virtual void OnUpdateEventEditor(int framesSinceTrigger, float timeSinceTrigger)
		{
			OnUpdateEvent(framesSinceTrigger, timeSinceTrigger);
		}

		protected virtual void OnFinish()
		{
		}

		protected virtual void OnStop()
		{
		}

		public virtual void OnPause()
		{
		}

		public virtual void OnResume()
		{
		}

		///The longest the event may be, in frames: up to the end of the sequence
		public virtual int GetMaxLength()
		{
			return Sequence.Length - _start;
		}

		///True while the game runs (false in the editor's preview)
		protected bool IsGameMode()
		{
			return Application.isPlaying;
		}
	}

	///An event that sets a material property of the track's renderer as its time passes
	public abstract class FRendererEvent : FEvent
	{
		///The shader property set
		public string PropertyName;

		protected MaterialPropertyBlock _matPropertyBlock;

		protected override void OnInit()
		{
			FRendererTrack rendererTrack = _track as FRendererTrack;
			_matPropertyBlock = rendererTrack != null ? rendererTrack.PropertyBlock : new MaterialPropertyBlock();
		}

		protected override void OnTrigger(int framesSinceTrigger, float timeSinceTrigger)
		{
			OnUpdateEvent(framesSinceTrigger, timeSinceTrigger);
		}

		protected override void OnUpdateEvent(int framesSinceTrigger, float timeSinceTrigger)
		{
			Apply(LengthTime > 0 ? timeSinceTrigger / LengthTime : 1f);
		}

		protected override void OnFinish()
		{
			Apply(1f);
		}

		private void Apply(float t)
		{
			ApplyProperty(t);
			FRendererTrack rendererTrack = _track as FRendererTrack;
			if (rendererTrack != null)
			{
				rendererTrack.ApplyPropertyBlock();
			}
		}

		protected abstract void ApplyProperty(float t);
	}

	///Pauses the sequence until the awaited event arrives: a click on the mask, or the game's step Count (Event_3000)
	[FEvent("Skill/Wait Event")]
	public class FWaitEvent : FEvent
	{
		public WaitEventType EventType = WaitEventType.ClickMask;
		public int Count = 1;

		protected override void OnTrigger(int framesSinceTrigger, float timeSinceTrigger)
		{
			Sequence.WaitFor(EventType, Count);
		}
	}

	///Answers the game (Event_3001, a TutorialEvent) that the player has done the step
	[FEvent("Skill/Response Event")]
	public class FResponseEvent : FEvent
	{
		public int Response;

		protected override void OnTrigger(int framesSinceTrigger, float timeSinceTrigger)
		{
			Messenger<int>.Broadcast("Event_3001", Response);
		}
	}
}

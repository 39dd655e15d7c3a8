// Stand-in for Flux (FTrack, FRendererTrack): a row of events working on one owner object.
using System.Collections.Generic;
using UnityEngine;

namespace Flux
{
	public class FTrack : MonoBehaviour
	{
		///The object the track's events work on
		[SerializeField]
		private Transform _owner;

		///The events, in frame order; those under the track's object when left empty
		[SerializeField]
		private List<FEvent> _events = new List<FEvent>();

		///False when an event finds nothing to work on: the sequence then skips the track
		public bool isValid = true;

		private FSequence _sequence;
		private bool _isInit;

		public Transform Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		public FSequence Sequence
		{
			get { return _sequence; }
			set { _sequence = value; }
		}

		public List<FEvent> Events
		{
			get { return _events; }
		}

		public bool IsInit
		{
			get { return _isInit; }
		}

		public virtual void Init()
		{
			if (_events.Count == 0)
			{
				_events.AddRange(GetComponentsInChildren<FEvent>(true));
			}
			_events.Sort(delegate(FEvent a, FEvent b) { return a.Start.CompareTo(b.Start); });

			isValid = true;
			for (int i = 0; i < _events.Count; i++)
			{
				_events[i].Init(this);
			}
			_isInit = true;
		}

		///Triggers, updates and finishes the events whose range the time has reached
		public void UpdateEvents(int currentFrame, float currentTime)
		{
			if (!_isInit || !isValid)
			{
				return;
			}

			for (int i = 0; i < _events.Count; i++)
			{
				FEvent e = _events[i];
				if (e.HasFinished || currentFrame < e.Start)
				{
					continue;
				}

				bool triggeredNow = false;
				if (!e.HasTriggered)
				{
					e.Trigger(currentFrame - e.Start, currentTime - e.StartTime);
					triggeredNow = true;
				}

				if (currentFrame < e.End)
				{
					if (!triggeredNow)
					{
						e.UpdateEvent(currentFrame - e.Start, currentTime - e.StartTime);
					}
				}
				else
				{
					if (e.Length > 0)
					{
						e.UpdateEvent(e.Length, e.LengthTime);
					}
					e.Finish();
				}

				// A wait event paused the sequence: later events wait too
				if (!isValid || _sequence.IsPaused())
				{
					return;
				}
			}
		}

		public virtual void Stop()
		{
			for (int i = 0; i < _events.Count; i++)
			{
				_events[i].Stop();
			}
			_isInit = false;
		}

		public void Pause()
		{
			for (int i = 0; i < _events.Count; i++)
			{
				_events[i].Pause();
			}
		}

		public void Resume()
		{
			for (int i = 0; i < _events.Count; i++)
			{
				_events[i].Resume();
			}
		}
	}

	///A track whose events set material properties on the owner's renderer
	public class FRendererTrack : FTrack
	{
		private Renderer _renderer;
		private MaterialPropertyBlock _propertyBlock;

		public MaterialPropertyBlock PropertyBlock
		{
			get { return _propertyBlock; }
		}

		public override void Init()
		{
			_renderer = Owner != null ? Owner.GetComponent<Renderer>() : null;
			_propertyBlock = new MaterialPropertyBlock();
			base.Init();
			if (_renderer == null)
			{
				isValid = false;
			}
		}

		public void ApplyPropertyBlock()
		{
			if (_renderer != null)
			{
				_renderer.SetPropertyBlock(_propertyBlock);
			}
		}

		public override void Stop()
		{
			base.Stop();
			if (_renderer != null)
			{
				_propertyBlock.Clear();
				_renderer.SetPropertyBlock(_propertyBlock);
			}
		}
	}
}

// Stand-in for Flux (FSequence): plays its tracks' events over time at a frame rate, with Play/Pause/Stop, waits for awaited events and end callbacks.
using System.Collections.Generic;
using UnityEngine;

namespace Flux
{
	public class FSequence : MonoBehaviour
	{
		public delegate void SequenceEventDelegate(FSequence sequence);

		///Called when the sequence is stopped
		public SequenceEventDelegate OnSequenceStop;
		///Called when the sequence has played to its end
		public SequenceEventDelegate OnSkillEnd;
		///Called after OnSkillEnd, when everything the sequence showed is gone
		public SequenceEventDelegate OnSequenceFinish;

		///What the sequence was started for
		public SkillViewArgument SkillArgument;

		///The object under which events put what they show
		public Transform TopOwnerLayer;

		[SerializeField]
		private int _frameRate = 30;

		///Length in frames
		[SerializeField]
		private int _length = 300;

		///The tracks; those under the sequence's object when left empty
		[SerializeField]
		private List<FTrack> _tracks = new List<FTrack>();

		private bool _isInit;
		private bool _isPlaying;
		private bool _isPaused;
		private float _currentTime;
		private int _currentFrame = -1;

		///What a wait event paused the sequence for (count -1: nothing), and the events that arrived unawaited
		private WaitEventType _waitType;
		private int _waitCount = -1;
		private readonly List<KeyValuePair<WaitEventType, int>> _arrived = new List<KeyValuePair<WaitEventType, int>>();

		public int FrameRate
		{
			get { return _frameRate; }
			set { _frameRate = value; }
		}

		public float InverseFrameRate
		{
			get { return 1f / _frameRate; }
		}

		public int Length
		{
			get { return _length; }
			set { _length = value; }
		}

		public List<FTrack> Tracks
		{
			get { return _tracks; }
		}

		public int CurrentFrame
		{
			get { return _currentFrame; }
		}

		public float CurrentTime
		{
			get { return _currentTime; }
		}

		public bool IsPlaying()
		{
			return _isPlaying;
		}

		public bool IsPaused()
		{
			return _isPaused;
		}

		///Prepares the tracks and their events; the sequence is back at its start
		public void Init()
		{
			if (_tracks.Count == 0)
			{
				_tracks.AddRange(GetComponentsInChildren<FTrack>(true));
			}
			_currentTime = 0;
			_currentFrame = -1;
			_waitCount = -1;
			_arrived.Clear();
			// The game's steps (Event_3000, "TutorialRequest") arrive as game events while the sequence is ready
			Messenger<int>.RemoveListener("Event_3000", OnTutorialRequest);
			Messenger<int>.AddListener("Event_3000", OnTutorialRequest);
			for (int i = 0; i < _tracks.Count; i++)
			{
				_tracks[i].Sequence = this;
				_tracks[i].Init();
			}
			_isInit = true;
		}

		///Back to the start without callbacks; what triggered events did is undone
		public void Reset()
		{
			if (_isInit)
			{
				StopTracks();
			}
			_isPlaying = false;
			_isPaused = false;
			_currentTime = 0;
			_currentFrame = -1;
		}

		///Plays from the current time; a paused sequence goes on
		public void Play()
		{
			if (_isPlaying)
			{
				if (_isPaused)
				{
					Resume();
				}
				return;
			}
			if (!_isInit)
			{
				Init();
			}
			_isPlaying = true;
			_isPaused = false;
			SetCurrentTime(_currentTime);
		}

		public void Pause()
		{
			if (!_isPlaying || _isPaused)
			{
				return;
			}
			_isPaused = true;
			for (int i = 0; i < _tracks.Count; i++)
			{
				_tracks[i].Pause();
			}
		}

		public void Resume()
		{
			if (!_isPlaying || !_isPaused)
			{
				return;
			}
			_isPaused = false;
			for (int i = 0; i < _tracks.Count; i++)
			{
				_tracks[i].Resume();
			}
		}

		///Stops and rewinds; triggered events undo what they did. Init again before the next Play
		public void Stop()
		{
			if (!_isInit && !_isPlaying)
			{
				return;
			}
			StopTracks();
			Messenger<int>.RemoveListener("Event_3000", OnTutorialRequest);
			_isPlaying = false;
			_isPaused = false;
			_currentTime = 0;
			_currentFrame = -1;
			if (OnSequenceStop != null)
			{
				OnSequenceStop(this);
			}
		}

		///Ends the skill at once, wherever it is
		public void SkillStop()
		{
			Stop();
		}

		///Pauses the sequence until that event arrives; one that already arrived lets it go on at once
		public void WaitFor(WaitEventType eventType, int count)
		{
			if (_arrived.Remove(new KeyValuePair<WaitEventType, int>(eventType, count)))
			{
				return;
			}
			_waitType = eventType;
			_waitCount = count;
			Pause();
		}

		///An event (a click on the mask, a game event) has arrived: a sequence paused for it goes on
		public void OnEventArrive(WaitEventType eventType, int count)
		{
			if (_isPaused && _waitCount == count && _waitType == eventType)
			{
				_waitCount = -1;
				Resume();
			}
			else if (_isInit)
			{
				_arrived.Add(new KeyValuePair<WaitEventType, int>(eventType, count));
			}
		}

		private void OnTutorialRequest(int step)
		{
			OnEventArrive(WaitEventType.GameEvent, step);
		}

		private void OnDestroy()
		{
			Messenger<int>.RemoveListener("Event_3000", OnTutorialRequest);
		}

		private void Update()
		{
			if (!_isPlaying || _isPaused)
			{
				return;
			}
			SetCurrentTime(_currentTime + Time.deltaTime);
		}

		///Moves the time on, runs the events it reaches and ends the sequence at its length
		private void SetCurrentTime(float time)
		{
			_currentTime = time;
			int frame = Mathf.FloorToInt(time * _frameRate);
			if (frame > _length)
			{
				frame = _length;
			}
			_currentFrame = frame;

			for (int i = 0; i < _tracks.Count && _isPlaying; i++)
			{
				_tracks[i].UpdateEvents(frame, time);
			}

			if (_isPlaying && !_isPaused && frame >= _length)
			{
				_isPlaying = false;
				_isInit = false;
				Messenger<int>.RemoveListener("Event_3000", OnTutorialRequest);
				if (OnSkillEnd != null)
				{
					OnSkillEnd(this);
				}
				if (OnSequenceFinish != null)
				{
					OnSequenceFinish(this);
				}
			}
		}

		private void StopTracks()
		{
			for (int i = 0; i < _tracks.Count; i++)
			{
				_tracks[i].Stop();
			}
			_isInit = false;
		}
	}
}

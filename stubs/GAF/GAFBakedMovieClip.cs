// Stand-in for GAF (GAF.Core.GAFBakedMovieClip, GAFInternal.Core.IGAFMovieClip): a baked animation clip that counts its frames over time and reports each end of play.
using System;
using GAFInternal.Core;
using UnityEngine;

namespace GAFInternal.Core
{
	public interface IGAFMovieClip
	{
		uint getFramesCount();
	}
}

namespace GAF.Core
{
	public class GAFBakedMovieClip : MonoBehaviour, IGAFMovieClip
	{
		[SerializeField]
		private uint _framesCount = 1;

		[SerializeField]
		private float _fps = 30f;

		[SerializeField]
		private GAFWrapMode _wrapMode = GAFWrapMode.Loop;

		private float _time;
		private bool _isPlaying = true;

		///Called each time the clip reaches its last frame (every loop when looping)
		public event Action<IGAFMovieClip> on_stop_play;

		public uint getFramesCount()
		{
			return _framesCount;
		}

		private void Update()
		{
			if (!_isPlaying || _fps <= 0)
			{
				return;
			}

			_time += Time.deltaTime;
			float duration = _framesCount / _fps;
			if (_time < duration)
			{
				return;
			}

			if (_wrapMode == GAFWrapMode.Loop)
			{
				_time -= duration;
			}
			else
			{
				_time = duration;
				_isPlaying = false;
			}
			if (on_stop_play != null)
			{
				on_stop_play(this);
			}
		}
	}
}

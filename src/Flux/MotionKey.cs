/*
 * Serializable keyframe with a target position and Euler rotation, a duration (0.5 by default), a
 * DOTween ease and a validity flag.
 */
using UnityEngine;
using DG.Tweening;
using System;
namespace Flux
{
	[Serializable]
	public class MotionKey 
	{
		public MotionKey()
		{

		}
		[SerializeField]
		public Vector3 DestPosition;
		[SerializeField]
		public Vector3 DestRotation;

		[SerializeField]
		public float DuringTime = 0.5f;
		[SerializeField]
		public Ease	MotionEaseType = Ease.InOutQuad;

		[SerializeField]
		public bool Valid = true;
	}
}

// Stand-in for FXMaker (NcSpriteAnimation): the sprite-sheet animation script; it draws nothing, it only keeps its start time.
using UnityEngine;

public class NcSpriteAnimation : NcEffectBehaviour
{
	protected float m_fStartTime;

	///Plays the animation again from its first frame
	public void ResetAnimation()
	{
		m_fStartTime = GetEngineTime();
		enabled = true;
	}
}

/*
 * Keeps a link to another object and, when the effect speed changes at runtime, passes the new
 * rate on to that object through AdjustSpeedRuntime; Create adds the component and sets the link.
 */
using UnityEngine;

/*! 
 * ペットなどに付与するオブジェクトを切り離すスクリプト.
 * */
public class NcDetachObject : NcEffectBehaviour 
{
	//! 切り離すオブジェクト
	public GameObject	m_LinkGameObject = null;

	public static NcDetachObject Create( GameObject parentObj , GameObject linkObject ){
		// 付与する
		NcDetachObject detachObject = parentObj.AddComponent<NcDetachObject>();
		detachObject.m_LinkGameObject = linkObject;
		return detachObject;
	}

	// エフェクトのスピードを変更する
	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
		if(bRuntime)
		{
			AdjustSpeedRuntime( m_LinkGameObject, fSpeedRate);
		}
	}
}

/*
 * Destroys its own GameObject as soon as the component awakes; Destroy takes effect at the end of
 * the frame.
 */
using UnityEngine;

// ------------------------------------------
// オブジェクトの破棄を行う.
// ------------------------------------------
public class NcDontActive : NcEffectBehaviour
{
	// Object生成直後に呼び出される 
	private void Awake()
	{
		// 自身のオブジェクトを削除します。
        Destroy(this.gameObject);
	}
	
	private void OnEnable()
	{
	}
}

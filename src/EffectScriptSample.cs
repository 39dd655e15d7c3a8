using UnityEngine;

/// <summary>
/// Effect用スクリプトのサンプル.
/// </summary>
public class EffectScriptSample : NcEffectBehaviour
{
	// Use this for initialization
	void Awake () 
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Empty template hooks; Unity still calls them, but they do nothing here.
	/// </summary>
	void FixedUpdate()
	{
		
	}

	//! update処理がすべて終わった後の処理。  
	public void LateUpdate ()
	{

	}

	//! ギズモの表示用.
	void OnDrawGizmos()
	{
	}
}

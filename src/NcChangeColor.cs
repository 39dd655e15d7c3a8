/*
 * Fades a color on this object, and optionally on its children, from one value to another after a
 * delay. Restart records the start time. Update waits for the delay, then StartChange records when
 * the change began. After that, each frame lerps by the elapsed fraction and writes the result to
 * mesh vertex colors or to a material color property. When the fraction reaches 1, updating stops,
 * and the hierarchy can be deactivated if the final alpha is zero. OnEnable restarts when
 * m_EnaleReset is set; otherwise Start restarts once.
 */
using UnityEngine;

/*! @brief 
 * 表示するアルファ値を変更する。
 * */
public class NcChangeColor : NcEffectBehaviour
{
	public enum CHANGE_MODE
	{
		FromTo = 0,
	}

	public enum TARGET_TYPE
	{
		MeshColor = 0,
		MaterialColor = 1,
	}

	//===============================================================================
	// variable
	//===============================================================================

	// 変更用.
	public TARGET_TYPE m_TargetType = TARGET_TYPE.MaterialColor;
	/// <summary>
	/// When true, children are included as well, inactive ones too.
	/// </summary>
	public bool m_bRecursively = false;

	public CHANGE_MODE m_ChangeMode = CHANGE_MODE.FromTo;

	/*! 処理を開始するまでの時間(秒) */
	public float m_fDelayTime = 2.0f;

	public float m_fChangeTime = 1.0f;

	public Color m_fFromAlphaValue = Color.gray;

	public Color m_fToMeshValue = Color.gray;

	/// <summary>
	/// True restarts the fade on every enable; false restarts it only once, in Start.
	/// </summary>
	public bool m_EnaleReset = true;

	/// <summary>
	/// When true, Restart writes the from color at once, so the object does not show its old color
	/// during the delay.
	/// </summary>
	public bool m_ResetValueToFrom = false;

	/// <summary>
	/// Deactivates the whole hierarchy when a fade ends with an alpha of exactly zero.
	/// </summary>
	public bool m_finishAlphaZeroInactive = false;

	// 時刻保持用変数.
	protected float m_fStartTime = 0.0f;	///<　再生開始時間.

	/// <summary>
	/// Update treats zero as meaning the change has not started yet.
	/// </summary>
	protected float m_fStartChangeTime = 0.0f;	///<　処理開始時間.

	// 変更中かどうかのフラグ.
	protected bool isValid = true;
	

	//===============================================================================
	// function
	//===============================================================================


	//===============================================================================
	/*! 
	 * シェーダのパラメータの値を変更する時間等を設定する。
	 * */
	public static NcChangeColor SetChangeTime( GameObject baseGameObject,
		float fLifeTime,					   
		float fChangeTime,
		Color fFromMeshAlphaValue,
		Color fToMeshAlphaValue )
	{
		// スクリプトを追加する。
		NcChangeColor ncShaderVal = baseGameObject.AddComponent< NcChangeColor >();
		// The static overload adds a new component and forwards to it; the life time becomes the
		// delay.
		ncShaderVal.SetChangeTime( fLifeTime,
			fChangeTime,
			fFromMeshAlphaValue,
			fToMeshAlphaValue );

		return ncShaderVal;
	}

	/*! 
	 * 変更する時間と値を設定する。
	 * */
	public void SetChangeTime( float fDelayTime,
		float fChangeTime,
		Color fFromAlphaValue,
		Color fToAlphaValue )
	{
		m_fDelayTime = fDelayTime;
		m_fChangeTime = fChangeTime;
		m_fFromAlphaValue = fFromAlphaValue;
		m_fToMeshValue = fToAlphaValue;

		// The values are applied at once only while the object is active; otherwise OnEnable or
		// Start applies them later.
		if( NcEffectBehaviour.IsActive( this.gameObject ) )
		{
			Restart();
			// Calling Update directly acts without waiting a frame; with zero delay it starts the
			// change right away.
			Update();
		}
	}

	// Use this for initialization
	
	private void Awake()
	{
		m_fStartTime = 0.0f;
		m_fStartChangeTime = 0.0f;
	}

	// Use this for initialization
	void Start()
	{
		if( m_EnaleReset == false )
		{
			Restart();
		}
	}

	void OnEnable()
	{
		isValid = true;

		if( m_EnaleReset == true )
		{
			Restart();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// 処理中でないなら即帰る.
		if( isValid == false )
		{
			return;
		}

		if( 0.0f < m_fStartChangeTime )
		{
			// 遷移時間が0.0fは即変更.
			if( 0.0f < m_fChangeTime )
			{
				// With a change time of 1s, 0.25s elapsed gives a rate of 0.25; after 1.5s the
				// rate is clamped to 1.
				float fElapsedTime = (GetEngineTime() - m_fStartChangeTime);
				float fElapsedRate = fElapsedTime / m_fChangeTime;
				if( 1.0f < fElapsedRate )
				{
					fElapsedRate = 1;
				}
				ChangeToAlpha( fElapsedRate );
			}
			else
			{
				// A change time of zero or less jumps straight to the target color.
				ChangeToAlpha( 1.0f );
			}
		}
		else
			if( 0.0f < m_fStartTime )
			{
				// 変更処理開始.
				if( m_fStartTime + m_fDelayTime <= GetEngineTime() )
				{
					StartChange();
				}
			}
	}

	public void Restart()
	{
		isValid = true;
		m_fStartTime = GetEngineTime();
		m_fStartChangeTime = 0;
		if( m_ResetValueToFrom == true )
		{
			ChangeToAlpha( 0 );
		}
	}

	/*! 変更を開始する。 */
	void StartChange()
	{
		m_fStartChangeTime = GetEngineTime();
	}


	/*! 
	 * アルファ値を変更する.
	 * @param	fElapsedRate	補間率.(0.0f～1.0f).
	 * */
	void ChangeToAlpha( float fElapsedRate )
	{
		Vector4 fAlpha = new Vector4();
		// The Color indexer gives r, g, b and a for 0 to 3; the Vector4 is converted back to Color
		// where it is written.
		for( int i=0; i<4; ++i )
		{
			fAlpha[i] = Mathf.Lerp( m_fFromAlphaValue[i],
			                       m_fToMeshValue[i], 
			                       fElapsedRate );
		}

		// 自分と子を調べる.
		if( TARGET_TYPE.MeshColor == m_TargetType )
		{
			MeshFilter[] parentRenderer ;
			if( m_bRecursively == true )
			{
				parentRenderer = this.transform.GetComponentsInChildren< MeshFilter >( true );
			}
			else
			{
				parentRenderer = this.transform.GetComponents< MeshFilter >();
			}

			for( int i=0; i<parentRenderer.Length; ++i )
			{
				{
					// A mesh with no vertex colors returns an empty array, so nothing changes. The
					// whole array must be assigned back for the change to take effect.
					Color[] colors = parentRenderer[i].mesh.colors;
					for( int j=0; j<colors.Length; ++j )
					{
						colors[j] = fAlpha;
					}
					parentRenderer[i].mesh.colors = colors;
				}
			}
		}
		else
		{
			// マテリアル.
			Renderer[] parentRenderer;
			if( m_bRecursively == true )
			{
				parentRenderer = this.transform.GetComponentsInChildren< Renderer >( true );
			}
			else
			{
				parentRenderer = this.transform.GetComponents< Renderer >();
			}

			for( int i=0; i<parentRenderer.Length; ++i )
			{
				Renderer ren = parentRenderer[i];
				
				// Renderers whose material has no known color property are skipped. The name is
				// read from the shared material, but the write goes to the per-renderer material
				// instance.
				string	ColorName = NcEffectBehaviour.GetMaterialColorName( ren.sharedMaterial );
				if( null != ColorName )
				{
					ren.material.SetColor( ColorName, fAlpha );
				}
			}
		}

		// 規定時間まで遷移したなら消す.
		if( 1.0f <= fElapsedRate )
		{
			// 終了.
			isValid = false;
		}

		// 完全に消し終える時はInactiveにする
		if (fElapsedRate == 1.0f && fAlpha.w == 0 && m_finishAlphaZeroInactive)
		{
			NcEffectBehaviour.SetActiveRecursively( this.gameObject, false  );
		}
	}

	// エフェクトのスピードを変更する
	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
		{
			// A speed rate of 2 halves both times, for example a delay of 2s becomes 1s; this
			// happens whatever bRuntime is.
			m_fDelayTime /= fSpeedRate;
			m_fChangeTime /= fSpeedRate;
		}
	}
}

/*
 * Shows an NGUI sprite or texture prefab inside a new wrapper object under the sequence's top
 * owner layer. OnInit builds and hides the wrapper, and OnTrigger positions the wrapper, then
 * either sets a sprite name and moves to a named anchor object or gives a texture up to two
 * clipping windows centred on named objects. The wrapper and sprite become active only if every
 * lookup succeeds, and OnFinish or OnStop destroy the wrapper with its child.
 */
using UnityEngine;
namespace Flux
{
	[FEvent("Skill/Show Sprite",typeof(FTrack))]
	public class FShowSpriteEvent : FShowUIWighetEvent
	{
		public Transform SpritePrefab;
		private Transform _currentSprite;
		public bool isTexture;
		public Texture texture;
		public string SpriteName;
		public bool Flip;
		/// <summary>
		/// Shader property names indexed by SetClipping; index 0 is the first window and index 1
		/// the second.
		/// </summary>
		private string[] ClipRange = new string[]{"_ClipRange0","_ClipRange1","_ClipRange2","_ClipRange4"};
		private string[] ClipArgs = new string[]{"_ClipArgs0","_ClipArgs1","_ClipArgs2","_ClipArgs3"};
		public string CenterWidget1;
		public Vector2 offset1;
		public Vector2 size1;
		public string CenterWidget2;
		public Vector2 offset2;
		public Vector2 size2;
		/// <summary>
		/// Divides each clip half-size to get the edge softness factor; a component of 0 or less
		/// keeps the 1000 default.
		/// </summary>
		public Vector2 softness = Vector2.one;
		public FShowSpriteEvent ()
		{
		}

		protected override void OnInit ()
		{
			base.OnInit ();
			// On either early return _currentSprite stays null, and the null checks in OnTrigger,
			// OnFinish and OnStop turn the event into a no-op.
			if(SpritePrefab == null)
			{
				Log.D(ELogTag.Tutorial, " No Sprite Prefab in ShowSpriteEvent " + SpriteName);
				return ;
			}
			GameObject go =  Instantiate (SpritePrefab.gameObject) as GameObject;
			if(go == null)
			{
				Log.D(ELogTag.Tutorial, " Instantiate Prefab Failed in ShowSpriteEvent " + SpriteName);
				return ;
			}
			_currentSprite = go.transform;

			// The wrapper takes position and scale from SetPosition, leaving the sprite's own
			// transform at its reset values.
			GameObject panel=new GameObject("Parent");

			_currentSprite.parent = panel.transform;


			panel.transform.parent = Sequence.TopOwnerLayer;

			Reset (panel.transform);

			Reset (_currentSprite);

			target = _currentSprite.GetComponent<UIWidget> ();
		}

		protected override void OnTrigger (int framesSinceTrigger, float timeSinceTrigger)
		{
			if(_currentSprite==null)
				return;
			// Passing the wrapper as parent makes OffSet and Scale apply to it rather than to the
			// widget itself.
			SetPosition (target, _currentSprite.parent);
			if (isTexture)
			{
				if(target is UITexture){
					UITexture texture_first = target as UITexture;
					texture_first.mainTexture = texture;
					if(!string.IsNullOrEmpty(CenterWidget1))
					{
						// A fresh material from the texture's shader gives this widget its own
						// clip vectors rather than changing a shared material.
						texture_first.material=new Material(texture_first.shader);

						_currentSprite.localPosition = new Vector3(0,0,0);
						GameObject go1 = GameObject.Find(CenterWidget1);
					    if(go1 == null)
					    {
							Log.D(ELogTag.Tutorial, "CenterWidget1 Can't found, name= " + CenterWidget1);
						    // Returning here skips the activation at the end, so the texture stays
						    // hidden when the anchor is missing.
						    return ;
					    }
						// Divides the anchor's world position by its lossy x scale and multiplies
						// by its local x scale; the clip rectangle is that point plus offset1,
						// with size1 halved as the extents.
						Vector3 v1 = go1.transform.position / go1.transform.lossyScale.x * go1.transform.localScale.x;
						Vector4 v = new Vector4(v1.x + offset1.x, v1.y + offset1.y, size1.x * 0.5f, size1.y * 0.5f);
						SetClipping(0, v, softness, 0.0f);

						if(!string.IsNullOrEmpty(CenterWidget2))
						{
							GameObject go2 = GameObject.Find(CenterWidget2);
						    if(go2 == null)
						    {
								Log.D(ELogTag.Tutorial, "CenterWidget2 Can't found, name= " + CenterWidget2);
							    return ;
						    }
							Vector3 v2 = go2.transform.position / go2.transform.lossyScale.x * go2.transform.localScale.x;
							Vector4 v_2 = new Vector4(v2.x + offset2.x, v2.y + offset2.y, size2.x * 0.5f, size2.y * 0.5f);
							SetClipping(1, v_2, softness, 0.0f);
						}
					}
				}
				else
					return;
			}
			else{
				if(target is UISprite){
					UISprite sprite = target as UISprite;
					sprite.spriteName = SpriteName;
					if (Flip)
					{
						sprite.flip = UISprite.Flip.Horizontally;
					}

					if(!string.IsNullOrEmpty(CenterWidget1))
					{
						GameObject go = GameObject.Find(CenterWidget1);
						if(go == null){
							// Falls back to a slash-separated path search when a direct lookup by
							// name fails; if both fail the sprite stays hidden.
							go = Find(CenterWidget1);
							if(go == null){
								return;
							}
						}
						// Moves the wrapper to the anchor's world position, then adds offset1 in
						// local space.
						_currentSprite.parent.position = go.transform.position;
						_currentSprite.parent.localPosition += new Vector3(offset1.x, offset1.y, 0);
					}
				}
				else
					return;
			}

			_currentSprite.parent.gameObject.SetActive (true);
			_currentSprite.gameObject.SetActive (true);
		}

		/// <summary>
		/// Resolves a path such as "Root/Panel/Button" by finding "Root" globally and then matching
		/// each later segment against child names.
		/// </summary>
		public GameObject Find(string path)
		{
			string[] names = path.Split('/');
			GameObject go = GameObject.Find(names[0]);
			if(go == null)
			{
				return null;
			}
			
			return FindAllChilds(go.transform, 1, names);
		}
		
		/// <summary>
		/// Depth-first search that backtracks: if one child with a matching name cannot complete
		/// the path, later siblings with the same name are still tried.
		/// </summary>
		private GameObject FindAllChilds(Transform father, int nameIndex, string[] names)
		{
			if(nameIndex >= names.Length)
			{
				return father.gameObject;
			}
			int childCount = father.childCount;
			for(int i = 0; i < childCount; i++)
			{
				if(father.GetChild(i).name.Equals(names[nameIndex]))
				{
					GameObject go = FindAllChilds(father.GetChild(i), nameIndex + 1, names);
					if(go != null)
					{
						return go;
					}
				}
			}
			return null;
		}
		
		protected override void OnStop ()
		{
			if (_currentSprite != null) {
				if (IsGameMode ()) {
					Destroy (_currentSprite.parent.gameObject);
				} else {
					DestroyImmediate (_currentSprite.parent.gameObject);
				}
			}
		}

		protected override void OnFinish ()
		{
			if (_currentSprite != null) {
				if (IsGameMode ()) {
					Destroy (_currentSprite.parent.gameObject);
				} else {
					DestroyImmediate (_currentSprite.parent.gameObject);
				}
			}
		}
		/// <summary>
		/// cr holds centre x, centre y, half-width and half-height. For example, a 200 by 100
		/// window with softness 1 gives cr.z 100 and cr.w 50, so the range is (-x/100, -y/50, 0.01,
		/// 0.02) and the args are (100, 50).
		/// </summary>
		private void SetClipping(int index, Vector4 cr, Vector2 soft, float angle)
		{
			Vector2 sizeCur = new Vector2 (1000, 1000);
			if (soft.x > 0f) sizeCur.x = cr.z / soft.x;
			if (soft.y > 0f) sizeCur.y = cr.w / soft.y;
			// An index past the name arrays is ignored.
			if(index<ClipRange.Length)
			{
				_currentSprite.GetComponent<UITexture>().material.SetVector(ClipRange[index], new Vector4(-cr.x / cr.z, -cr.y / cr.w, 1f / cr.z, 1f / cr.w));
				_currentSprite.GetComponent<UITexture>().material.SetVector(ClipArgs[index], new Vector4(sizeCur.x, sizeCur.y, 0, 0));
			}
		}
	}
}

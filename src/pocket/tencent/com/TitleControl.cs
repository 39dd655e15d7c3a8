/*
 * Places title badges above up to five player head pictures. GetInstance creates the single shared
 * instance and loads the TitleIcon prefab once, keeping it loaded. RefreshTitle creates a slot's
 * badge on first use, parents it to the given head picture and places it above; HideTitle hides
 * one slot. Destroy removes all five badges, so later calls create them anew.
 */
using UnityEngine;
using Pocket;
using com.tencent.pandora;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
	public class TitleControl {

		const int LEN = 5;

		/// <summary>
		/// One slot per player position; the index passed to RefreshTitle and HideTitle must be 0
		/// to 4.
		/// </summary>
		private Title[] Players = new Title[5] { new Title(), new Title(), new Title(), new Title(), new Title() };
		
		private static TitleControl _instance;

		private static Asset titleIcon;

		public TitleControl()
		{

		}

		private static object _lockHelper = new object();

		public static TitleControl GetInstance()
		{
			// With the double-checked lock, the instance and the asset load are created only once,
			// even if two threads race on first access.
			if (_instance == null)
			{
				lock (_lockHelper)
				{
					if (_instance == null)
					{
						_instance = new TitleControl();
						titleIcon = AssetManager.GetInstance().LoadAsset("TitleIcon", eAssetType.UIPrefab);
						titleIcon.IsStay = true;
					}
				}
			}
			return _instance;
		}

		public void RefreshTitle(int index, int ID, GameObject headPic, GameObject basePos)
		{
			if (Players[index]._mainGameObject == null && titleIcon != null)
				Players[index].InitTitle(titleIcon);
			//没ID隐藏
			if(ID == 0)
			{
				Players[index]._mainGameObject.SetActive(false);
				return ;
			}

			if(headPic != null)
			{
				Players[index]._mainGameObject.transform.parent = headPic.transform;
				// Drawn one depth above the head picture so the head does not cover it.
				Players[index]._mainGameObject.GetComponent<UISprite>().depth = 
					headPic.GetComponent<UIWidget>().depth + 1;
				TItemInfoCfg cfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(ID);
				UISprite sprite = Players[index]._mainGameObject.GetComponent<UISprite>();
				if(cfg!=null)
				{
					UiUtil.SetPlayerTitle(sprite, ID, false);
					sprite.MakePixelPerfect();
				}
					// The size is fixed at 120x38 whether or not the config was found, overriding
					// the pixel-perfect size.
					sprite.width = 120;
					sprite.height = 38;
				// The gap above the head is 8 by default, 13 for slot 0 and 16 for other slots in
				// Luck25Scene, and 4 in StuffyBrandScene.
				int offset = 8;
				if(Application.loadedLevelName == "Luck25Scene")
				{
					if(index == 0)
						offset = 13;
					else
						offset = 16;
				}
				else if(Application.loadedLevelName == "StuffyBrandScene")
				{
					offset = 4;
				}
				// Places the badge half a head plus half a badge above the head's center, plus the
				// gap; e.g. a head height of 100 gives (100 + 38) / 2 + 8 = 77.
				Players[index]._mainGameObject.transform.localPosition = 
					new Vector3 (0, (headPic.GetComponent<UIWidget>().height + sprite.height)/2 + offset,0);
				Players[index]._mainGameObject.SetActive(true);
			}
		}

		public void HideTitle(int index)
		{
			Players[index]._mainGameObject.SetActive(false);
		}

		public void Destroy()
		{
			for(int i=0; i<LEN; ++i)
			{
				Players[i].Destroy();;
			}
		}
	}

	class Title
	{
		public GameObject _mainGameObject;
		
		public Title()
		{
			
		}
		
		public void InitTitle(Asset titleObj)
		{

			// After instantiation the transform is reset and the object moved to the UI layer; it
			// stays unparented until RefreshTitle attaches it.
			_mainGameObject = titleObj.Instantiate() as GameObject;
			if(_mainGameObject != null)
			{
				
				_mainGameObject.transform.localScale = Vector3.one;
				_mainGameObject.transform.localRotation= Quaternion.identity;
				_mainGameObject.transform.localPosition= Vector3.one;
				_mainGameObject.layer = LayerMask.NameToLayer("UI");
			}
		}
		
		public void Destroy()
		{
			if(_mainGameObject != null)
			{
				Object.Destroy(_mainGameObject);
				// Set to null so RefreshTitle creates the badge again on its next call.
				_mainGameObject = null;
			}
		}
	}
}

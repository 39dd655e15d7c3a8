/*
 * When the scene loads, it clears delayed objects and creates a LoginSceneUI object under the
 * GlobalObject root. It also requests the "|" glyph at size 520 and plays the game music.
 * Destroying the scene destroys that UI object.
 */
using UnityEngine;
using pocket.tencent.com;

public class LoginScene : MonoBehaviour {

    GameObject _loginUI = null;
    public Font font;

    void Awake() 
    {
        Log.D(ELogTag.NetSys, "LoginScene Awake()");
        Pocket3DProjectRoot projectRoot = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();

        SceneManager.GetInstance().DestroyDelayObjects();
        _loginUI = new GameObject();
        _loginUI.name = "LoginSceneUI";
        _loginUI.AddComponent<LoginSceneUI>();
        _loginUI.transform.parent = projectRoot.transform;
        font.RequestCharactersInTexture("|", 520);
        GameSound.Instance.Play("Sounds/GameMusic", 0.6f, true, SoundType.Type_Music, false, false);
    }

	void OnDestroy () 
    {
		Destroy(_loginUI);
	}
	

}

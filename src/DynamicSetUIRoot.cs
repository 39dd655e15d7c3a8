/*
 * Sets the UIRoot's manual height on Awake so a screen narrower than the base aspect ratio still
 * shows the full base width. The screen is treated as landscape whatever its orientation. The
 * UIRoot component must sit on the same GameObject.
 */
using UnityEngine;

//用于动态设置UIRoot为设备的高宽比。以确保UI显示范围为固定大小。
//此脚本挂载在游戏运行前第一个场景中的UIRoot对象上。
public class DynamicSetUIRoot : MonoBehaviour
{
    public bool bEnalbel = false;

    //工程中的适配宽高
    public float fBaseWidth = 1280.0f;
    public float fBaseHeight = 720.0f;

    void Awake()
    {
        AdjustUIRoot();
    }
    public void AdjustUIRoot()
    {
        // 高度大，宽度小的为可动高度
        int iActiveHeight = Screen.height; ;
        int iActiveWidth = Screen.width;
        // Swaps the sides so the longer side always counts as width.
        if (iActiveWidth < iActiveHeight)
        {
            iActiveWidth = Screen.height;
            iActiveHeight = Screen.width;
        }
        // Guards the division below against a zero height.
        if (iActiveHeight == 0)
        {
            iActiveHeight = 1;
        }

        // 背景的理论大小
        float bgWidth = fBaseWidth;
        float bgHeight = fBaseHeight;

        //当前设备的屏幕宽高比
        float fValue1 = (float)iActiveWidth / iActiveHeight;
        //理论图的宽高比
        float fValue2 = bgWidth / bgHeight;

        //调整值为0时就不用调整了.
        if (fValue1 == 0)
        {
            return;
        }
        //根据设备宽高比是否大于界面的比值,按按比例设置UIRoot
        if (fValue2 > fValue1)  //界面宽度小，根据设备的宽按比例动态设置UIRoot高度
        {
            //按比例计算界面的高度
            int i = Mathf.FloorToInt(bgWidth / fValue1);
            UIRoot uiRoot = this.GetComponent<UIRoot>();
            uiRoot.manualHeight = i;
        }
    }
}

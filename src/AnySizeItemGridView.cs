/*
 * Places each active item of a row along the local x axis, starting left of zero by half the
 * summed active widths. Each step adds half the previous item's width and half the current one's,
 * then cellWidth. Start runs this once; call ResetPosition again after toggling items.
 */
using UnityEngine;

public class AnySizeItemGridView : MonoBehaviour {

    public GameObject[] itemList;
    public int[] itemsWidthList;
    public int cellWidth = 10;
    private int _totalWidth;
    private int _preHalfWidth;
    private int _nowHalfWidth;

	// Use this for initialization
	void Start () {
        ResetPosition();
	}
	
    public void ResetPosition()
    {
        _totalWidth = 0;
        for (int i = 0; i < itemList.Length; i++)
        {
            GameObject pObj = itemList[i];
            if (pObj.activeSelf)
            {
                _totalWidth += itemsWidthList[i];
            }
        }

        // Example: widths 100 and 60, both active, cellWidth 10. The start is -80, minus 50 gives
        // -130. Item 0 lands at -30, and item 1 at -20 + 80 = 60.
        int nStartX = -_totalWidth/2;
        _preHalfWidth = itemsWidthList[0]/2;
        nStartX -= _preHalfWidth;

        for (int i = 0; i < itemList.Length; i++)
        {            
            GameObject pObj = itemList[i];
            if (pObj.activeSelf)
            {
                _nowHalfWidth = itemsWidthList[i] / 2;
                nStartX += _preHalfWidth + _nowHalfWidth;
                _preHalfWidth = itemsWidthList[i] / 2;
                itemList[i].transform.localPosition = new Vector3(nStartX, 0, 0);
                nStartX += cellWidth;
            }
        }
    }
}

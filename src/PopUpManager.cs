/*
 * Keeps a process-wide list of open popups and stacks their UIPanels in depth bands, one 1000-wide
 * band per popup in list order starting at 10000. AddPopUp gives a popup the next band and parents
 * it under the 2D UI root; RemovePopUp and RemovePopupByName take popups out and slide later ones
 * down so bands again match list positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PopUpManager
{
    private GameObject _parentRoot;         //parent of popup exclude anchor
    private ArrayList _popUpList;          //all popup gameobjects

    /// <summary>
    /// UI Root(2D) must exist when GetInstance first runs; it is looked up only once.
    /// </summary>
    private PopUpManager()
    {
        _parentRoot = GameObject.Find("UI Root(2D)");
        _popUpList = new ArrayList();
    }
    private static PopUpManager _instance = null;
    private static readonly object _lockHelper = new object();

    public static PopUpManager GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null) _instance = new PopUpManager();
            }
        }
        return _instance;
    }

    private void SortPanelsOnDepth(ref UIPanel[] panelList) //bubble
    {
        for (int i = 0; i < panelList.Length - 1; i++)
        {
            for (int j = 0; j < panelList.Length - i - 1; j++)
            {
                if (panelList[j].depth > panelList[j + 1].depth)
                {
                    UIPanel tempPanel = panelList[j];
                    panelList[j] = panelList[j + 1];
                    panelList[j + 1] = tempPanel;
                }
            }
        }
    }
    public void AddPopUp(GameObject popUp, bool autoParent = true)
    {
        UIPanel[] panelList = popUp.GetComponentsInChildren<UIPanel>();
        SortPanelsOnDepth(ref panelList);

        for (int i = 0; i < panelList.Length; i++)// add depth part
        {
            // Panels keep their relative order under new depths: with two popups listed, the next
            // gets 12000, 12100, 12200; ten or fewer panels keep a popup inside its band. Starting
            // each render queue at its depth keeps draw order in step.
            panelList[i].depth = i * 100 + _popUpList.Count * 1000 + 10000;//sort panel depth from small to large
            panelList[i].renderQueue = UIPanel.RenderQueue.StartAt;
            panelList[i].startingRenderQueue = panelList[i].depth;
        }

        if (autoParent) popUp.transform.parent = _parentRoot.transform;

        _popUpList.Add(popUp);
    }


    public void RemovePopUp(GameObject popUp)
    {
        int index = _popUpList.IndexOf(popUp);
        if (index != -1)
        {
            _popUpList.Remove(popUp);//删除的这个，并将之后的重新调整

            // Popups after the removed one move down one band for each popup dropped before them so
            // the bands stay packed and match their list index.
            int shift = 1000;
            for (int i = index; i < _popUpList.Count; i++)
            {
                GameObject go = _popUpList[i] as GameObject;
                if (go == null)
                {
                    _popUpList.RemoveAt(i);
                    i--;
                    shift += 1000;
                    continue;
                }
                UIPanel[] panels = go.GetComponentsInChildren<UIPanel>();
                for (int j = 0; j < panels.Length; j++)
                {
                    panels[j].depth -= shift;
                    panels[j].startingRenderQueue = panels[j].depth;
                }
            }
        }
    }

    /// <summary>
    /// Matches are collected first because RemovePopUp changes the list; removed popups stay in the
    /// scene and are returned.
    /// </summary>
    public List<GameObject> RemovePopupByName(string name)
    {
        List<GameObject> removePopups = new List<GameObject>();
        int count = _popUpList.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject go = _popUpList[i] as GameObject;
            if (go != null && go.name.Equals(name))
            {
                removePopups.Add(go);
            }
        }
        count = removePopups.Count;
        for (int i = 0; i < count; i++)
        {
            RemovePopUp(removePopups[i]);
        }
        return removePopups;
    }
}

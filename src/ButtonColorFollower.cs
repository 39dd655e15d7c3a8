/*
 * Copies one widget's color onto a set of follower widgets every frame, in edit mode as well as
 * play mode. When the follower list is empty, Start fills it first with this object's own
 * UIWidget. Failing that, it uses the UIWidgets of the direct children, and LateUpdate then does
 * the copying.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[ExecuteInEditMode]
public class ButtonColorFollower : MonoBehaviour
{
    public UIWidget targetColorWidget;
    public UIWidget[] followerWidgets;

    void Start()
    {
        if (followerWidgets == null || followerWidgets.Length == 0)
        {
            UIWidget widget = this.GetComponent<UIWidget>();
            if (widget != null)
            {
                followerWidgets = new UIWidget[] { widget };
            }
        }

        if (followerWidgets == null || followerWidgets.Length == 0)
        {
            List<UIWidget> followerWidgetLst = new List<UIWidget>();
            UIWidget comp;
            // Iterating a Transform yields only its direct children, not deeper descendants.
            foreach (Transform trans in this.transform)
            {
                comp = trans.GetComponent<UIWidget>();
                if (comp != null)
                {
                    followerWidgetLst.Add(comp);
                }
            }
            if (followerWidgetLst.Count != 0)
            {
                followerWidgets = followerWidgetLst.ToArray();
            }
        }
    }

    void LateUpdate()
    {
        if (targetColorWidget == null || followerWidgets == null || followerWidgets.Length == 0)
        {
            // In play mode, a missing target or follower list switches the component off for good.
            // In edit mode it stays on, so assigning them later takes effect.
            if (Application.isPlaying)
            {
                this.enabled = false;
            }
            return;
        }
        for (int i = 0; i < followerWidgets.Length; i++)
        {
            followerWidgets[i].color = targetColorWidget.color;
        }
    }
}

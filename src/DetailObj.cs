/*
 * A serializable pairing of a GameObject reference with a component name string, so Unity can
 * serialize both fields.
 */
using UnityEngine;

/// <summary>
/// 存储一个GO上的Component
/// </summary>
[System.Serializable]
public class DetailObj
{
    public GameObject m_TargetObject;
    public string m_ComponetName;
}

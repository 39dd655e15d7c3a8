using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Walks an XML tree depth first and collects every element, in document order, into a list
/// (XmlManagers). The prefix marks the depth in the log: each level adds "-".
/// </summary>
public class XmlBasic
{
    public static void LocalNodeSearch(XmlNode node, string prefix, LinkedList<XmlNodes> list)
    {
        if (node == null || node.NodeType != XmlNodeType.Element)
        {
            return;
        }
        XmlNodes item = new XmlNodes();
        item.Name = node.Name;
        item.Value = node.InnerText;
        if (node.Attributes != null && node.Attributes.Count > 0)
        {
            item.AttributeValue = node.Attributes[0].Value;
        }
        list.AddLast(item);
        Debug.Log(prefix + "Name : " + item.Name);

        foreach (XmlNode child in node.ChildNodes)
        {
            LocalNodeSearch(child, prefix + "-", list);
        }
    }
}

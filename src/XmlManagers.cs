/*
 * Reads a local XML file at startup, collects every node whose attribute value is Panel into
 * nodesList, and draws one button per panel in OnGUI.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;

public class XmlManagers : MonoBehaviour
{
    private List<XmlNodes> nodesList = new List<XmlNodes>();

    void Awake()
    {
        LinkedList<XmlNodes> allList = new LinkedList<XmlNodes>();

        // 本地加载脚本
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the document from fetching external entities or DTDs while it
            // is parsed.
            doc.XmlResolver = null;
            doc.LoadXml(File.ReadAllText(Application.dataPath + "/Customize/Xml/FightSystem.xml")); // Load XML data from file

            Debug.Log("<Top>Name : " + doc.Name);
            Debug.Log("<Top>BaseURI : " + doc.BaseURI);
            Debug.Log("<Top>ChildNodes.Count : " + doc.ChildNodes.Count);
            foreach (XmlNode node in doc.ChildNodes)
            {
                // 读取第一个父节点
                XmlBasic.LocalNodeSearch(node, "<Top>", allList);
            }
        }
        Debug.Log("allList :" + allList.Count);

        XmlNodes xmlNodes = new XmlNodes();
        for (LinkedListNode<XmlNodes> list = allList.First; list != null; list = list.Next)
        {
            // Concatenating with "" turns a null AttributeValue into an empty string before the
            // comparison.
            string key = "" + list.Value.AttributeValue;
            Debug.Log("key[" + key + "]=" + list.Value.Name + ":" + list.Value.Value);
            if (key == "Panel")
            {
                xmlNodes = list.Value;
                nodesList.Add(xmlNodes);
            }
        }
    }

    void OnGUI()
    {
        for (int i = 0; i < nodesList.Count; i++)
        {
            // Buttons stack 40 pixels apart from the top, and clicking one has no effect.
            if (GUI.Button(new Rect(10, 40 * i, 100, 30), nodesList[i].AttributeValue))
            {

            }
        }
    }
}

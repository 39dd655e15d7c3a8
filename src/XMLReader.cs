using System;
using System.Security;
using System.Text;
using System.Xml;

/// <summary>
/// Turns a config table's XML bytes into a SecurityElement tree for the *CfgLoader classes: the
/// root element, whose children are the rows (e.g. TLanguageCfg), each row's fields its children.
/// Returns 0 on success, otherwise an error code the loaders hand back unchanged.
/// </summary>
public class XMLReader
{
    public const int ERR_NO_BUFFER = -1;
    public const int ERR_PARSE = -2;

    public static int LoadFromMomory(ref byte[] buffer, ref tagTResHeadAll resHeadAll, ref SecurityElement root)
    {
        root = null;
        if (buffer == null || buffer.Length == 0)
        {
            return ERR_NO_BUFFER;
        }

        string text = Encoding.UTF8.GetString(buffer);
        text = StripProlog(text);
        try
        {
            // SecurityElement.FromString reads nothing on this runtime, so the tree is built from
            // an XmlDocument.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            root = ToElement(doc.DocumentElement);
        }
        catch (Exception e)
        {
            Log.E(ELogTag.Config, "XMLReader parse failed: {0}", e.Message);
            root = null;
        }
        if (root == null)
        {
            return ERR_PARSE;
        }

        if (resHeadAll == null)
        {
            resHeadAll = new tagTResHeadAll();
        }
        resHeadAll.stResHead.iCount = root.Children != null ? root.Children.Count : 0;
        return 0;
    }

    private static SecurityElement ToElement(XmlElement node)
    {
        SecurityElement e = new SecurityElement(node.Name);
        foreach (XmlAttribute a in node.Attributes)
        {
            e.AddAttribute(a.Name, SecurityElement.Escape(a.Value));
        }
        bool hasChild = false;
        foreach (XmlNode child in node.ChildNodes)
        {
            if (child is XmlElement)
            {
                e.AddChild(ToElement((XmlElement)child));
                hasChild = true;
            }
        }
        if (!hasChild && node.InnerText.Length > 0)
        {
            e.Text = SecurityElement.Escape(node.InnerText);
        }
        return e;
    }

    /// <summary>
    /// Drops a byte order mark, the &lt;?xml ...?&gt; declaration and comments, which
    /// SecurityElement does not read.
    /// </summary>
    private static string StripProlog(string text)
    {
        text = text.TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
        if (text.StartsWith("<?"))
        {
            int end = text.IndexOf("?>");
            if (end >= 0)
            {
                text = text.Substring(end + 2);
            }
        }
        int start = text.IndexOf("<!--");
        while (start >= 0)
        {
            int end = text.IndexOf("-->", start + 4);
            if (end < 0)
            {
                break;
            }
            text = text.Remove(start, end + 3 - start);
            start = text.IndexOf("<!--", start);
        }
        return text.Trim();
    }
}

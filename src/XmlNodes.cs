/// <summary>
/// One element of an XML file as XmlBasic.LocalNodeSearch collects it: its name, its text and the
/// value of its first attribute (null when it has none). XmlManagers keeps the "Panel" ones.
/// </summary>
public class XmlNodes
{
    public string Name;
    public string Value;
    public string AttributeValue;
}

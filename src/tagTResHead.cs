/// <summary>
/// Header of a resource table, filled by XMLReader.LoadFromMomory (iCount: rows under the root).
/// </summary>
public class tagTResHead
{
    public int iMagic;
    public int iVersion;
    public int iUnit;
    public int iCount;
    public int iResVersion;
}

/// <summary>
/// Keeps one shared instance, created lazily with double-checked locking on a private lock object.
/// The private constructor finds the scene object named GlobalObject, reads the context from its
/// Pocket3DProjectRoot component, and stores it cast to Pocket3DContext, so that object must exist
/// before the first GetInstance call.
/// </summary>
public class DataWriter
{
    private pocket.tencent.com.Pocket3DContext PocketContext;   // 旧框架上下文  今后仅允许在读取数据时作比较判断  暂时不要传递Context信息

    private static DataWriter _instance;
    private DataWriter()
    {
        this.PocketContext = UnityEngine.GameObject.Find("GlobalObject").GetComponent<pocket.tencent.com.Pocket3DProjectRoot>().context as pocket.tencent.com.Pocket3DContext;
    }
    private static object _lockHelper = new System.Object();
    public static DataWriter GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new DataWriter();
                }
            }
        }
        return _instance;
    }
}

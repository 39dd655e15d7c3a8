/// <summary>
/// Holds static version strings: a numeric code, a three-part version name, a resource version and
/// a build timestamp.
/// </summary>
public class Version
{
	public static string VersionCode = "16";
	//版本号，只采用3位格式，不要超过这个长度，如：1.0.2
	public static string VersionName = "1.6.0";

	//实时动画firstframe资源版本号
	public static string IFSResVersion = "1.5.0.9";

	//格式：时间yyyyMMddHHmm
	public static string Date = "201702072025";
}

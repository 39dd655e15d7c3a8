// Stand-in for GAF (GAFInternal.Objects: IGAFObjectImpl, IGAFMaskedInternal, GAFObjectStateData): the types the object and mask interfaces name.
namespace GAFInternal.Objects
{
	///The part of a GAF object that draws it
	public interface IGAFObjectImpl
	{
	}

	///An object drawn through a mask
	internal interface IGAFMaskedInternal
	{
	}

	///The state of one object in one frame of an animation
	public class GAFObjectStateData
	{
	}
}

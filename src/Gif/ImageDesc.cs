namespace Gif {

/// <summary>
/// Descriptor of one image (frame) of a GIF, held by Image.desc. Nothing reads its fields here.
/// </summary>
public struct ImageDesc {
};
}

/*
 * Declares GIF decoding result codes, load progress stages and frame-loading choices, plus plain
 * data holders for the screen descriptor, an RGB entry, graphic control and comment extension
 * values, and an image pairing a descriptor with its bytes.
 */
namespace Gif {
using UnityEngine;

public enum ERROR {
	OK,
	FOUND_TRAILER,
	FAILED_OPEN_FILE,
	NO_SUPPORT_VERSION,
	UNKNOWN_CONTENT_ID,
	UNKNOWN_EXTENSION_ID,
	FORMAT_ERROR
}

public enum STATUS {
	VOID,
	LOADING,
	LOADED_HEADER,
	LOADED_SCREEN_DESC,
	LOADED_GLOBAL_COLOR_TABLE,
	LOADING_FRAME,
	DONE
}

public enum LOAD_METHOD {
	NO_FRAME_AT_FIRST,
	ONE_FRAME_AT_FIRST,
	ALL_FRAME_AT_FIRST
}

public struct LogicalScreenDesc {
	public int					image_width;
	public int					image_height;
	public bool					global_color_table_flag;
	public int					bit_per_pixel;
	public bool					color_table_sort_flag;
	public int					global_color_table_size;

	public int					background_color;
	public int					pixel_aspect_ratio;
};

/// <summary>
/// Within namespace Gif the name Color binds to this three-byte struct, not UnityEngine.Color,
/// because a namespace's own types take precedence over types brought in by its using directive.
/// </summary>
public struct Color {
	public byte r;
	public byte g;
	public byte b;
};

public struct GraphicControlExtensionData {
	public bool					transparent_color_flag;
	public bool					user_input_flag;
	public int					disposal_method;
	public int					delay_time;
	public int					transparent_color;
}

public struct CommentExtensionData {
	public string				comment;
};

public struct Image {
	public ImageDesc			desc;
	public byte[]				data;
};
}

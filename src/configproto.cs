	/// <summary>
	/// Plain data holders: an offset and buffer pair, and a combined header.
	/// </summary>
	public class tagTResHeadExt
	{
		public int iDataOffset;
		public int iBuff;
	}

	public class tagTResHeadAll
    {
	    public tagTResHead stResHead = new tagTResHead();
	    public tagTResHeadExt stResHeadExt = new tagTResHeadExt();
    }

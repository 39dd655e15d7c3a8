using System.IO;
using UnityEngine;

/// <summary>
/// Turns one frame of a GIF (a head picture served as GIF, CacheImageLoader) into a texture.
/// Frames are laid over one another as the file says, so frame n looks as a viewer shows it then.
/// Returns null for data that is not a GIF or that ends before the frame.
/// </summary>
public class GifHelper
{
    private const int MAX_CODES = 4096;

    /// <summary>
    /// frameIndex counts image descriptors from 0. A negative index, or one past the last image,
    /// gives null. Every earlier frame is drawn and disposed on the way, so cost grows with
    /// frameIndex.
    /// </summary>
    public static Texture2D GifToTexture(Stream stream, int frameIndex)
    {
        BinaryReader reader = new BinaryReader(stream);
        try
        {
            // ReadBytes returns fewer bytes at end of stream instead of throwing, hence the length
            // check.
            byte[] signature = reader.ReadBytes(6);
            if (signature.Length < 6 || signature[0] != 'G' || signature[1] != 'I' || signature[2] != 'F')
            {
                return null;
            }
            int width = reader.ReadUInt16();
            int height = reader.ReadUInt16();
            int packed = reader.ReadByte();
            reader.ReadByte();  // background colour index
            reader.ReadByte();  // pixel aspect ratio
            if (width <= 0 || height <= 0)
            {
                return null;
            }
            Color32[] globalTable = null;
            // Bit 7 flags a global colour table. The low 3 bits n give 2^(n+1) entries, e.g. n = 7
            // gives 2 << 7 = 256 entries of 3 bytes each.
            if ((packed & 0x80) != 0)
            {
                globalTable = ReadColorTable(reader, 2 << (packed & 7));
            }

            // Starts fully transparent; each frame is drawn over what the previous ones left.
            Color32[] canvas = new Color32[width * height];
            // transparent and disposal come from the last graphic control extension. They apply to
            // the next image only and are reset after it.
            int transparent = -1;
            int disposal = 0;
            int frame = 0;
            while (true)
            {
                int block = reader.ReadByte();
                if (block == 0x21)
                {
                    int label = reader.ReadByte();
                    if (label == 0xF9)
                    {
                        // Graphic control extension: disposal method and transparent index of
                        // the next image.
                        reader.ReadByte();
                        int flags = reader.ReadByte();
                        reader.ReadUInt16();
                        int transparentIndex = reader.ReadByte();
                        reader.ReadByte();
                        // Disposal is bits 2-4 of flags. The transparent index counts only when
                        // bit 0 is set.
                        disposal = (flags >> 2) & 7;
                        transparent = (flags & 1) != 0 ? transparentIndex : -1;
                    }
                    else
                    {
                        ReadSubBlocks(reader);
                    }
                }
                else if (block == 0x2C)
                {
                    int left = reader.ReadUInt16();
                    int top = reader.ReadUInt16();
                    int w = reader.ReadUInt16();
                    int h = reader.ReadUInt16();
                    int imagePacked = reader.ReadByte();
                    Color32[] table = globalTable;
                    if ((imagePacked & 0x80) != 0)
                    {
                        table = ReadColorTable(reader, 2 << (imagePacked & 7));
                    }
                    bool interlaced = (imagePacked & 0x40) != 0;
                    int minCodeSize = reader.ReadByte();
                    byte[] indices = DecodeLzw(ReadSubBlocks(reader), minCodeSize, w * h);

                    // Disposal 3 needs the canvas as it was before this image, so the copy is
                    // taken before drawing.
                    Color32[] previous = disposal == 3 ? (Color32[])canvas.Clone() : null;
                    DrawImage(canvas, width, height, indices, table, left, top, w, h, interlaced, transparent);
                    // The requested frame is returned before its own disposal is applied.
                    if (frame == frameIndex)
                    {
                        return MakeTexture(canvas, width, height);
                    }
                    // Disposal 2 clears the image's area, 3 puts back what was there before.
                    if (disposal == 2)
                    {
                        ClearRect(canvas, width, height, left, top, w, h);
                    }
                    else if (disposal == 3)
                    {
                        canvas = previous;
                    }
                    frame++;
                    transparent = -1;
                    disposal = 0;
                }
                else
                {
                    // The trailer (0x3B) or anything unknown: the frame is not there.
                    return null;
                }
            }
        }
        catch (EndOfStreamException)
        {
            // BinaryReader throws EndOfStreamException when a read runs past the end, so a cut-off
            // file yields null.
            return null;
        }
    }

    private static Color32[] ReadColorTable(BinaryReader reader, int count)
    {
        Color32[] table = new Color32[count];
        for (int i = 0; i < count; i++)
        {
            byte r = reader.ReadByte();
            byte g = reader.ReadByte();
            byte b = reader.ReadByte();
            table[i] = new Color32(r, g, b, 255);
        }
        return table;
    }

    /// <summary>
    /// Joins length-prefixed sub-blocks up to the zero-length terminator. A short chunk becomes
    /// EndOfStreamException, which makes the caller return null.
    /// </summary>
    private static byte[] ReadSubBlocks(BinaryReader reader)
    {
        MemoryStream data = new MemoryStream();
        int size = reader.ReadByte();
        while (size > 0)
        {
            byte[] chunk = reader.ReadBytes(size);
            if (chunk.Length < size)
            {
                throw new EndOfStreamException();
            }
            data.Write(chunk, 0, size);
            size = reader.ReadByte();
        }
        return data.ToArray();
    }

    /// <summary>
    /// GIF's variable-length LZW: codes start at minCodeSize + 1 bits and grow up to 12. Missing
    /// pixels at the end of short data stay 0.
    /// </summary>
    private static byte[] DecodeLzw(byte[] data, int minCodeSize, int pixelCount)
    {
        byte[] output = new byte[pixelCount];
        // Outside 1..11 every pixel stays index 0. 11 is the largest size whose first code width
        // (12 bits) fits the 4096-entry table.
        if (minCodeSize < 1 || minCodeSize > 11)
        {
            return output;
        }
        // For minCodeSize 8: clear = 256, end = 257, the first new code is 258, and codes start at
        // 9 bits and widen to 10 when next reaches 512.
        int clear = 1 << minCodeSize;
        int end = clear + 1;
        int codeSize = minCodeSize + 1;
        int next = clear + 2;
        int[] prefix = new int[MAX_CODES];
        byte[] suffix = new byte[MAX_CODES];
        byte[] stack = new byte[MAX_CODES + 1];
        for (int i = 0; i < clear; i++)
        {
            prefix[i] = -1;
            suffix[i] = (byte)i;
        }

        int prev = -1;
        byte first = 0;
        int outPos = 0;
        int bits = 0;
        int bitCount = 0;
        int pos = 0;
        while (outPos < pixelCount)
        {
            while (bitCount < codeSize)
            {
                if (pos >= data.Length)
                {
                    return output;
                }
                // Codes are packed least significant bit first, so each new byte goes above the
                // bits already held.
                bits |= data[pos++] << bitCount;
                bitCount += 8;
            }
            int code = bits & ((1 << codeSize) - 1);
            bits >>= codeSize;
            bitCount -= codeSize;

            if (code == clear)
            {
                codeSize = minCodeSize + 1;
                next = clear + 2;
                prev = -1;
                continue;
            }
            if (code == end)
            {
                break;
            }
            if (prev == -1)
            {
                // The first code after a clear must be a literal. Anything else ends decoding and
                // leaves the remaining pixels 0.
                if (code >= clear)
                {
                    break;
                }
                output[outPos++] = suffix[code];
                first = suffix[code];
                prev = code;
                continue;
            }

            int top = 0;
            int cur = code;
            if (code >= next)
            {
                // The code being defined right now: the previous string plus its own first byte.
                stack[top++] = first;
                cur = prev;
            }
            while (cur >= clear)
            {
                stack[top++] = suffix[cur];
                cur = prefix[cur];
            }
            stack[top++] = suffix[cur];
            first = suffix[cur];
            while (top > 0 && outPos < pixelCount)
            {
                output[outPos++] = stack[--top];
            }

            // Once 4096 codes exist, the table stops growing and the width stays at 12 bits until
            // the next clear code.
            if (next < MAX_CODES)
            {
                prefix[next] = prev;
                suffix[next] = first;
                next++;
                if (next == (1 << codeSize) && codeSize < 12)
                {
                    codeSize++;
                }
            }
            prev = code;
        }
        return output;
    }

    private static void DrawImage(Color32[] canvas, int width, int height, byte[] indices, Color32[] table,
        int left, int top, int w, int h, bool interlaced, int transparent)
    {
        // With neither a global nor a local colour table, the image is skipped and the canvas is
        // left unchanged.
        if (table == null)
        {
            return;
        }
        int pass = 0;
        int row = 0;
        int step = interlaced ? 8 : 1;
        for (int i = 0; i < h; i++)
        {
            int y = top + row;
            if (y < height)
            {
                for (int x = 0; x < w; x++)
                {
                    int index = indices[i * w + x];
                    int cx = left + x;
                    if (index == transparent || index >= table.Length || cx >= width)
                    {
                        continue;
                    }
                    canvas[y * width + cx] = table[index];
                }
            }
            // Interlaced images come in four passes: every 8th row from 0, every 8th from 4,
            // every 4th from 2, then every 2nd from 1.
            row += step;
            // This is a loop, not an if, so passes with no rows in a short image are skipped. For
            // h = 3, pass 1 (start 4) is passed over to pass 2 (start 2).
            while (interlaced && row >= h && pass < 3)
            {
                pass++;
                row = pass == 1 ? 4 : (pass == 2 ? 2 : 1);
                step = pass == 1 ? 8 : (pass == 2 ? 4 : 2);
            }
        }
    }

    private static void ClearRect(Color32[] canvas, int width, int height, int left, int top, int w, int h)
    {
        for (int y = top; y < top + h && y < height; y++)
        {
            for (int x = left; x < left + w && x < width; x++)
            {
                canvas[y * width + x] = new Color32(0, 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// GIF rows run top down, a texture's bottom up.
    /// </summary>
    private static Texture2D MakeTexture(Color32[] canvas, int width, int height)
    {
        Color32[] pixels = new Color32[width * height];
        for (int y = 0; y < height; y++)
        {
            // Canvas row y becomes texture row height-1-y, e.g. for height 4 row 0 goes to row 3.
            System.Array.Copy(canvas, y * width, pixels, (height - 1 - y) * width, width);
        }
        Texture2D texture = new Texture2D(width, height);
        texture.SetPixels32(pixels);
        texture.Apply();
        return texture;
    }
}

// Stand-in for the Apollo SDK's buffer objects (ApolloBufferBase, ApolloActionBufferBase, ApolloBufferWriter/Reader): fields written to and read from a byte array, big-endian.
using System;
using System.Collections.Generic;
using System.Text;

namespace Apollo
{
    public class ApolloBufferWriter
    {
        private List<byte> data = new List<byte>();

        public void Write(int value)
        {
            data.Add((byte)(value >> 24));
            data.Add((byte)(value >> 16));
            data.Add((byte)(value >> 8));
            data.Add((byte)value);
        }

        public void Write(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value == null ? string.Empty : value);
            Write(bytes.Length);
            data.AddRange(bytes);
        }

        public byte[] GetBufferData()
        {
            return data.ToArray();
        }
    }

    public class ApolloBufferReader
    {
        private byte[] data;
        private int position;

        public ApolloBufferReader(byte[] buffer)
        {
            data = buffer == null ? new byte[0] : buffer;
        }

        /// <summary>
        /// Leaves value as it is when fewer than 4 bytes are left.
        /// </summary>
        public void Read(ref int value)
        {
            if (position + 4 > data.Length)
            {
                return;
            }
            value = (data[position] << 24) | (data[position + 1] << 16) | (data[position + 2] << 8) | data[position + 3];
            position += 4;
        }

        public void Read(ref string value)
        {
            int length = -1;
            Read(ref length);
            if (length < 0 || position + length > data.Length)
            {
                return;
            }
            value = Encoding.UTF8.GetString(data, position, length);
            position += length;
        }
    }

    /// <summary>
    /// A structure the SDK passes as bytes; subclasses add their fields in BeforeEncode and
    /// BeforeDecode.
    /// </summary>
    public abstract class ApolloBufferBase
    {
        public bool Encode(out byte[] buffer)
        {
            ApolloBufferWriter writer = new ApolloBufferWriter();
            BeforeEncode(writer);
            buffer = writer.GetBufferData();
            return true;
        }

        public bool Decode(byte[] buffer)
        {
            if (buffer == null)
            {
                return false;
            }
            BeforeDecode(new ApolloBufferReader(buffer));
            return true;
        }

        protected virtual void BeforeEncode(ApolloBufferWriter writer)
        {
        }

        protected virtual void BeforeDecode(ApolloBufferReader reader)
        {
        }
    }

    /// <summary>
    /// A buffer that carries the id of the action it belongs to, written first.
    /// </summary>
    public abstract class ApolloActionBufferBase : ApolloBufferBase
    {
        public int Action;

        public ApolloActionBufferBase()
        {
        }

        public ApolloActionBufferBase(int action)
        {
            Action = action;
        }

        protected override void BeforeEncode(ApolloBufferWriter writer)
        {
            base.BeforeEncode(writer);
            writer.Write(Action);
        }

        protected override void BeforeDecode(ApolloBufferReader reader)
        {
            base.BeforeDecode(reader);
            reader.Read(ref Action);
        }
    }
}

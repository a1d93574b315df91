// Stand-in for the Unity engine's UNet classes (UnityEngine.Networking: NetworkBehaviour, MessageBase,
// NetworkWriter, NetworkReader). A small working replacement: packed unsigned integers are written as
// 7-bit groups, low first, with the top bit marking that more follow; floats as four bytes.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour
    {
    }

    public abstract class MessageBase
    {
        public virtual void Serialize(NetworkWriter writer)
        {
        }

        public virtual void Deserialize(NetworkReader reader)
        {
        }
    }

    public class NetworkWriter
    {
        private readonly List<byte> bytes = new List<byte>();

        public void WritePackedUInt32(uint value)
        {
            while (value >= 0x80)
            {
                bytes.Add((byte)(value | 0x80));
                value >>= 7;
            }
            bytes.Add((byte)value);
        }

        public void Write(float value)
        {
            bytes.AddRange(BitConverter.GetBytes(value));
        }

        public byte[] ToArray()
        {
            return bytes.ToArray();
        }
    }

    public class NetworkReader
    {
        private readonly byte[] bytes;
        private int position;

        public NetworkReader(byte[] buffer)
        {
            bytes = buffer;
        }

        public uint ReadPackedUInt32()
        {
            uint value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = bytes[position++];
                value |= (uint)(b & 0x7F) << shift;
                if (b < 0x80) return value;
            }
        }

        public float ReadSingle()
        {
            float value = BitConverter.ToSingle(bytes, position);
            position += 4;
            return value;
        }
    }
}

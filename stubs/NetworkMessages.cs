// Stands in for the game engine's network message encoding (UnityEngine.Networking), which is not
// part of this project: a real little-endian binary encoding, so that whatever a command writes
// reads back the same.
using System.IO;
using System.Text;

namespace UnityEngine.Networking {
    public class NetworkWriter {
        private readonly MemoryStream _stream = new MemoryStream();
        private readonly BinaryWriter _writer;

        public NetworkWriter() {
            _writer = new BinaryWriter(_stream, Encoding.UTF8);
        }

        public void Write(short value) {
            _writer.Write(value);
        }

        public void Write(int value) {
            _writer.Write(value);
        }

        public void Write(float value) {
            _writer.Write(value);
        }

        public void Write(bool value) {
            _writer.Write(value);
        }

        /// <summary>
        /// A null string goes as an empty one.
        /// </summary>
        public void Write(string value) {
            _writer.Write(value ?? string.Empty);
        }

        /// <summary>
        /// Seven bits a byte, so small values take fewer bytes.
        /// </summary>
        public void WritePackedUInt32(uint value) {
            _writer.Write7BitEncodedInt((int)value);
        }

        public void Write(NetworkInstanceId value) {
            WritePackedUInt32(value.Value);
        }

        public void Write(Vector3 value) {
            Write(value.x);
            Write(value.y);
            Write(value.z);
        }

        /// <summary>
        /// Fills the size slot at the front with the length of what follows the four header bytes,
        /// and returns the message.
        /// </summary>
        internal byte[] FinishMessage() {
            _writer.Flush();
            var message = _stream.ToArray();
            var size = (short)(message.Length - 4);
            message[0] = (byte)size;
            message[1] = (byte)(size >> 8);
            return message;
        }
    }

    public class NetworkReader {
        private readonly BinaryReader _reader;

        public NetworkReader(byte[] buffer) {
            _reader = new BinaryReader(new MemoryStream(buffer), Encoding.UTF8);
        }

        public short ReadInt16() {
            return _reader.ReadInt16();
        }

        public int ReadInt32() {
            return _reader.ReadInt32();
        }

        public float ReadSingle() {
            return _reader.ReadSingle();
        }

        public bool ReadBoolean() {
            return _reader.ReadBoolean();
        }

        public string ReadString() {
            return _reader.ReadString();
        }

        public uint ReadPackedUInt32() {
            return (uint)_reader.Read7BitEncodedInt();
        }

        public NetworkInstanceId ReadNetworkId() {
            return new NetworkInstanceId(ReadPackedUInt32());
        }

        public Vector3 ReadVector3() {
            return new Vector3(ReadSingle(), ReadSingle(), ReadSingle());
        }
    }
}

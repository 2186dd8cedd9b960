// Stands in for the game engine's networking (namespace UnityEngine.Networking), which is not part
// of this project. Whoever plays the engine's part (the example, the tests) sets the host state
// and the identities; a command that a client sends is handed to the server in this process, as
// a host's local connection would hand it.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking {
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute {
    }

    public class NetworkBehaviour : MonoBehaviour {
        public delegate void CmdDelegate(NetworkBehaviour obj, NetworkReader reader);

        private static readonly Dictionary<int, KeyValuePair<Type, CmdDelegate>> CommandHandlers = new Dictionary<int, KeyValuePair<Type, CmdDelegate>>();

        public bool isServer {
            get {
                var identity = GetComponent<NetworkIdentity>();
                return identity != null && identity.isServer;
            }
        }

        protected static void RegisterCommandDelegate(Type invokeClass, int cmdHash, CmdDelegate func) {
            CommandHandlers[cmdHash] = new KeyValuePair<Type, CmdDelegate>(invokeClass, func);
        }

        /// <summary>
        /// Delivers the finished message: reads its header (size, message type), the command id and
        /// the netId, finds that object's behaviour of the registered type and runs the command's
        /// handler with the reader at the first argument.
        /// </summary>
        protected void SendCommandInternal(NetworkWriter writer, int channelId, string cmdName) {
            var reader = new NetworkReader(writer.FinishMessage());
            reader.ReadInt16();
            reader.ReadInt16();
            var cmdHash = (int)reader.ReadPackedUInt32();
            var netId = reader.ReadNetworkId();

            KeyValuePair<Type, CmdDelegate> handler;
            var target = ClientScene.FindLocalObject(netId);
            var behaviour = CommandHandlers.TryGetValue(cmdHash, out handler) && target != null
                ? (NetworkBehaviour)target.GetComponent(handler.Key)
                : null;
            if (behaviour == null) {
                Debug.LogError("Found no behaviour for incoming command " + cmdName + " (" + cmdHash + ") on object " + netId.Value + ".");
                return;
            }

            handler.Value(behaviour, reader);
        }

        public virtual bool OnSerialize(NetworkWriter writer, bool initialState) {
            return false;
        }

        public virtual void OnDeserialize(NetworkReader reader, bool initialState) {
        }
    }

    public class NetworkIdentity : Component {
        private readonly List<NetworkConnection> _observers = new List<NetworkConnection>();

        public NetworkInstanceId netId { get; set; }
        public bool hasAuthority { get; set; }
        public bool isServer { get; set; }

        /// <summary>
        /// Only the server keeps the connections that see this identity; on a client it is null.
        /// </summary>
        public List<NetworkConnection> observers {
            get { return isServer ? _observers : null; }
        }
    }

    public struct NetworkInstanceId {
        public NetworkInstanceId(uint value) {
            Value = value;
        }

        public uint Value { get; private set; }
    }

    public class NetworkConnection {
    }

    public static class NetworkServer {
        public static bool active;
        public static bool localClientActive;
        public static readonly List<NetworkConnection> connections = new List<NetworkConnection>();
    }

    public static class NetworkClient {
        public static bool active;
    }

    public static class ClientScene {
        /// <summary>
        /// Returns the live object whose NetworkIdentity has that netId, or null.
        /// </summary>
        public static GameObject FindLocalObject(NetworkInstanceId netId) {
            return GameObject.Live.Find(gameObject => {
                var identity = gameObject.GetComponent<NetworkIdentity>();
                return identity != null && identity.netId.Value == netId.Value;
            });
        }
    }

    public static class MsgType {
        public const short Command = 5;
    }

    /// <summary>
    /// The table of behaviours and their channel counts that two ends of a connection compare.
    /// </summary>
    public static class NetworkCRC {
        private static readonly Dictionary<string, int> Behaviours = new Dictionary<string, int>();

        public static void RegisterBehaviour(string name, int channel) {
            Behaviours[name] = channel;
        }
    }
}

/*
 * Tests the socket host that talks to the slicing engine, with the test playing the engine over
 * loopback TCP. A frame is four-byte big-endian words (header, payload length, hash of the
 * engine's type name) followed by the protobuf payload; Word and Fnv build these words and
 * WriteFrame sends a whole frame. StartHost registers the decodable message types, attaches a
 * Listener and listens on a free port. The Listener collects what arrives and signals an event the
 * tests wait on. The last test runs the engine library's entry point against the host and checks
 * the G-code that comes back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cura.Proto;
using Google.Protobuf;
using Newtonsoft.Json.Linq;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Slicer.CubiEngine2;
using Xunit;

namespace Ralrabex.Tests.Slicer
{
    public class ArcusSocketTests
    {
        /// <summary>
        /// The Received event is set on every message batch, every error and on the change to
        /// Closed, so a waiting test wakes for any of them.
        /// </summary>
        private class Listener : HyArcusListener
        {
            public readonly List<IMessage> Messages = new List<IMessage>();
            public readonly List<Error> Errors = new List<Error>();
            public readonly AutoResetEvent Received = new AutoResetEvent(false);
            public Action<ArcusSocket> OnConnected;

            /// <summary>
            /// OnConnected lets a test send its first message once the engine's connection is up.
            /// </summary>
            public override void _stateChanged(ArcusSocket socket, HySocketState newState)
            {
                if (newState == HySocketState.Connected && OnConnected != null)
                    OnConnected(socket);
                if (newState == HySocketState.Closed)
                    Received.Set();
            }

            /// <summary>
            /// The lists are locked because the socket reports from its own thread while the test
            /// thread reads them.
            /// </summary>
            public override void _messageReceived(List<IMessage> messages)
            {
                lock (Messages)
                    Messages.AddRange(messages);
                Received.Set();
            }

            public override void _error(ArcusSocket socket, Error error)
            {
                lock (Errors)
                    Errors.Add(error);
                Received.Set();
            }
        }

        /// <summary>
        /// Port 0 asks the OS for any free port; the listener is stopped at once so the host can
        /// bind that port number.
        /// </summary>
        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static ArcusSocket StartHost(Listener listener, out int port)
        {
            ArcusSocket socket = new ArcusSocket();
            // The host can only decode frames whose type hash matches a registered type. These
            // five types cover every message the tests send or expect.
            foreach (IMessage m in new IMessage[] { new Progress(), new ProtoBufGCodeLayer(), new GCodePrefix(), new SlicingFinished(), new Slice() })
                socket.RegisterMessageType(m, m.Descriptor.Parser);
            socket.AddListener(listener);
            port = FreePort();
            socket.StartHost("127.0.0.1", port);
            return socket;
        }

        /// <summary>
        /// Big-endian order puts the most significant byte first, e.g. Word(0x2BAD0100) is {0x2B,
        /// 0xAD, 0x01, 0x00}.
        /// </summary>
        private static byte[] Word(uint n)
        {
            return new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n };
        }

        /// <summary>
        /// FNV-1a: each UTF-16 char is XORed in and the result multiplied by the prime. The uint
        /// product wraps modulo 2^32.
        /// </summary>
        private static uint Fnv(string name)
        {
            uint hash = 2166136261;
            foreach (char c in name)
                hash = (hash ^ c) * 16777619;
            return hash;
        }

        private static void WriteFrame(Stream s, uint header, string typeName, IMessage message)
        {
            // one write: a host that drops a bad header must not close the socket under the rest of the frame
            byte[] data = message.ToByteArray();
            MemoryStream frame = new MemoryStream();
            // The header order is fixed: header word, then payload length in bytes, then the
            // type-name hash.
            foreach (uint n in new[] { header, (uint)data.Length, Fnv(typeName) })
                frame.Write(Word(n), 0, 4);
            frame.Write(data, 0, data.Length);
            s.Write(frame.ToArray(), 0, (int)frame.Length);
        }

        [Fact]
        public void FramesCarryMessagesBothWaysUnderTheEnginesTypeNames()
        {
            Listener listener = new Listener();
            int port;
            ArcusSocket socket = StartHost(listener, out port);
            using (TcpClient engine = new TcpClient("127.0.0.1", port))
            {
                Stream s = engine.GetStream();
                // A lone zero word is sent before the frames, and the host must skip it without
                // losing the frames after it.
                s.Write(Word(0), 0, 4); // keep-alive
                WriteFrame(s, 0x2BAD0100, "cura.proto.Progress", new Progress() { Amount = 0.5f });
                // The engine's name is cura.proto.GCodeLayer, not the C# class name
                // ProtoBufGCodeLayer, so frames are matched by the protobuf type name.
                WriteFrame(s, 0x2BAD0100, "cura.proto.GCodeLayer", new ProtoBufGCodeLayer() { Data = ByteString.CopyFromUtf8(";LAYER:0\n") });
                // Both frames may arrive in one batch, so this waits at most twice (5 s each) and
                // stops as soon as two messages are in.
                for (int i = 0; i < 2 && listener.Messages.Count < 2; i++)
                    listener.Received.WaitOne(5000);

                Assert.Equal(0.5f, ((Progress)listener.Messages[0]).Amount);
                Assert.Equal(";LAYER:0\n", ((ProtoBufGCodeLayer)listener.Messages[1]).Data.ToStringUtf8());

                Slice slice = new Slice();
                slice.ObjectLists.Add(new ObjectList());
                socket.sendMessage(slice);
                byte[] header = new byte[12];
                // A read can return fewer bytes than asked for, so it loops until all 12 header
                // bytes are in.
                for (int n = 0; n < 12;)
                    n += s.Read(header, n, 12 - n);
                Assert.Equal(Word(0x2BAD0100), new[] { header[0], header[1], header[2], header[3] });
                // The length word must equal the serialized size of the message that follows.
                Assert.Equal(Word((uint)slice.CalculateSize()), new[] { header[4], header[5], header[6], header[7] });
                Assert.Equal(Word(Fnv("cura.proto.Slice")), new[] { header[8], header[9], header[10], header[11] });
            }
            socket.Close();
        }

        [Fact]
        public void AFrameWithoutTheSignatureIsAnErrorAndClosesTheConnection()
        {
            Listener listener = new Listener();
            int port;
            ArcusSocket socket = StartHost(listener, out port);
            using (TcpClient engine = new TcpClient("127.0.0.1", port))
            {
                // Only the header word differs from a good frame. The payload and type hash are
                // valid, so the rejection comes from the header alone.
                WriteFrame(engine.GetStream(), 0x12340100, "cura.proto.Progress", new Progress() { Amount = 1 });
                // Waits up to three signals (the error, the close, and one spare) until the host
                // reports Closed.
                for (int i = 0; i < 3 && socket.State != HySocketState.Closed; i++)
                    listener.Received.WaitOne(5000);
            }
            Assert.Empty(listener.Messages);
            // Errors[0] would throw if no error had been reported, so this also checks that one
            // arrived.
            Assert.Equal(Error.ErrorCode.ReceiveFailedError, listener.Errors[0].getErrorCode());
            Assert.Equal(HySocketState.Closed, socket.State);
        }

        /// <summary>
        /// The engine library's entry (the stand-in that runs CuraEngine) slices a 10 mm cube with
        /// the shipped base settings, as HyArcusListenerImplement sends it.
        /// </summary>
        [Fact]
        public void TheEngineSlicesACubeSentOverTheSocket()
        {
            Slice slice = new Slice();
            slice.GlobalSettings = new SettingList();
            string def = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profile", "Base", "BASE-FFF.def.json");
            // Each top-level category's children hold the settings. Their defaults go in as
            // invariant-culture strings so decimals use a dot whatever the machine's locale.
            foreach (JProperty category in ((JObject)JObject.Parse(File.ReadAllText(def))["settings"]).Properties())
                foreach (JProperty setting in ((JObject)category.Value["children"]).Properties())
                    slice.GlobalSettings.Settings.Add(new Setting() { Name = setting.Name, Value = ((JValue)setting.Value["default_value"]).ToString(System.Globalization.CultureInfo.InvariantCulture) });
            slice.Extruders.Add(new Extruder() { Id = 0, Settings = new SettingList() { Settings = slice.GlobalSettings.Settings } });

            // 8 corners of a 10 mm cube centred on x,y = 0, standing on z = 0. The 12 triangles
            // below index them three at a time, 36 indices in all.
            float[] c = { -5, -5, 0, 5, -5, 0, 5, 5, 0, -5, 5, 0, -5, -5, 10, 5, -5, 10, 5, 5, 10, -5, 5, 10 };
            int[] t = { 0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4, 1, 2, 6, 1, 6, 5, 2, 3, 7, 2, 7, 6, 3, 0, 4, 3, 4, 7 };
            // Each vertex is 3 floats = 12 bytes, so 36 vertices give a flat 432-byte buffer.
            // BlockCopy offsets are in bytes, hence t[i] * 12.
            byte[] vertices = new byte[t.Length * 12];
            for (int i = 0; i < t.Length; i++)
                Buffer.BlockCopy(c, t[i] * 12, vertices, i * 12, 12);
            ObjectList objects = new ObjectList();
            objects.Objects.Add(new Cura.Proto.Object() { Id = 0, Vertices = ByteString.CopyFrom(vertices), Settings = { new Setting() { Name = "extruder_nr", Value = "0" } } });
            slice.ObjectLists.Add(objects);

            // The slice is sent only when the engine has connected, since before that there is no
            // one to receive it.
            Listener listener = new Listener() { OnConnected = s => s.sendMessage(slice) };
            int port;
            ArcusSocket socket = StartHost(listener, out port);
            // The engine connects back to the host's port. The messages are read only after it
            // returns and the socket is closed.
            HyCubiEngineApi.DoSlicing(string.Format("SliceByRalrabex connect 127.0.0.1:{0} -v -c -m 1", port), message => { });
            socket.Close();

            StringBuilder gcode = new StringBuilder();
            // The prefix is inserted at the front whenever it arrives, so the start code stays
            // ahead of the layers.
            foreach (IMessage m in listener.Messages)
                if (m is ProtoBufGCodeLayer)
                    gcode.Append(((ProtoBufGCodeLayer)m).Data.ToStringUtf8());
                else if (m is GCodePrefix)
                    gcode.Insert(0, ((GCodePrefix)m).Data.ToStringUtf8());
            Assert.Contains(listener.Messages, m => m is SlicingFinished);
            // Layers are numbered from 0, so this needs at least 50 layers from the 10 mm cube;
            // M104 sets the nozzle temperature.
            Assert.Contains(";LAYER:49", gcode.ToString());
            Assert.Contains("M104 S200", gcode.ToString());
        }
    }
}

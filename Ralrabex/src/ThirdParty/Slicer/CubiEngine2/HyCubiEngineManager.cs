/*
 * Single point of contact with the slicing engine over one socket on the local loopback address.
 * GetInstance creates the manager and its socket on first use, and StartEngine starts hosting on
 * the fixed address and port. Listeners are added or removed, message types are registered, and
 * SendMessage writes requests. GenerateArgument builds the command line that points the engine at
 * that address and at the base settings file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Google.Protobuf;
using Cura.Proto;

using Ralrabex.Properties;
using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.Slicer.CubiEngine2
{
    public class HyCubiEngineManager
    {
        /// <summary>
        /// Loopback only, so the engine runs on the same machine; GenerateArgument uses the same
        /// address and port.
        /// </summary>
        private const string ADDRESS = "127.0.0.1";
        private const int PORT = 57204;
        private static HyCubiEngineManager m_Instance = null;
        private ArcusSocket m_Socket;
        
        /// <summary>
        /// The constructor is private, so GetInstance is the only way to get a manager.
        /// </summary>
        private HyCubiEngineManager()
        {
            m_Socket = new ArcusSocket();
        }

        public static HyCubiEngineManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyCubiEngineManager();
            }
            return m_Instance;
        }

        public void Release()
        {
            // Errors from closing are ignored, and the socket reference is cleared either way.
            try
            {
                m_Socket.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                m_Socket = null;
            }
        }

        public void StartEngine()
        {
            // 엔진을 켠다.
            m_Socket.StartHost(ADDRESS, PORT);
        }

        public void SetSocketListener(HySocketListener listener)
        {
            m_Socket.AddListener(listener);
        }

        /// <summary>
        /// Removes the given listener from the socket.
        /// </summary>
        public void RemoveMessageType(HySocketListener listener)
        {
            m_Socket.RemoveListener(listener);
        }

        public void RemoveSocketListener()
        {
            m_Socket.RemoveAllListeners();
        }

        public void RegisterMessageType(IMessage message, MessageParser parser)
        {
            m_Socket.RegisterMessageType(message, parser);
        }

        /// <summary>
        /// Registers a prototype and parser for each message type the socket should recognise,
        /// twelve in all.
        /// </summary>
        public void RegisterAllMessageType()
        {
            RegisterMessageType(new global::Cura.Proto.Slice(), global::Cura.Proto.Slice.Parser);
            RegisterMessageType(new global::Cura.Proto.Layer(), global::Cura.Proto.Layer.Parser);
            RegisterMessageType(new global::Cura.Proto.LayerOptimized(), global::Cura.Proto.LayerOptimized.Parser);
            RegisterMessageType(new global::Cura.Proto.Progress(), global::Cura.Proto.Progress.Parser);
            RegisterMessageType(new global::Cura.Proto.ProtoBufGCodeLayer(), global::Cura.Proto.ProtoBufGCodeLayer.Parser);
            RegisterMessageType(new global::Cura.Proto.PrintTimeMaterialEstimates(), global::Cura.Proto.PrintTimeMaterialEstimates.Parser);
            RegisterMessageType(new global::Cura.Proto.SettingList(), global::Cura.Proto.SettingList.Parser);
            RegisterMessageType(new global::Cura.Proto.GCodePrefix(), global::Cura.Proto.GCodePrefix.Parser);
            RegisterMessageType(new global::Cura.Proto.GCodePostfix(), global::Cura.Proto.GCodePostfix.Parser);
            RegisterMessageType(new global::Cura.Proto.SlicingFinished(), global::Cura.Proto.SlicingFinished.Parser);
            RegisterMessageType(new global::Cura.Proto.SettingExtruder(), global::Cura.Proto.SettingExtruder.Parser);
            RegisterMessageType(new global::Cura.Proto.PathSegment(), global::Cura.Proto.PathSegment.Parser);
        }

        public void SendMessage(IMessage message)
        {
            // Null messages are dropped without error.
            if (message != null)
            {
                m_Socket.sendMessage(message);
            }
        }

        /// <summary>
        /// Throws when the base settings file is missing under the install path. When UseMultiCPU
        /// is off, "-m 1" is added. The argument is always assigned before a normal return.
        /// </summary>
        public void GenerateArgument(out string strArgument, bool useDll)
        {
            string exePath = Application.StartupPath;
            string strCustomSettingPath = Path.Combine(HyGeneralOption.INSTALL_PATH_BASE, "BASE-FFF.def.json");
            if (!File.Exists(strCustomSettingPath))
            {
                throw new Exception("Not Exist setting file.:=>" + strCustomSettingPath);
            }

            if (Settings.Default.UseMultiCPU)
            {
                // The settings path is quoted so that a path containing spaces stays one argument.
                strArgument = string.Format("connect {0}:{1} -v -c -j \"{2}\" ", ADDRESS, PORT, strCustomSettingPath);
            }
            else
            {
                strArgument = string.Format("connect {0}:{1} -v -c -j \"{2}\" -m 1", ADDRESS, PORT, strCustomSettingPath);
            }

            if (useDll)
            {
                // In DLL mode the raw arguments are also written to Argument.txt before the
                // "SliceByRalrabex" prefix is added.
                System.IO.File.WriteAllText(System.IO.Path.Combine(HyGeneralOption.DocPath, "Argument.txt"), strArgument);
                strArgument = "SliceByRalrabex " + strArgument;
            }
        }

        private static void OutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
        }
    }
}

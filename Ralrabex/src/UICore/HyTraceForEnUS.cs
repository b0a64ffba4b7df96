/*
 * Writes level-tagged trace output through System.Diagnostics.Trace. Each public Write method
 * passes its level name as the trace category, formats the message with HyTrace.Tools.sprintf, and
 * writes it, with or without a line end, to every registered listener. CreateFileTrace adds one
 * file listener, held in a static field so that Terminate can remove and close it. Calling
 * CreateFileTrace again replaces the earlier file.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Ralrabex.UICore
{
    /// <summary>
    /// The tracer that HyTrace routes to for the "en-US" culture: level-tagged lines, formatted
    /// by HyTrace.Tools.sprintf, through System.Diagnostics.Trace, to any listener and to the
    /// trace file once CreateFileTrace names one.
    /// </summary>
    class HyTraceForEnUS
    {
        /// <summary>
        /// The single file listener added by CreateFileTrace, or null when no file is open.
        /// </summary>
        private static TextWriterTraceListener m_FileListener;

        public static void Initialize()
        {
            // Every write is flushed at once, so the file is up to date after each line without
            // waiting for Terminate.
            Trace.AutoFlush = true;
        }

        public static void CheckError()
        {
        }

        public static void CreateFileTrace(string filename)
        {
            // Closes any earlier file first, so repeated calls never leave more than one file
            // listener.
            Terminate();
            // The path is resolved to a full path first, so a bare file name still has a
            // directory. A directory that already exists is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            m_FileListener = new TextWriterTraceListener(filename);
            Trace.Listeners.Add(m_FileListener);
        }

        public static void Terminate()
        {
            if (m_FileListener != null)
            {
                Trace.Listeners.Remove(m_FileListener);
                // Closing flushes the file and releases it. The field is then cleared, so a second
                // Terminate call does nothing.
                m_FileListener.Close();
                m_FileListener = null;
            }
        }

        public static void WriteLineError(string format, params object[] args) { Write("Error", format, args, true); }
        public static void WriteError(string format, params object[] args) { Write("Error", format, args, false); }
        public static void WriteLineWarning(string format, params object[] args) { Write("Warning", format, args, true); }
        public static void WriteWarning(string format, params object[] args) { Write("Warning", format, args, false); }
        public static void WriteLineInfo(string format, params object[] args) { Write("Info", format, args, true); }
        public static void WriteInfo(string format, params object[] args) { Write("Info", format, args, false); }
        public static void WriteLineVerbose(string format, params object[] args) { Write("Verbose", format, args, true); }
        public static void WriteVerbose(string format, params object[] args) { Write("Verbose", format, args, false); }
        public static void WriteLineDeprecated(string format, params object[] args) { Write("Deprecated", format, args, true); }
        public static void WriteDeperatecated(string format, params object[] args) { Write("Deprecated", format, args, false); }

        private static void Write(string strLevel, string format, object[] args, bool bLine)
        {
            string strMessage;
            try
            {
                strMessage = HyTrace.Tools.sprintf(format, args);
            }
            catch (FormatException)
            {
                // Used when sprintf throws FormatException, for example on braces in a .NET-style
                // format. The raw format is written, followed by the arguments joined by spaces,
                // so "Took {x}" with 5 gives "Took {x} 5".
                strMessage = format + " " + string.Join(" ", args);
            }

            // The level goes out as the category, which Trace puts before the message, as in
            // "Error: text".
            if (bLine)
                Trace.WriteLine(strMessage, strLevel);
            else
                Trace.Write(strMessage, strLevel);
        }
    }

    /// <summary>
    /// The tracer for the "ko-KR" culture; it writes the same lines.
    /// </summary>
    class HyTraceForKoKR : HyTraceForEnUS
    {
    }
}

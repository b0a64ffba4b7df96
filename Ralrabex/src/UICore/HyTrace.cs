/*
 * A static trace facade. Every call is routed by the Settings.Default.Culture string to the en-US
 * or ko-KR trace class, and any other culture makes the call do nothing. The match is exact and
 * case-sensitive, so "en-us" writes nothing. The write methods pass the format and arguments
 * through unchanged, and WriteLineError also asks CheckError whether to terminate the active
 * trace.
 */
using OpenTK.Input;
using Ralrabex.Properties;

namespace Ralrabex.UICore
{
	partial class HyTrace
	{
        /// <summary>
        /// Runs the culture's own check but ignores its result: all three branches return false.
        /// </summary>
        public static bool CheckError()
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.CheckError();
                    return false;
                case "ko-KR":
                    HyTraceForKoKR.CheckError();
                    return false;
                default:
                    return false;
            }

        }

        /// <summary>
        /// Initializes only the tracer that matches the current culture; if Culture changes later,
        /// calls are routed to a tracer this call did not set up.
        /// </summary>
        public static void Initialize()
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.Initialize();
                    break;
                case "ko-KR":
                    HyTraceForKoKR.Initialize();
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// The file trace is created only for the culture that is current at the time of the call.
        /// </summary>
        public static void CreateFileTrace(string filename)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.CreateFileTrace(filename);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.CreateFileTrace(filename);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the error line first, then checks whether the trace should be terminated.
        /// </summary>
        public static void WriteLineError(string format, params object[] args)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteLineError(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteLineError(format, args);
                    break;
                default:
                    break;
            }
            bool bIsError = CheckError();
            if (true == bIsError)
            {
                switch (Settings.Default.Culture)
                {
                    case "en-US":
                        HyTraceForEnUS.Terminate();
                        break;
                    case "ko-KR":
                        HyTraceForKoKR.Terminate();
                        break;
                    default:
                        break;
                }
            }
        }

		/// <summary>
		/// Uses the same routing as WriteLineError, without the CheckError step that follows the
		/// write there.
		/// </summary>
		public static void WriteError(string format, params object[] args)
		{
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteError(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteError(format, args);
                    break;
                default:
                    break;
            }
		}

        public static void WriteLineWarning(string format, params object[] args)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteLineWarning(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteLineWarning(format, args);
                    break;
                default:
                    break;
            }
        }

        public static void WriteWarning(string format, params object[] args)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteWarning(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteWarning(format, args);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// An exception is written as an error line with its full text.
        /// </summary>
        public static void WriteLineError(System.Exception e)
        {
            // The exception's text becomes the format string itself, with no arguments.
            WriteLineError(e.ToString());
        }

        /// <summary>
        /// A plain line goes out at the info level.
        /// </summary>
        public static void WriteLine(string format, params object[] args)
        {
            WriteLineInfo(format, args);
        }

        /// <summary>
        /// The slicer listener uses this method for its progress lines.
        /// </summary>
        public static void WriteLineInfo(string format, params object[] args)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteLineInfo(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteLineInfo(format, args);
                    break;
                default:
                    break;
            }
        }

        public static void WriteInfo(string format, params object[] args)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteInfo(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteInfo(format, args);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Verbose output; with an unmatched culture it is dropped like every other level.
        /// </summary>
        public static void WriteLineVerbose(string format, params object[] args)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteLineVerbose(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteLineVerbose(format, args);
                    break;
                default:
                    break;
            }
        }

        public static void WriteVerbose(string format, params object[] args)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteVerbose(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteVerbose(format, args);
                    break;
                default:
                    break;
            }
        }

        public static void WriteLineDeprecated(string format, params object[] args)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteLineDeprecated(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteLineDeprecated(format, args);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Pairs with WriteLineDeprecated; the culture classes expose the same spelling.
        /// </summary>
        public static void WriteDeperatecated(string format, params object[] args)
        {
            switch (Settings.Default.Culture)
            {
                case "en-US":
                    HyTraceForEnUS.WriteDeperatecated(format, args);
                    break;
                case "ko-KR":
                    HyTraceForKoKR.WriteDeperatecated(format, args);
                    break;
                default:
                    break;
            }
        }
	}
}

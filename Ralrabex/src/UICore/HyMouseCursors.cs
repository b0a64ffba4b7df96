/*
 * Read-only static access to the application's mouse cursors; each property returns its m_ field
 * as stored.
 */
using OpenTK;
using OpenTK.Input;
using OpenTK.Graphics;
using Ralrabex.Properties;

namespace Ralrabex.UICore
{
	static partial class HyMouseCursors
	{
		public static MouseCursor Ball { get { return m_Ball; } }
		public static MouseCursor Scale { get { return m_Scale; } }
		public static MouseCursor Rotate { get { return m_Rotate; } }
		public static MouseCursor View { get { return m_View; } }
        public static MouseCursor DummyCursor { get { return m_DummyCursor; } }
	}
}

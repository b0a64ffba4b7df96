using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.Engine3D.Model3D
{
	/// <summary>
	/// イベントの引数クラス
	/// </summary>
	public class Hy3DEventArg
	{
		/// <summary>
		/// 処理内容
		/// </summary>
		public Hy3DEvent action;

		/// <summary>
		/// クリック位置
		/// </summary>
		public Point point;

		/// <summary>
		/// クリック位置を座標にした物
		/// </summary>
		public RHVector3 point3d = new RHVector3();

		/// <summary>
		/// マウスクリックは左なのか、右なのか、中なのか
		/// </summary>
		public MouseButtons button;

		/// <summary>
		/// 引数追加
		/// </summary>
		public object arg = new object();
		/// <summary>
		/// 引数追加2
		/// </summary>
		public object arg1 = new object();

		#region コンストラクタ
		/// <summary>
		/// カメラ移動のコンストラクタ
		/// </summary>
		/// <param name="_action">処理内容</param>
		/// <param name="_point">移動位置</param>
		/// <param name="_point3d">移動位置</param>
		/// <param name="_button">クリックしたボタンの種類</param>
		public Hy3DEventArg(Hy3DEvent _action, Point _point, RHVector3 _point3d, MouseButtons _button)
		{
			// Only these four fields are set here; arg and arg1 keep their own fresh placeholder
			// objects, so a handler never sees null in them unless a caller assigns null later.
			action = _action;
			point = _point;
			// This replaces the default RHVector3 created by the field initializer with the
			// caller's instance, so the event holds that same reference; a null argument leaves
			// point3d null.
			point3d = _point3d;
			// Events with no mouse input still need a value here, and MouseButtons.None is the
			// natural choice for them.
			button = _button;
		}
		#endregion
	}
}

using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.Engine3D.Model3D
{
	/// <summary>
	/// グラフィックイベント種類
	/// </summary>
	public enum Hy3DEvent
	{
		/// <summary>
		/// カメラ移動
		/// </summary>
		CameraMove,

		/// <summary>
		/// マウスクリック
		/// </summary>
		MouseClick,

		/// <summary>
		/// マウスドラッグ
		/// </summary>
		MouseDrag,

		/// <summary>
		/// マウスドロップ
		/// </summary>
		MouseDrop,

		/// <summary>
		/// マウスダブルクリック
		/// </summary>
		MouseDoubleClick,

		/// <summary>
		/// マウスオーバー
		/// </summary>
		MouseOver,

		/// <summary>
		/// 開く（ファイル指定して新規立体物作る）
		/// </summary>
		Open,

		/// <summary>
		/// 移動（ファイル指定して新規立体物を移動したかのように動かす）
		/// </summary>
		Traslate,

		/// <summary>
		/// 閉じる（ファイル指定して新規立体物を消す処理）
		/// </summary>
		Close,

		/// <summary>
		/// 全部消す
		/// </summary>
		AllClose,

		/// <summary>
		/// 編集
		/// </summary>
		Edit,

		/// <summary>
		/// ウィンドウを閉じた（カメラの高さ設定Formの親Formが閉じた、等に使う）
		/// </summary>
		WindowClosed,

		/// <summary>
		/// ウィンドウを開いた（カメラの高さ設定Formの親Formが開いた、等に使う）
		/// </summary>
		WindowOpened,

		/// <summary>
		/// ウィンドウを隠した（カメラの高さ設定Formの親Formが隠れた、等に使う）
		/// </summary>
		WindowHide,

		/// <summary>
		/// ウィンドウを表示した（カメラの高さ設定Formの親Formが開いた、等に使う）
		/// </summary>
		WindowShow,

		/// <summary>
		/// kml編集（ファイル名が判ればkmlの描画が消えてクローズフォームの出現）
		/// </summary>
		KmlEdit
	}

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

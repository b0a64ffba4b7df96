using System;
using System.ComponentModel;
using System.Windows.Forms;

using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;

using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.UICore
{
	/// <summary>
	/// Toolbar contract: language, theme, finding buttons and menus, refreshing icons and handling
	/// touches.
	/// </summary>
	public interface IToolBarInterface
	{
		// 쿠비콘의 언어가 변경되었을 때 해당 객체나 컨트롤의 언어들도 변경이 가능하도록 처리한다.
		void UpdateLanguage(HyLanguageType eLanguage);

		/// <summary>
		/// Applies a new theme to the toolbar.
		/// </summary>
		void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType eTheme);

		// ToolStrip에 특정 버튼을 찾는다.
		HyObject FindButton(HyButtonAction eButtonAction);
		/// <summary>
		/// Looks up a toolbar group.
		/// </summary>
		HyObject FindGroup(HyToolStripGroup eGroupType);
		/// <summary>
		/// Menu items are found by enum name given as a string.
		/// </summary>
		Component FindTextMenuItem(string strControlEnumType);

		void UpdateTextMenuCheckStatus(string strControlEnumType);
		void UpdateCameraIcon(); 
		/// <summary>
		/// The undo and redo counts set the state of the history icons.
		/// </summary>
		void UpdateHistoryIcon(int nUndoCount, int nRedoCount);
		void UpdateIcon(HyButtonAction eButtonAction);
		void UpdateIconByDrawMode(Hy3DDrawMode DrawMode);
		void UpdateContent();
		void RefreshContent();
		/// <summary>
		/// Returns bool for the result of handling the touch.
		/// </summary>
		bool DoTouchEventSync(HyTouchState eState, int nPosX, int nPosY);
		/// <summary>
		/// bDirty marks whether the changed property leaves unsaved changes.
		/// </summary>
		void DoPrepertyChanged(object sender, string name, Type oType, object oValue, bool bDirty);
        /// <summary>
        /// Rebuilds the text menu for the given menu mode.
        /// </summary>
        void UpdateTextMenu(HyMenuMode _menumode);
        /// <summary>
        /// Adds a file to the recent file list.
        /// </summary>
        void UpdateRecentFiles(string _addedFile); 
	}

	/// <summary>
	/// Internal interface for controls that can redo their layout.
	/// </summary>
	interface IHyUserControl
	{
		void RefreshLayout();
	}

    /// <summary>
    /// Lets each property control switch its state and view mode.
    /// </summary>
    public interface IHyProperty
    {
        // 객체마다 갖고 있는 State의 결과에 따라 활성화 및 비활성화 처리로 보여짐을 제어한다.
        // Enable - Disable을 통합하여 처리한다.
        void SetPropertyState(bool bState);
        void OnExtendableClicked();
        void SetPropertyViewMode(Object viewMode);
    }
}

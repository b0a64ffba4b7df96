/*
 * Builds the application's top text menu from enum values and sends item clicks to the shared
 * command manager or to toolbar toggles. It also keeps check marks, enabled states and the
 * recent-file list in step with the rest of the application. InitializeContent creates one
 * top-level title for each HyTextMenuItem value from 0 through HELP and fills each dropdown from
 * the matching enum. It then loads the recent files into FILE_RECENT and docks the strip into the
 * given panel. Each item's Name is its enum name and its Tag is the enum value; tsMenu_Click
 * dispatches on the Tag's type, while SetCheckedStatus, Enable_TextMenu and the recent-file
 * methods find items again by Name through FindInDropDowns. The recent list is written back to an
 * ini file on every change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ralrabex.Properties;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore.JsonDefinition;
using static Velvovik.WinFormsUI.Profile.HyMiretoConstant;

namespace Ralrabex.UICore
{
	/// <summary>
	/// General class for the Text menu content
	/// </summary>
	public class HyTextMenuContent
	{
		/// <summary>
		/// The one strip that holds every title; all lookups by name search its Items tree,
		/// including the dropdowns.
		/// </summary>
		private MenuStrip m_MenuStrip = new MenuStrip();
		/// <summary>
		/// Recent file paths, most recent first; index i-1 maps to ini key i in the "recent"
		/// section and to the submenu label "i path".
		/// </summary>
		private List<string> m_RecentFiles = new List<string>();
		/// <summary>
		/// Ini file that the recent-file list is read from and written to.
		/// </summary>
		private string PATH_RECENT = HyGeneralOption.m_strIniPath;

		#region Constructors / Destructor
		/// <summary>
		/// Builds the whole menu and adds it to oPanel, so the strip is complete and visible once
		/// construction returns.
		/// </summary>
		internal HyTextMenuContent(HyToolStrip oPanel)
		{
			InitializeContent(oPanel);
		}
		#endregion
		#region Implementation
		/// <summary>
		/// Initialize the Text Menu Content.
		/// </summary>
		private void InitializeContent(HyToolStrip oPanel)
		{
			// AutoSize is off so that the theme height applies, not a height computed from the
			// font.
			m_MenuStrip.AutoSize = false;
			m_MenuStrip.Height = Theme.TEXT_MENU_HEIGHT;
			m_MenuStrip.Paint += new PaintEventHandler(HyTextMenuContent_Paint);
			m_MenuStrip.Dock = DockStyle.Top;
			m_MenuStrip.Name = "m_MenuStrip";
			m_MenuStrip.Padding = new Padding(Theme.TEXT_MENU_PADDING_LEFT, 2, 0, 2);
			m_MenuStrip.Font = new Font(Theme.FONT_NAME, Theme.TEXT_MENU_FONTSIZE);

			// Casts each integer from 0 up to HELP to HyTextMenuItem, so titles appear in enum
			// order and any value past HELP gets no title.
			for (int i = 0; i <= (int)HyTextMenuItem.HELP; i++)
			{
				HyTextMenuItem eMenuTitle = (HyTextMenuItem)Enum.ToObject(typeof(HyTextMenuItem), i);

				// The title text is the localized text for the enum name, while Name keeps the raw
				// enum name so that UpdateLanguage and the FW_UPDATE mode can find the title
				// again.
				HyCustomToolStripItem toolmenu = new HyCustomToolStripItem(HyLanguageManager.GetInstance().GetText(eMenuTitle.ToString()));
				toolmenu.Name = eMenuTitle.ToString();
				// Only the first title has no left margin; later titles are spaced by the theme
				// margin.
				toolmenu.Margin = new Padding(i > 0 ? Theme.TEXT_MENU_MARGIN : 0, 0, 0, 0);
				// Titles share tsMenu_Click, but their Tag is a HyTextMenuItem, which matches none
				// of the type-name blocks there, so clicking a title only opens its dropdown.
				toolmenu.Click += new EventHandler(tsMenu_Click);
				// These two handlers swap the title's text color while its dropdown is open.
				toolmenu.DropDownOpening += new EventHandler(OnDropDownOpening);
				toolmenu.DropDownClosed += new EventHandler(OnDropDownClosed);
				toolmenu.Tag = eMenuTitle;
				toolmenu.BackColor = Color.Transparent;
				toolmenu.OutterBorderColor = Theme.TEXT_MENU_OUTTER_BORDER_CUSTOM_COLOR;
				toolmenu.InnerBorderColor = Theme.TEXT_MENU_INNER_BORDER_CUSTOM_COLOR;
				toolmenu.EdgeBorderColor = Theme.TEXT_MENU_EDGE_BORDER_CUSTOM_COLOR;
				toolmenu.DrawCustomBorder = Theme.TEXT_MENU_USE_CUSTOM_DRAW;
				//////////////////////////////////////////////////////////////////////////
				// File
				//////////////////////////////////////////////////////////////////////////
				switch (eMenuTitle)
				{
				case HyTextMenuItem.FILE:
					// Builds every HyTextMenuFile value up to FILE_END; a value whose name
					// contains "SEPARATOR" becomes a separator instead of an item, so adding a
					// separator means adding an enum value with that word.
					for (int j = 0; j <= (int)HyTextMenuFile.FILE_END; j++)
					{
						HyTextMenuFile eMenuFile = (HyTextMenuFile)Enum.ToObject(typeof(HyTextMenuFile), j);
						if (eMenuFile.ToString().IndexOf("SEPARATOR") != -1)
						{
							ToolStripSeparator tsSeprator = new ToolStripSeparator();
							toolmenu.DropDownItems.Add(tsSeprator);
							continue;
						}

						// The language text may hold line breaks; they are stripped so each item
						// stays on one line.
						ToolStripMenuItem tsMenu = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eMenuFile.ToString()).Replace("\r\n", ""));
						tsMenu.Click += new EventHandler(tsMenu_Click);
						tsMenu.Tag = eMenuFile;
						tsMenu.Name = eMenuFile.ToString();

                        // Save starts disabled, and no mode in Enable_TextMenu turns it back on;
                        // every mode there that names it disables it.
                        if (eMenuFile == HyTextMenuFile.FILE_SAVE_MODEL)
                            tsMenu.Enabled = false;

						// FILE_RECENT is added here as a plain item; LoadRecentFiles later finds
						// it by name and fills its own dropdown with the paths.
						toolmenu.DropDownItems.Add(tsMenu);
					}
					break;

					//////////////////////////////////////////////////////////////////////////
					// Edit
					//////////////////////////////////////////////////////////////////////////
				case HyTextMenuItem.EDIT:
					// Edit items run from 0 up to EDIT_GCODE_VIEWE in enum order.
					HyTextMenuEdit emenuEdit = HyTextMenuEdit.EDIT_GCODE_VIEWE;
					for (int j = 0; j <= (int)emenuEdit; j++)
					{
						HyTextMenuEdit eMenuEdit = (HyTextMenuEdit)Enum.ToObject(typeof(HyTextMenuEdit), j);

						// The four hide/show values are skipped, so this loop never builds them,
						// even though tsMenu_Click and SetCheckedStatus have cases for them.
						switch (eMenuEdit)
						{
						case HyTextMenuEdit.EDIT_HIDE:
							continue;
						case HyTextMenuEdit.EDIT_HIDE_UNSELECTED:
							continue;
						case HyTextMenuEdit.EDIT_HIDE_ALL:
							continue;
						case HyTextMenuEdit.EDIT_SHOW_ALL:
							continue;
						}

						if (eMenuEdit.ToString().IndexOf("SEPARATOR") != -1)
						{
							ToolStripSeparator tsSeprator = new ToolStripSeparator();
							toolmenu.DropDownItems.Add(tsSeprator);
							continue;
						}

						// The layer-control item is added only when GalleDex.IsFDM returns true for
						// HY_DEVICE_UNKNOWN.
						if (eMenuEdit == HyTextMenuEdit.EDIT_LAYERCONTROL)
						{
							if (!GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
								continue;
						}

						ToolStripMenuItem tsMenu = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eMenuEdit.ToString()).Replace("\r\n", ""));
						tsMenu.Click += new EventHandler(tsMenu_Click);
						tsMenu.Tag = eMenuEdit;
						tsMenu.Name = eMenuEdit.ToString();
						// Every edit item starts disabled, and Enable_TextMenu names none of them.
						tsMenu.Enabled = false;
						toolmenu.DropDownItems.Add(tsMenu);
					}
					break;
					//////////////////////////////////////////////////////////////////////////
					// Utils
					//////////////////////////////////////////////////////////////////////////
				case HyTextMenuItem.SET:
					// Set items run up to SET_UPDATE_FW, and separators are handled by name as in
					// the File menu.
					for (int j = 0; j <= (int)HyTextMenuSet.SET_UPDATE_FW; j++)
					{
						HyTextMenuSet eMenuSet = (HyTextMenuSet)Enum.ToObject(typeof(HyTextMenuSet), j);
						if (eMenuSet.ToString().IndexOf("SEPARATOR") != -1)
						{
							ToolStripSeparator tsSeprator = new ToolStripSeparator();
							toolmenu.DropDownItems.Add(tsSeprator);
							continue;
						}
						// When a current option exists and its device reports zero supported
						// connections, the firmware-update item is left out; with no current
						// option it is kept.
						if (HyOptionManager.GetInstance().Current != null
							&& HyOptionManager.GetInstance().Current.Device.SupportedConnections == 0
							&& eMenuSet == HyTextMenuSet.SET_UPDATE_FW)
							continue;

						ToolStripMenuItem tsMenu = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eMenuSet.ToString()).Replace("\r\n", ""));
						tsMenu.Click += new EventHandler(tsMenu_Click);
						tsMenu.Tag = eMenuSet;
						tsMenu.Name = eMenuSet.ToString();
						toolmenu.DropDownItems.Add(tsMenu);
					}
					break;

					//////////////////////////////////////////////////////////////////////////
					// View
					//////////////////////////////////////////////////////////////////////////
				case HyTextMenuItem.VIEW:
					// View items run up to ORTHO_VIEW; unlike the other menus, the item text built
					// below keeps any line breaks from the language text.
					for (int j = 0; j <= (int)HyTextMenuView.ORTHO_VIEW; j++)
					{
						HyTextMenuView eMenuView = (HyTextMenuView)Enum.ToObject(typeof(HyTextMenuView), j);
						if (eMenuView.ToString().IndexOf("SEPARATOR") != -1)
						{
							ToolStripSeparator tsSeprator = new ToolStripSeparator();
							toolmenu.DropDownItems.Add(tsSeprator);
							continue;
						}

						string strLangKey = HyLanguageManager.GetInstance().GetText(eMenuView.ToString()).Replace("\r\n", "");

						ToolStripMenuItem tsMenu = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eMenuView.ToString()));
						tsMenu.Click += new EventHandler(tsMenu_Click);
						tsMenu.Tag = eMenuView;
						tsMenu.Name = eMenuView.ToString();

						// Fit and auto-position start disabled; Enable_TextMenu only ever disables
						// AUTO_POSITION and never names VIEW_ACTION_FIT.
						if (eMenuView == HyTextMenuView.VIEW_ACTION_FIT || eMenuView == HyTextMenuView.AUTO_POSITION)
						{
							tsMenu.Enabled = false;
						}
						toolmenu.DropDownItems.Add(tsMenu);
					}
					break;

				case HyTextMenuItem.PRINT:
					// The device type is read from the current option before the items are built.
					HyDeviceName eDevice = HyOptionManager.GetInstance().Current.Device.DeviceType;
					bool bSupportCamera = GalleDex.IsSupportCamera(eDevice);
					// Builds print values 0 through 6; this menu gets no separators.
					for (int j = 0; j <= 6; j++)
					{
						HyTextMenuPrint eMenuPrint = (HyTextMenuPrint)Enum.ToObject(typeof(HyTextMenuPrint), j);

						// For a device with zero supported connections only SLICE_PREPARE is
						// added, so the slicing options, pause, stop and the monitoring items are
						// absent.
						if (HyOptionManager.GetInstance().Current != null &&
							HyOptionManager.GetInstance().Current.Device.SupportedConnections == 0 && eMenuPrint != HyTextMenuPrint.SLICE_PREPARE)
							continue;

						ToolStripMenuItem tsMenu = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eMenuPrint.ToString()).Replace("\r\n", ""));
						tsMenu.Click += new EventHandler(tsMenu_Click);
						tsMenu.Tag = eMenuPrint;
						tsMenu.Name = eMenuPrint.ToString();
						toolmenu.DropDownItems.Add(tsMenu);
					}
					break;

					//////////////////////////////////////////////////////////////////////////
					// Help
					//////////////////////////////////////////////////////////////////////////
				case HyTextMenuItem.HELP:
					// Help builds values 0 through 3 and does not check for separators.
					for (int j = 0; j <= 3; j++)
					{
						HyTextMenuHelp eMenuHelp = (HyTextMenuHelp)Enum.ToObject(typeof(HyTextMenuHelp), j);

						ToolStripMenuItem tsMenu = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eMenuHelp.ToString()).Replace("\r\n", ""));
						tsMenu.Click += new EventHandler(tsMenu_Click);
						tsMenu.Tag = eMenuHelp;
						tsMenu.Name = eMenuHelp.ToString();

						if (eMenuHelp == HyTextMenuHelp.HELP_REPORT_SW_PROBLEM)
						{
							// The bug-report item is always built but is shown only when the
							// ES_BugReport setting is true, so FindTextMenuItem still finds it
							// while it is hidden.
							tsMenu.Visible = Ralrabex.Properties.Settings.Default.ES_BugReport;
						}
						toolmenu.DropDownItems.Add(tsMenu);
					}
					break;
				}

				// The title is added only after its dropdown has been filled.
				m_MenuStrip.Items.Add(toolmenu);
			}

			// Must run after the File dropdown exists, because it finds FILE_RECENT by name;
			// without that item the list is loaded and the ini rewritten, but no submenu is built.
			LoadRecentFiles();

			float fontsize = Theme.TEXT_MENU_FONTSIZE;
			// Replaces the font set at the start with the font manager's family at the same theme
			// size; this later font is the one the strip keeps.
			Font font1 = new Font(HyFontManager.GetInstance().GetFontFamily(), fontsize, FontStyle.Regular);
			m_MenuStrip.Font = font1;

            m_MenuStrip.ForeColor = Theme.TEXT_MENU_FONT_COLOR;

            // The strip joins the panel last, after all items and recent files are in place.
            oPanel.Controls.Add(m_MenuStrip);
		}

		/// <summary>
		/// Command event(ToolBarButton Clicked). 
		/// </summary>
		private void tsMenu_Click(object sender, EventArgs e)
		{
			// Recent-file entries use LoadModelbyRecentFile, not this handler. The Tag must be
			// non-null, since every block below reads its type name.
			ToolStripMenuItem tsMenu = (ToolStripMenuItem)sender;

			// Dispatch compares the Tag's runtime type name, so each item falls into at most one
			// of the blocks below.
			if (tsMenu.Tag.GetType().Name == "HyTextMenuFile")
			{
				switch ((HyTextMenuFile)tsMenu.Tag)
				{
				case HyTextMenuFile.FILE_OPEN:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_LOAD);
					break;
				case HyTextMenuFile.FILE_OPEN_IMAGE:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_IMAGE_CONVERT);
					break;
				case HyTextMenuFile.FILE_SAVE_MODEL:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_SAVE);
					break;
				case HyTextMenuFile.FILE_MODEL_LIST:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODELLIST_OPEN);
					break;

				case HyTextMenuFile.FILE_PRINT_HISTORY:
					// Sends the inverse of the current check mark; this handler does not change
					// the mark itself.
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_VIEW_PRINT_HISTORY, !tsMenu.Checked);
					break;
					
				case HyTextMenuFile.FILE_END:
					try
					{
						// Closes the main window found under the editor key
						// "frmRalraBexMainWindow". Any exception, including a failed cast or
						// lookup, is swallowed, and the click then has no effect.
						RalraBexMainWindow mainWindow = (RalraBexMainWindow)HyFormEditorManager.GetInstance().GetEditor("frmRalraBexMainWindow");
						mainWindow.Close();
					}
					catch (Exception)
					{

					}
					break;
				}
			}

			//////////////////////////////////////////////////////////////////////////
			// Edit
			//////////////////////////////////////////////////////////////////////////
			if (tsMenu.Tag.GetType().Name == "HyTextMenuEdit")
			{
				switch ((HyTextMenuEdit)tsMenu.Tag)
				{
				case HyTextMenuEdit.EDIT_COPY:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_COPY);
					break;

				case HyTextMenuEdit.EDIT_DELETE:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_DELETE);
					break;

				case HyTextMenuEdit.EDIT_MANIPULATOR:
					// The toolbar button owns the manipulator state. The click flips it, copies it
					// to the menu check, writes it to settings and saves before notifying, so the
					// stored value matches what was sent.
					HyButtonToggle button = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANIPULATOR);
					button.Toggle = !button.Toggle;
					tsMenu.Checked = button.Toggle;
					Settings.Default.ManipulatorToggle = button.Toggle;
					Settings.Default.Save();
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANIPULATOR_STATE_UPDATE, Settings.Default.ManipulatorToggle);
					break;

				case HyTextMenuEdit.EDIT_LAYERCONTROL:
					// Flips the toolbar toggle and sends the new value; this menu item's own check
					// mark is not changed here.
					HyButtonToggle layerCtrl = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL);
					layerCtrl.Toggle = !layerCtrl.Toggle;
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_LAYER_CONTROL, layerCtrl.Toggle);
					break;

				case HyTextMenuEdit.EDIT_MANUALSUPPORT:
					// Requests the opposite of the current mode: in support-edit draw mode it asks
					// to leave that mode, otherwise it asks to enter it.
					bool bManualSupportEdit = (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, !bManualSupportEdit);
					break;

				case HyTextMenuEdit.EDIT_ORIENTONSURFACE:
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_START_MODEL_ORIENTONSURFACE);
					break;

				case HyTextMenuEdit.EDIT_PRINT_OPTION_VIEW:
					// The check is flipped first so the command carries the new state; for
					// example, going from unchecked to checked sends true.
					tsMenu.Checked = !tsMenu.Checked;
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_PRINT_OPTION_VIEWER, tsMenu.Checked);
					break;

				case HyTextMenuEdit.EDIT_DISPLAY_SIZE:
					// With no 3D context the click does nothing, and the check mark is not
					// flipped.
					Hy3DControl glWindow = (Hy3DControl)HyModeManager.GetInstance().GetContext();
					if (glWindow == null)
						break;

					List<Hy3DPrintModel> pList = glWindow.Get3DView().GetSelectedModels();
					// The check flips even when no model is selected; the loop then notifies for
					// the first selected model only and stops.
					tsMenu.Checked = !tsMenu.Checked;

					foreach (var m_pPrintModel in pList)
					{
						HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DISPLAYSIZE_STATE_UPDATE, tsMenu.Checked, m_pPrintModel);
						break;
					}
					break;

				case HyTextMenuEdit.EDIT_SEPARATE:
					{
						Hy3DControl oGLWindow = (Hy3DControl)HyModeManager.GetInstance().GetContext();
						if (oGLWindow == null)
							break;

						List<Hy3DPrintModel> models = oGLWindow.Get3DView().GetSelectedModels();
						// The break after the first notification means only the first selected
						// model is separated.
						foreach (var oModel in models)
						{
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SEPARATE, oModel);
							break;
						}
					}
					break;

				case HyTextMenuEdit.EDIT_MERGE:
					{
						Hy3DControl oGLWindow = (Hy3DControl)HyModeManager.GetInstance().GetContext();
						if (oGLWindow == null)
							break;

						List<Hy3DPrintModel> models = oGLWindow.Get3DView().GetSelectedModels();
						// As with separate, only the first selected model is sent for merging.
						foreach (var oModel in models)
						{
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MERGE, oModel);
							break;
						}
					}
					break;
				case HyTextMenuEdit.EDIT_HIDE:
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_HIDE_SELECTED);
					break;

				case HyTextMenuEdit.EDIT_HIDE_UNSELECTED:
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_HIDE_UNSELECTED);
					break;

				case HyTextMenuEdit.EDIT_HIDE_ALL:
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_HIDE_ALL);
					break;

				case HyTextMenuEdit.EDIT_SHOW_ALL:
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SHOW_ALL);
					break;

				case HyTextMenuEdit.EDIT_GCODE_VIEWE:
					// Same flip-then-notify pattern as the print option viewer.
					tsMenu.Checked = !tsMenu.Checked;
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GCODE_VIEWER, tsMenu.Checked);
					break;
				}
			}

			//////////////////////////////////////////////////////////////////////////
			// View
			//////////////////////////////////////////////////////////////////////////
			if (tsMenu.Tag.GetType().Name == "HyTextMenuView")
			{
				switch ((HyTextMenuView)tsMenu.Tag)
				{
				case HyTextMenuView.CAMERA_MOVE:
					// The three camera modes are exclusive on the toolbar: the other two toggles
					// are forced off, the chosen one flips, and the command gets its new state.
					// These cases change no menu check marks.
					HyButtonToggle rotate = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE);
					rotate.Toggle = false;
					HyButtonToggle zoom = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM);
					zoom.Toggle = false;
					HyButtonToggle pan = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE);
					pan.Toggle = !pan.Toggle;
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_CAMERA_MOVE, pan.Toggle);
					break;

				case HyTextMenuView.CAMERA_ROTATE:
					pan = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE);
					pan.Toggle = false;
					zoom = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM);
					zoom.Toggle = false;
					rotate = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE);
					rotate.Toggle = !rotate.Toggle;
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_CAMERA_ROTATE, rotate.Toggle);
					break;

				case HyTextMenuView.CAMERA_ZOOM:
					pan = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE);
					pan.Toggle = false;
					rotate = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE);
					rotate.Toggle = false;
					zoom = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM);
					zoom.Toggle = !zoom.Toggle;
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_CAMERA_ZOOM, zoom.Toggle);
					break;

				case HyTextMenuView.VIEW_MODE_CENTER:
					// SetCheckedStatus checks this view and clears the six other fixed views
					// before the view command is sent.
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_CENTER);
					break;

				case HyTextMenuView.VIEW_MODE_TOP:
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_TOP);
					break;

				case HyTextMenuView.VIEW_MODE_BOTTOM:
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_BOTTOM);
					break;

				case HyTextMenuView.VIEW_MODE_LEFT:
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_LEFT);
					break;

				case HyTextMenuView.VIEW_MODE_RIGHT:
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_RIGHT);
					break;

				case HyTextMenuView.VIEW_MODE_FRONT:
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_FRONT);
					break;

				case HyTextMenuView.VIEW_MODE_REAR:
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_REAR);
					break;

				case HyTextMenuView.VIEW_ACTION_FIT:
					// Fit and auto-position pass the menu item as the sender and change no check
					// marks.
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GL_VIEW_FIT);
					break;

				case HyTextMenuView.AUTO_POSITION:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_AUTOPOSITION_REQ);
					break;

				case HyTextMenuView.MODE_MODELING:
					// The render-mode items send their command without calling SetCheckedStatus,
					// so its MODE_MODELING, MODE_EDGE and MODE_POINT cases are not reached from
					// this handler.
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_MODELING);
					break;

				case HyTextMenuView.MODE_EDGE:
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_SHADED_EDGE);
					break;

				case HyTextMenuView.MODE_POINT:
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_SHADED_POINT);
					break;

				case HyTextMenuView.PERSPECTIVE_VIEW:
					// Perspective and ortho form a two-item radio pair through SetCheckedStatus.
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_PERSPECTIVE);
					break;

				case HyTextMenuView.ORTHO_VIEW:
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_ORTHO);
					break;
				}
			}

			// Set
			if (tsMenu.Tag.GetType().Name == "HyTextMenuSet")
			{
				switch ((HyTextMenuSet)tsMenu.Tag)
				{
				case HyTextMenuSet.SET_ENVIRMENT:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_FORM_SETTING_LOAD, true);
					break;
				case HyTextMenuSet.SET_UPDATE_FW:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_FW_FORM_OPEN);
					break;
				}
			}

			// Print
			if (tsMenu.Tag.GetType().Name == "HyTextMenuPrint")
			{
				switch ((HyTextMenuPrint)tsMenu.Tag)
				{
				case HyTextMenuPrint.SLICE_PREPARE:
					// The view from the current 3D context is used for both the model count and
					// the prime-tower checks.
					Hy3DControl m_GLWindow = (Hy3DControl)HyModeManager.GetInstance().GetContext();
					Hy3DView m_GLView = m_GLWindow.Get3DView();
					// With no print models the slicing command is not sent; a one-second message
					// is shown instead.
					if (m_GLView.GetPrintModels(false).Count < 1)
					{
						HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, "Please load the 3D model first.", DisplayLocation.LEFT_TOP, 1000);
						break;
					}
					
					// The prime tower has three outcomes. If the setting is missing, the view is
					// left as is. If it is enabled and the tower intersects a model, a
					// three-second message and the slicing popup are shown and slicing stops. If
					// it is disabled, the tower is removed from the view. Every path that does not
					// stop goes on to CMD_VIEW_SLICING.
					HyDefSettingOverrides usePrimeTower = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_enable", "0");
					if (usePrimeTower != null)
					{
						if (usePrimeTower.GetValueAsBool())
						{
							if (m_GLView.IntersectPrimeTower())
							{
								HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, "Intersect Prime tower and 3D model", DisplayLocation.LEFT_TOP, 3000);
								HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_MESSAGE, HyPopupType.SLICING);
								break;
							}
						}
						else
						{
							Hy3DModel m_pPrimeTower = m_GLWindow.Get3DView().GetPrimeTower;
							m_GLWindow.Get3DView().Remove(m_pPrimeTower);
						}
					}					
					HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_SLICING);
					break;

				case HyTextMenuPrint.SLICE_OPTION_1:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_POPUP_PRINTOPTIONS, true);
					break;

				case HyTextMenuPrint.PRINT_PAUSE:
					// Pause and stop act only in print draw mode; in any other mode a warning box
					// is shown.
					if (HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_PRINT)
					{
						WinUtil.ShowMessageBoxParent(HyLanguageManager.GetInstance().GetText("MSG_WRN_NOPRINTING"), HyLanguageManager.GetInstance().GetText("WarningDeleteHistoryCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, true);
						break;
					}

					// One item works both ways: a paused printer resumes, and any other status
					// pauses.
					if (HyPrintControlManager.GetInstance().GetPrinterStatus() == HyPrintStatus.PAUSED)
					{
						HyPrintControlManager.GetInstance().PrintResume(false);
					}
					else
					{
						HyPrintControlManager.GetInstance().PrintPause();
					}
					break;

				case HyTextMenuPrint.PRINT_STOP:

					if (HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_PRINT)
					{
						WinUtil.ShowMessageBoxParent(HyLanguageManager.GetInstance().GetText("MSG_WRN_NOPRINTING"), HyLanguageManager.GetInstance().GetText("WarningDeleteHistoryCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, true);
						break;
					}

					// Printing stops only after the user answers Yes.
					if (WinUtil.ShowMessageBoxParentReturnResult("Stop printing?", "Print Alert", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, true) == DialogResult.Yes)
						HyPrintControlManager.GetInstance().PrintStop(true);
					break;

				case HyTextMenuPrint.PRINT_TEMPERATURE:
					// For temperature, SetCheckedStatus flips the check first, so the command
					// receives the new state. PRINT_CAMERA is flipped the same way by
					// SetCheckedStatus.
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_TEMPERATURE_GRAPHIC_UPDATE, tsMenu.Checked);
					break;

				case HyTextMenuPrint.PRINT_CAMERA:
					SetCheckedStatus(tsMenu);
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_CAMERA_PREVIEW_UPDATE, tsMenu.Checked);
					break;

				case HyTextMenuPrint.PRINT_STATUS:
					// Sends the inverse of the current check and leaves the check unchanged here,
					// although SetCheckedStatus has a flip case for this item.
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_STATUS_UPDATE, !tsMenu.Checked);
					break;
				}
			}

			//////////////////////////////////////////////////////////////////////////
			// Help
			//////////////////////////////////////////////////////////////////////////
			if (tsMenu.Tag.GetType().Name == "HyTextMenuHelp")
			{
				switch ((HyTextMenuHelp)tsMenu.Tag)
				{
				case HyTextMenuHelp.HELP_QUICK_GUIDE:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_FORM_QUICKGUIDE);
					break;

				case HyTextMenuHelp.HELP_SW_INFO:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_FORM_APPINFO);
					break;

				case HyTextMenuHelp.HELP_REPORT_SW_PROBLEM:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_FORM_REPORT_PROBLEM);
					break;

				case HyTextMenuHelp.HELP_WHATS_NEW:
					HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_OPEN_WHATS_NEW_DIALOG);
					break;
				}
			}
		}

		/// <summary>
		/// Returns the first item whose Name equals _find, searched depth first with each parent
		/// before its own dropdown, or null when nothing matches; for example, "ORTHO_VIEW" returns
		/// the item under the View title.
		/// </summary>
		internal ToolStripItem FindTextMenuItem(string _find)
		{
			ToolStripItem[] items = FindInDropDowns(m_MenuStrip.Items, _find);

			if (items.Length == 0)
				return null;

			return items[0];
		}

		/// <summary>
		/// Items.Find with searchAllChildren, written out: Mono's Find does not look into the
		/// dropdown items.
		/// </summary>
		private static ToolStripItem[] FindInDropDowns(ToolStripItemCollection items, string _find)
		{
			// Collects matches at every depth: titles, dropdown items and nested dropdowns such as
			// the recent-file entries.
			List<ToolStripItem> found = new List<ToolStripItem>();
			foreach (ToolStripItem item in items)
			{
				if (item.Name == _find)
					found.Add(item);
				if (item is ToolStripDropDownItem)
					found.AddRange(FindInDropDowns(((ToolStripDropDownItem)item).DropDownItems, _find));
			}
			return found.ToArray();
		}

		#region CheckedControl
		/// <summary>
		/// Updates check marks according to the item's Tag; radio-style groups look up every member
		/// by name. Every named member must exist in the menu, because each lookup result is cast
		/// and dereferenced directly.
		/// </summary>
		internal void SetCheckedStatus(ToolStripMenuItem tsMenu)
		{
			// Each edit item listed here simply flips its own check mark.
			if (tsMenu.Tag.GetType().Name == "HyTextMenuEdit")
			{
				switch ((HyTextMenuEdit)tsMenu.Tag)
				{
				case HyTextMenuEdit.EDIT_MANIPULATOR:
					tsMenu.Checked = !tsMenu.Checked;
					break;

				case HyTextMenuEdit.EDIT_LAYERCONTROL:
					tsMenu.Checked = !tsMenu.Checked;
					break;

				case HyTextMenuEdit.EDIT_MANUALSUPPORT:
					tsMenu.Checked = !tsMenu.Checked;
					break;

				case HyTextMenuEdit.EDIT_ORIENTONSURFACE:
					tsMenu.Checked = !tsMenu.Checked;
					break;

				case HyTextMenuEdit.EDIT_DISPLAY_SIZE:
					tsMenu.Checked = !tsMenu.Checked;
					break;
				case HyTextMenuEdit.EDIT_SEPARATE:
					tsMenu.Checked = !tsMenu.Checked;
					break;
				case HyTextMenuEdit.EDIT_MERGE:
					tsMenu.Checked = !tsMenu.Checked;
					break;
				case HyTextMenuEdit.EDIT_HIDE:
					tsMenu.Checked = !tsMenu.Checked;
					break;
				case HyTextMenuEdit.EDIT_HIDE_UNSELECTED:
					tsMenu.Checked = !tsMenu.Checked;
					break;
				case HyTextMenuEdit.EDIT_HIDE_ALL:
					tsMenu.Checked = !tsMenu.Checked;
					break;

				case HyTextMenuEdit.EDIT_SHOW_ALL:
					tsMenu.Checked = !tsMenu.Checked;
					break;

				case HyTextMenuEdit.EDIT_PRINT_OPTION_VIEW:
					tsMenu.Checked = !tsMenu.Checked;
					break;

				case HyTextMenuEdit.EDIT_GCODE_VIEWE:
					tsMenu.Checked = !tsMenu.Checked;
					break;
				}
			}
			if (tsMenu.Tag.GetType().Name == "HyTextMenuView")
			{
				HyTextMenuView eViewMenu = (HyTextMenuView)tsMenu.Tag;

				switch (eViewMenu)
				{
				// Separators, fit and auto-position carry no check mark.
				case HyTextMenuView.SEPARATOR1:
				case HyTextMenuView.SEPARATOR2:
				case HyTextMenuView.VIEW_ACTION_FIT:
				case HyTextMenuView.AUTO_POSITION:
				case HyTextMenuView.SEPARATOR3:
				case HyTextMenuView.SEPARATOR4:
					break;

				// The seven fixed views act as a radio group: the clicked one is checked and the
				// other six are cleared, so VIEW_MODE_LEFT, for example, leaves only LEFT checked.
				case HyTextMenuView.VIEW_MODE_CENTER:
					eViewMenu = HyTextMenuView.VIEW_MODE_FRONT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_LEFT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_REAR;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_RIGHT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_TOP;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_CENTER;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					eViewMenu = HyTextMenuView.VIEW_MODE_BOTTOM;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					break;

				case HyTextMenuView.VIEW_MODE_FRONT:
					eViewMenu = HyTextMenuView.VIEW_MODE_FRONT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					eViewMenu = HyTextMenuView.VIEW_MODE_LEFT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_REAR;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_RIGHT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_TOP;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_CENTER;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_BOTTOM;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					break;

				case HyTextMenuView.VIEW_MODE_LEFT:
					eViewMenu = HyTextMenuView.VIEW_MODE_FRONT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_LEFT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					eViewMenu = HyTextMenuView.VIEW_MODE_REAR;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_RIGHT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_TOP;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_CENTER;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_BOTTOM;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					break;

				case HyTextMenuView.VIEW_MODE_REAR:
					eViewMenu = HyTextMenuView.VIEW_MODE_FRONT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_LEFT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_REAR;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					eViewMenu = HyTextMenuView.VIEW_MODE_RIGHT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_TOP;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_CENTER;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_BOTTOM;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;

					break;

				case HyTextMenuView.VIEW_MODE_RIGHT:
					eViewMenu = HyTextMenuView.VIEW_MODE_FRONT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_LEFT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_REAR;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_RIGHT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					eViewMenu = HyTextMenuView.VIEW_MODE_TOP;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_CENTER;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_BOTTOM;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					break;

				case HyTextMenuView.VIEW_MODE_TOP:
					eViewMenu = HyTextMenuView.VIEW_MODE_FRONT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_LEFT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_REAR;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_RIGHT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_TOP;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					eViewMenu = HyTextMenuView.VIEW_MODE_CENTER;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_BOTTOM;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					break;

				case HyTextMenuView.VIEW_MODE_BOTTOM:
					eViewMenu = HyTextMenuView.VIEW_MODE_FRONT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_LEFT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_REAR;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_RIGHT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_TOP;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_CENTER;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.VIEW_MODE_BOTTOM;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					break;

				// The render modes form a three-item radio group in the same way.
				case HyTextMenuView.MODE_MODELING:
					eViewMenu = HyTextMenuView.MODE_MODELING;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					eViewMenu = HyTextMenuView.MODE_EDGE;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.MODE_POINT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					break;

				case HyTextMenuView.MODE_EDGE:
					eViewMenu = HyTextMenuView.MODE_MODELING;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.MODE_EDGE;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					eViewMenu = HyTextMenuView.MODE_POINT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					break;

				case HyTextMenuView.MODE_POINT:
					eViewMenu = HyTextMenuView.MODE_MODELING;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.MODE_EDGE;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.MODE_POINT;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					break;

				// Each camera item toggles within its group. If the clicked item was checked, all
				// three are cleared; otherwise it becomes the only checked one. For example, with
				// ROTATE checked, MOVE becomes checked and ROTATE and ZOOM are cleared.
				case HyTextMenuView.CAMERA_MOVE:
					eViewMenu = HyTextMenuView.CAMERA_MOVE;
					if (((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked)
					{
						eViewMenu = HyTextMenuView.CAMERA_MOVE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ROTATE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ZOOM;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					}
					else
					{
						eViewMenu = HyTextMenuView.CAMERA_MOVE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
						eViewMenu = HyTextMenuView.CAMERA_ROTATE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ZOOM;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					}
					break;

				case HyTextMenuView.CAMERA_ROTATE:
					eViewMenu = HyTextMenuView.CAMERA_ROTATE;
					if (((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked)
					{
						eViewMenu = HyTextMenuView.CAMERA_MOVE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ROTATE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ZOOM;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					}
					else
					{
						eViewMenu = HyTextMenuView.CAMERA_MOVE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ROTATE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
						eViewMenu = HyTextMenuView.CAMERA_ZOOM;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					}
					break;

				case HyTextMenuView.CAMERA_ZOOM:
					eViewMenu = HyTextMenuView.CAMERA_ZOOM;
					if (((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked)
					{
						eViewMenu = HyTextMenuView.CAMERA_MOVE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ROTATE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ZOOM;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					}
					else
					{
						eViewMenu = HyTextMenuView.CAMERA_MOVE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ROTATE;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
						eViewMenu = HyTextMenuView.CAMERA_ZOOM;
						((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					}
					break;

				case HyTextMenuView.PERSPECTIVE_VIEW:
					eViewMenu = HyTextMenuView.PERSPECTIVE_VIEW;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					eViewMenu = HyTextMenuView.ORTHO_VIEW;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					break;

				case HyTextMenuView.ORTHO_VIEW:
					eViewMenu = HyTextMenuView.PERSPECTIVE_VIEW;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = false;
					eViewMenu = HyTextMenuView.ORTHO_VIEW;
					((ToolStripMenuItem)FindTextMenuItem(eViewMenu.ToString())).Checked = true;
					break;
				}
			}
			// Set items keep no check state.
			if (tsMenu.Tag.GetType().Name == "HyTextMenuSet")
			{
				switch ((HyTextMenuSet)tsMenu.Tag)
				{
				default:
					break;
				}
			}

			if (tsMenu.Tag.GetType().Name == "HyTextMenuPrint")
			{
				switch ((HyTextMenuPrint)tsMenu.Tag)
				{
				// These three print items flip their own check mark.
				case HyTextMenuPrint.PRINT_STATUS:
					tsMenu.Checked = !tsMenu.Checked;
					break;

				case HyTextMenuPrint.PRINT_TEMPERATURE:
					tsMenu.Checked = !tsMenu.Checked;
					break;

				case HyTextMenuPrint.PRINT_CAMERA:
					tsMenu.Checked = !tsMenu.Checked;
					break;
				}
			}
			// Help items keep no check state.
			if (tsMenu.Tag.GetType().Name == "HyTextMenuHelp")
			{
				HyTextMenuHelp eHelpMenu = (HyTextMenuHelp)tsMenu.Tag;

				switch (eHelpMenu)
				{
				case HyTextMenuHelp.HELP_QUICK_GUIDE:
				case HyTextMenuHelp.HELP_SW_INFO:
				case HyTextMenuHelp.HELP_REPORT_SW_PROBLEM:
				case HyTextMenuHelp.HELP_WHATS_NEW:
					break;
				}
			}

		}

		/// <summary>
		/// Clears the check on each item one level below the titles, casting every entry to
		/// ToolStripMenuItem; deeper dropdowns such as the recent-file entries are not visited.
		/// </summary>
		private void ClearCheckStatus()
		{
			foreach (ToolStripMenuItem tsMenu0 in m_MenuStrip.Items)
			{
				foreach (ToolStripMenuItem tsMenu1 in tsMenu0.DropDownItems)
				{
					if (tsMenu1.Checked == true)
					{
						tsMenu1.Checked = false;
					}
				}
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Sets Enabled on the first item named _find. With _searchAllChildren false only the
		/// titles are searched, and a name that matches nothing is ignored without error.
		/// </summary>
		private void FindAndEnableTextMenu(string _find, bool _searchAllChildren, bool _setEnable)
		{
			ToolStripItem[] items = _searchAllChildren ? FindInDropDowns(m_MenuStrip.Items, _find) : m_MenuStrip.Items.Find(_find, false);

			if (items.Length == 0)
				return;

			items[0].Enabled = _setEnable;
		}

		/// <summary>
		/// Applies enabled states for a menu mode, touching only the items that mode names. DEFAULT
		/// enables SLICE_PREPARE and ORTHO_VIEW, USB_PLUGIN enables SET_UPDATE_FW, and every other
		/// call in this method disables.
		/// </summary>
		public void Enable_TextMenu(HyMenuMode _mode)
		{
			switch (_mode)
			{
			case HyMenuMode.DEFAULT:
                FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuFile.FILE_MODEL_LIST.ToString(), true, false);
                FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
                FindAndEnableTextMenu(HyTextMenuPrint.SLICE_PREPARE.ToString(), true, true);
                FindAndEnableTextMenu(HyTextMenuView.ORTHO_VIEW.ToString(), true, true);
				break;
			case HyMenuMode.FW_UPDATE:
				// Disables each top-level title, which blocks its whole dropdown; no mode in this
				// method enables the titles again.
				for (int i = 0; i <= (int)HyTextMenuItem.HELP; i++)
				{
					HyTextMenuItem eMenuTitle = (HyTextMenuItem)Enum.ToObject(typeof(HyTextMenuItem), i);
					FindAndEnableTextMenu(eMenuTitle.ToString(), false, false);
				}
				break;
			case HyMenuMode.MODEL_DESELECTED:
				FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.SLICE_OPTION_1.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.PRINT_PAUSE.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.PRINT_STOP.ToString(), true, false);
                FindAndEnableTextMenu(HyTextMenuPrint.SLICE_PREPARE.ToString(), true, false);
				break;
			case HyMenuMode.SLICE_VIEW:
				FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.SLICE_PREPARE.ToString(), true, false);
				break;
			case HyMenuMode.USB_PLUGIN:
				FindAndEnableTextMenu(HyTextMenuSet.SET_UPDATE_FW.ToString(), true, true);
				FindAndEnableTextMenu(HyTextMenuPrint.PRINT_PAUSE.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.PRINT_STOP.ToString(), true, false);
				break;
			case HyMenuMode.USB_UNPLUGGED:
				FindAndEnableTextMenu(HyTextMenuSet.SET_UPDATE_FW.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.PRINT_PAUSE.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.PRINT_STOP.ToString(), true, false);
				break;
			// While printing, the file, firmware-update, auto-position and slicing items are
			// disabled; pause and stop keep their current state.
			case HyMenuMode.PRINT_DOING:
				FindAndEnableTextMenu(HyTextMenuFile.FILE_OPEN.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuFile.FILE_MODEL_LIST.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuFile.FILE_RECENT.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuFile.FILE_END.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuSet.SET_UPDATE_FW.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.SLICE_OPTION_1.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.SLICE_PREPARE.ToString(), true, false);
				break;
			// Unlike the printing mode, paused mode also disables PRINT_PAUSE and leaves the
			// slicing items as they are.
			case HyMenuMode.PRINT_PAUSED:
				FindAndEnableTextMenu(HyTextMenuFile.FILE_OPEN.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuFile.FILE_MODEL_LIST.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuFile.FILE_RECENT.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuFile.FILE_END.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuSet.SET_UPDATE_FW.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
				FindAndEnableTextMenu(HyTextMenuPrint.PRINT_PAUSE.ToString(), true, false);
				break;

			case HyMenuMode.SUPPORT_VIEW:
				FindAndEnableTextMenu(HyTextMenuView.ORTHO_VIEW.ToString(), true, false);
				break;
			}
		}

		/// <summary>
		/// Fills the whole strip with a vertical gradient, then draws a top border and a two-pixel
		/// bottom edge, a border at Height-2 and a shadow at Height-1; a height of 24 gives lines
		/// at y=0, 22 and 23.
		/// </summary>
		private void HyTextMenuContent_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rect = new Rectangle(0, 0, m_MenuStrip.Width, m_MenuStrip.Height);
			LinearGradientBrush brush = new LinearGradientBrush(rect, Theme.TEXT_MENU_START_COLOR, Theme.TEXT_MENU_END_COLOR, LinearGradientMode.Vertical);
			g.FillRectangle(brush, rect);

			g.DrawLine(new Pen(Theme.TEXT_MENU_TOP_BORDER_COLOR), 0, 0, m_MenuStrip.Width, 0);
			g.DrawLine(new Pen(Theme.TEXT_MENU_BOTTOM_BORDER_COLOR), 0, m_MenuStrip.Height - 2, m_MenuStrip.Width, m_MenuStrip.Height - 2);
			g.DrawLine(new Pen(Theme.TEXT_MENU_BOTTOM_BORDER_SHADOW_COLOR), 0, m_MenuStrip.Height - 1, m_MenuStrip.Width, m_MenuStrip.Height - 1);
		}
		/// <summary>
		/// While a dropdown is open its title text is black; closing the dropdown restores the
		/// theme color.
		/// </summary>
		private void OnDropDownOpening(object sender, EventArgs e)
		{
			((ToolStripMenuItem)sender).ForeColor = Color.Black;
		}
		private void OnDropDownClosed(object sender, EventArgs e)
		{
			((ToolStripMenuItem)sender).ForeColor = Theme.TEXT_MENU_FONT_COLOR;
		}

		/// <summary>
		/// Reads the stored count, keeps only entries whose file exists, rewrites the ini slots
		/// without gaps and rebuilds the FILE_RECENT submenu. For example, a count of 5 with slot 2
		/// empty and slot 4 pointing to a deleted file leaves three paths in slots 1 to 3 and
		/// blanks the rest.
		/// </summary>
		private void LoadRecentFiles()
		{
			string cnt = WinApi.GetIni(PATH_RECENT, "recent", "cnt");

			if (cnt == "")
				return;

			int recentCnt = 0;
			// A count that does not parse leaves recentCnt at 0, so the list ends empty and every
			// slot is blanked.
			Int32.TryParse(cnt, out recentCnt);

			m_RecentFiles.Clear();
			for (int i = 1; i <= recentCnt; i++)
			{
				if (System.IO.File.Exists(WinApi.GetIni(PATH_RECENT, "recent", i.ToString())) == true)
				{
					m_RecentFiles.Add(WinApi.GetIni(PATH_RECENT, "recent", i.ToString()));
				}
			}
			// ini File Recent을 초기화
			for (int i = 1; i <= HyGeneralOption.m_MaxRecentFileCount; i++)
				WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), "");

			// ini File Recent 재설정
			for (int i = 1; i <= m_RecentFiles.Count; i++)
				WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), m_RecentFiles[i - 1]);

			// The stored count is always the maximum, not the number of paths, so the next load
			// reads every slot and the existence check drops the blank ones.
			WinApi.SetIni(PATH_RECENT, "recent", "cnt", HyGeneralOption.m_MaxRecentFileCount.ToString());

			ToolStripItem[] items = FindInDropDowns(m_MenuStrip.Items, HyTextMenuFile.FILE_RECENT.ToString());

			if (items.Length != 0)
			{
				ToolStripMenuItem temp = (ToolStripMenuItem)items[0];

				temp.DropDownItems.Clear();
				for (int i = 1; i <= m_RecentFiles.Count; i++)
				{
					// Labels are numbered from 1 in list order, while the Tag keeps the bare path
					// for loading.
					ToolStripMenuItem submenu = new ToolStripMenuItem(i.ToString() + " " + m_RecentFiles[i - 1]);
					submenu.Click += new EventHandler(LoadModelbyRecentFile);
					submenu.Tag = m_RecentFiles[i - 1];
					temp.DropDownItems.Add(submenu);
				}
			}
		}

		/// <summary>
		/// Moves an existing path to the front or inserts a new one there, then rewrites the ini,
		/// rebuilds the submenu and checks only the entry for _newfile. With a maximum of 5 and the
		/// list [a,b,c,d,e], adding c gives [c,a,b,d,e], and adding f drops e to give [f,a,b,c,d].
		/// </summary>
		internal void AddRecentFile(string _newfile)
		{
			// Contains compares exact strings, so the same file written with different letter case
			// or path form counts as a new entry.
			if (m_RecentFiles.Contains(_newfile) == true)
			{
				m_RecentFiles.Remove(_newfile);
				m_RecentFiles.Insert(0, _newfile);

				for (int i = 1; i <= HyGeneralOption.m_MaxRecentFileCount; i++)
					WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), "");

				// ini File Recent 재설정
				for (int i = 1; i <= m_RecentFiles.Count; i++)
					WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), m_RecentFiles[i - 1]);

				WinApi.SetIni(PATH_RECENT, "recent", "cnt", HyGeneralOption.m_MaxRecentFileCount.ToString());
			}
			else
			{
				// 리스트 최대 size 확인
				if (m_RecentFiles.Count == HyGeneralOption.m_MaxRecentFileCount)
					m_RecentFiles.RemoveAt(HyGeneralOption.m_MaxRecentFileCount - 1);

				m_RecentFiles.Insert(0, _newfile);

				// ini File Recent를 초기화
				for (int i = 1; i <= HyGeneralOption.m_MaxRecentFileCount; i++)
					WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), "");

				// ini File Recent 재설정
				for (int i = 1; i <= m_RecentFiles.Count; i++)
					WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), m_RecentFiles[i - 1]);

				WinApi.SetIni(PATH_RECENT, "recent", "cnt", HyGeneralOption.m_MaxRecentFileCount.ToString());
			}

			// This rebuild uses the same labeling as LoadRecentFiles, so both produce identical
			// entries.
			ToolStripItem[] items = FindInDropDowns(m_MenuStrip.Items, HyTextMenuFile.FILE_RECENT.ToString());

			if (items.Length != 0)
			{
				ToolStripMenuItem temp = (ToolStripMenuItem)items[0];
				temp.DropDownItems.Clear();

				for (int i = 1; i <= m_RecentFiles.Count; i++)
				{
					ToolStripMenuItem submenu = new ToolStripMenuItem(i.ToString() + " " + m_RecentFiles[i - 1]);
					submenu.Click += new EventHandler(LoadModelbyRecentFile);
					submenu.Tag = m_RecentFiles[i - 1];
					temp.DropDownItems.Add(submenu);
				}
			}


			// The entry whose Tag equals _newfile gets the check mark, and all others are cleared.
			ToolStripMenuItem temp1 = (ToolStripMenuItem)items[0];
			foreach (ToolStripMenuItem _item in temp1.DropDownItems)
			{
				if (_item.Tag.ToString() == _newfile)
				{
					_item.Checked = true;
					continue;

				}
				_item.Checked = false;
			}
		}

		/// <summary>
		/// Clears all checks, moves the clicked entry to the top of the submenu and sends its path
		/// as a one-element array with CMD_GL_FILE_OPEN. m_RecentFiles and the ini are not
		/// reordered here, and the labels keep their old numbers.
		/// </summary>
		private void LoadModelbyRecentFile(System.Object sender, System.EventArgs e)
		{
			ToolStripMenuItem subsender = (ToolStripMenuItem)sender;

			string[] sParingLoadfile = new string[1];
			sParingLoadfile[0] = subsender.Tag.ToString();

			ToolStripMenuItem temp = (ToolStripMenuItem)FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString());

			foreach (ToolStripMenuItem _item in temp.DropDownItems)
			{
				_item.Checked = false;
			}
			temp.DropDownItems.Remove(subsender);
			temp.DropDownItems.Insert(0, subsender);

			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN, sParingLoadfile);
		}

		/// <summary>
		/// Looks up each text again by the item's Name, which is its enum name, so titles and
		/// first-level dropdown items change language. Separators fail the type check and are
		/// skipped, and the recent-file entries one level deeper keep their path labels. Title
		/// texts keep any line breaks, while dropdown texts have them stripped.
		/// </summary>
		public void UpdateLanguage(HyLanguageType eLanguage)
		{
			foreach (ToolStripMenuItem item in m_MenuStrip.Items)
			{
				item.Text = HyLanguageManager.GetInstance().GetText(item.Name);

				foreach (object sub in item.DropDownItems)
				{
					if (sub is ToolStripMenuItem)
					{
						((ToolStripMenuItem)sub).Text = HyLanguageManager.GetInstance().GetText(((ToolStripMenuItem)sub).Name).Replace("\r\n", "");
					}
				}
			}
		}
	}
}

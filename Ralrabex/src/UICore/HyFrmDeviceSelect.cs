/*
 * Shows a dialog in which the user picks a printer model from up to four columns, each pairing a
 * picture box with a name panel. The constructor fills parallel per-column lists. InitDevice then
 * keeps in each column only the models present in the print setting's DeviceList, hides columns
 * with none, and finds the column holding the saved selection, after which UpdatePosition
 * recentres what remains. Mouse and name-panel events update m_SelectedDevice and swap column
 * images through UpdateDeviceList. Enter, the OK button and, on first run, Escape send
 * CMD_REQ_DEVICE_CHANGE with that device before the form closes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.UIs.UIComponents;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.Properties;
using Ralrabex.ThirdParty.Util;

#endregion

namespace Ralrabex.UICore
{
    public class HyFrmDeviceSelect : Form
    {
	#region Var. Members

	private IContainer components;

	private TableLayoutPanel tableLayoutPanel1;
	private Panel pnlDevice1;
	private Panel pnlDevice2;

	private HyDevicePictureBox picboxDevice2;
	private Panel pnlDevice3;
	private HyDevicePictureBox picboxDevice3;
	private HyDevicePictureBox picboxDevice1;
	private PictureBox pictureBox1;
        private Panel panel1;
        private Label lblProductModel;
        private Label lblDeviceTitle;
	private Panel pnlDeviceLabel1;
	private Panel pnlDeviceLabel2;
	private Panel pnlDeviceLabel3;
	private HyImageButton btnCancel;
	private HyDeviceNamePanel deviceNamePanel1;
	private HyDeviceNamePanel deviceNamePanel3;
	private HyDeviceNamePanel deviceNamePanel2;
	private HyImageButton btnMachineSelect;
	/// <summary>
	/// Device sent with CMD_REQ_DEVICE_CHANGE; keeps this initial value if no column matches the
	/// saved selection.
	/// </summary>
	private HyDeviceName m_SelectedDevice = HyDeviceName.HY_DEVICE_3DP_220C;
    private Panel pnlDeviceLabel4;
	private Panel pnlDevice4;
	private HyDevicePictureBox picboxDevice4;
	private HyDeviceNamePanel deviceNamePanel4;

    /// <summary>
    /// Four images per column in column order, so column i uses entries i*4 to i*4+3;
    /// UpdateDeviceList adds 1 when the column shows the saved device and 2 when hovered.
    /// </summary>
    private Bitmap[] DeviceImages = new Bitmap[] {
			Resources._3dp110f_n,
			Resources._3dp110f_f,
			Resources._3dp110f_p,
			Resources._3dp110f_pf,
            Resources._3dp210f_n,
		    Resources._3dp210f_f,
			Resources._3dp210f_p,
			Resources._3dp210f_pf,
            Resources._3dp310f_n,
		    Resources._3dp310f_f,
			Resources._3dp310f_p,
			Resources._3dp310f_pf,
            Resources._3dpa30c_n,
		    Resources._3dpa30c_f,
			Resources._3dpa30c_p,
			Resources._3dpa30c_pf,


	};

	/// <summary>
	/// Parallel lists indexed by column (0 to 3); the click and family handlers rely on the
	/// controls' Tag strings matching these positions.
	/// </summary>
	private List<HyDevicePictureBox> m_ListDevice = new List<HyDevicePictureBox>();
	private List<HyDeviceNamePanel> m_ListDeviceName = new List<HyDeviceNamePanel>();

	/// <summary>
	/// Only the columns that have at least one available model, in column order; UpdatePosition
	/// pairs the two lists by position.
	/// </summary>
	private List<HyDevicePictureBox> m_AddedDevicePicBoxList = new List<HyDevicePictureBox>();
	private List<HyDeviceNamePanel> m_AddedDeviceNamePanelList = new List<HyDeviceNamePanel>();

	#endregion

	#region Cons. and Destructors

	/// <summary>
	/// Controls must exist before InitializeDeviceList fills the lists, and UpdateDeviceList(null)
	/// sets every column's image with no hover offset.
	/// </summary>
	public HyFrmDeviceSelect()
	{
	    InitializeComponent();
	    InitializeDeviceList();
	    InitializeCustomEvent();
	    UpdateDeviceList(null);
	}

	#endregion

	#region Methods

	// 장치 리스트 초기화
	void InitializeDeviceList()
	{
	    // Only the added lists are cleared; m_ListDevice and m_ListDeviceName are appended to, so
	    // this runs once per form.
	    m_AddedDevicePicBoxList.Clear();
	    m_AddedDeviceNamePanelList.Clear();

	    m_ListDevice.Add(picboxDevice1);
	    m_ListDevice.Add(picboxDevice2);
	    m_ListDevice.Add(picboxDevice3);
		m_ListDevice.Add(picboxDevice4);

		m_ListDeviceName.Add(deviceNamePanel1);
	    m_ListDeviceName.Add(deviceNamePanel2);
	    m_ListDeviceName.Add(deviceNamePanel3);
		m_ListDeviceName.Add(deviceNamePanel4);


		this.Text = HyLanguageManager.GetInstance().GetText("m_EnvDeviceTitle");
	    // On first run Cancel is hidden and Escape also commits, so every way out sends a device
	    // change.
	    btnCancel.Visible = !WinUtil.IsFirstTimeRun();

		// InitDevice sets its panel and sub-index together, so both come from the same column; if
		// several columns match, the last one wins.
		int selectedSubDeviceIndex = -1;
		HyDeviceNamePanel selectedDevicePanel = null;

		HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;

		HyDeviceName[] device_1 = { HyDeviceName.HY_DEVICE_3DP_110F };
		HyDeviceName[] device_2 = { HyDeviceName.HY_DEVICE_3DP_210F, HyDeviceName.HY_DEVICE_3DP_220C };
		HyDeviceName[] device_3 = { HyDeviceName.HY_DEVICE_3DP_310F, HyDeviceName.HY_DEVICE_3DP_320C, HyDeviceName.HY_DEVICE_3DP_321C };
		HyDeviceName[] device_4 = { HyDeviceName.HY_DEVICE_3DP_A30C };


		// Each column gets its own family of models; for example device_3 lists three models, of
		// which only those present in DeviceList are kept.
		for (int i = 0; i < 4; i++) 
		{
			HyDeviceNamePanel devicePanel;
			int subDeviceIndex;

			switch (i)
			{
			   case 0 :
					devicePanel = this.InitDevice(i,  HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE, device_1, this.picboxDevice1, this.deviceNamePanel1, out subDeviceIndex );
					if (devicePanel != null)
						selectedDevicePanel = devicePanel;
					if (subDeviceIndex != -1)
						selectedSubDeviceIndex = subDeviceIndex ;
					break;
				case 1 :
					devicePanel = this.InitDevice( i, HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE, device_2, this.picboxDevice2, this.deviceNamePanel2, out subDeviceIndex );
					if (devicePanel != null)
						selectedDevicePanel = devicePanel;
					if (subDeviceIndex != -1)
						selectedSubDeviceIndex = subDeviceIndex ;
					break;
				case 2 :
					devicePanel = this.InitDevice(i, HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS, device_3, this.picboxDevice3, this.deviceNamePanel3, out subDeviceIndex );
					if (devicePanel != null)
						selectedDevicePanel = devicePanel;
					if (subDeviceIndex != -1)
						selectedSubDeviceIndex = subDeviceIndex ;
					break;
				case 3 :
					devicePanel = this.InitDevice(i, HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO, device_4, this.picboxDevice4, this.deviceNamePanel4, out subDeviceIndex );
					if (devicePanel != null)
						selectedDevicePanel = devicePanel;
					if (subDeviceIndex != -1)
						selectedSubDeviceIndex = subDeviceIndex ;
					break;
			}
		}

		// With no matching column nothing is marked selected and m_SelectedDevice keeps its field
		// default.
		if (selectedDevicePanel != null)
		{
	    	selectedDevicePanel.UpdateMode(selectedSubDeviceIndex);
	    	selectedDevicePanel.Selected = true;
	    	m_SelectedDevice = selectedDevicePanel.Device;
		}

		// Must run after the loop, when the added lists hold every visible column.
		UpdatePosition();
	}

	/// <summary>
	/// Returns the column's name panel and the sub-item index when the saved selected device
	/// belongs to this column; otherwise it returns null and -1. It uses m_ListDevice[index] and
	/// m_ListDeviceName[index], so those lists must be filled first and index must match devicePB
	/// and deviceNP.
	/// </summary>
	private HyDeviceNamePanel InitDevice(int index, HyBaseDeviceID baseDeviceID, HyDeviceName[] arrayDeviceName,
		HyDevicePictureBox devicePB, HyDeviceNamePanel deviceNP, out int selectedSubItem)
	{
		HyDeviceName defaultDeviceName = HyDeviceName.HY_DEVICE_UNKNOWN;
		HyDeviceNamePanel resultPanel = null;
		HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;
		
		
		selectedSubItem = -1;

		// Overwrites the BaseDeviceID set in InitializeComponent.
		m_ListDevice[index].BaseDeviceID = baseDeviceID;
		foreach(HyDeviceName device in arrayDeviceName) 
		{
			if (printSetting.DeviceList.ContainsKey(device) == true) 
			{
				// The first available model in array order becomes the column's default.
				if (defaultDeviceName == HyDeviceName.HY_DEVICE_UNKNOWN)
					defaultDeviceName = device;
					
				m_ListDevice[index].DeviceFamilySet.Add(device);
			}
		}

		bool bYN = false;
		foreach(HyDeviceName item in m_ListDevice[index].DeviceFamilySet)
		{
			// Sub-items are added only when the family and the available set both have more than
			// one model; a single model shows no choice list.
			if (arrayDeviceName.Length > 1 && m_ListDevice[index].DeviceFamilySet.Count > 1)
			{
				bYN = true;
				m_ListDeviceName[index].AddSubItem(item); 
			}
		}

		if (m_ListDevice[index].DeviceFamilySet.Count > 0)
		{
		    m_ListDevice[index].SelectedDeviceIndex = 0;
	    	m_ListDeviceName[index].Device = defaultDeviceName;

			// Without sub-items the column matches only if the saved device equals its default.
			if (bYN == false)
			{
				m_ListDeviceName[index].UpdateMode(0);
				if (printSetting.SelectedDevice == defaultDeviceName)
				{
					resultPanel = m_ListDeviceName[index];
					selectedSubItem = 0;
				}

			}
			else
			{
				m_ListDeviceName[index].UpdateMode(0);
				m_ListDeviceName[index].Device = defaultDeviceName;
				// FindSubItem gives a negative result when the saved device is not in this column,
				// leaving the default shown.
				int subItemIndex = m_ListDeviceName[index].FindSubItem( printSetting.SelectedDevice );

				if (subItemIndex >= 0)
				{
				m_ListDeviceName[index].Device = printSetting.SelectedDevice;
					selectedSubItem = subItemIndex;
					resultPanel = m_ListDeviceName[index];

					m_ListDeviceName[index].UpdateMode(subItemIndex);
					m_ListDevice[index].SelectedDeviceIndex = subItemIndex;
				}
			}

		    devicePB.Visible = true;
		    deviceNP.Visible = true;

		    m_AddedDevicePicBoxList.Add(devicePB);
		    m_AddedDeviceNamePanelList.Add(deviceNP);
		}
		else
		{
		    devicePB.Visible = false;
		    deviceNP.Visible = false;
		}
		
		// The picture box is enabled only when its current SelectedDevice is in DeviceList; a
		// hidden column stays disabled.
		m_ListDevice[index].Enabled = false;
		
		HyDeviceName temp = m_ListDevice[index].SelectedDevice;


		if (printSetting.DeviceList.ContainsKey( temp ))
		{
			m_ListDevice[index].Enabled = true;
		}

		return resultPanel;
	}

	// 장치 위치 조정
	void UpdatePosition()
	{
	    // Each column is 187 wide, so four fill the 748-wide middle table column.
	    int tSizeWidth = 187;
	    int tButtonSizeWidth = 183; //183 + 2(top padding);

	    int tMaxSizeWidth = tSizeWidth * 4;

	    // With no visible columns, or with all four, the designer positions are kept.
	    if (m_AddedDevicePicBoxList.Count == 0 || m_AddedDeviceNamePanelList.Count == 4)
	        return;

	    // Example: two columns give (748 - 374) / 2 = 187, so they sit at 187 and 374, with name
	    // panels 2 further right and 8 down.
	    int tStartPosition = (tMaxSizeWidth - m_AddedDevicePicBoxList.Count * tSizeWidth) / 2;
	    for (int i = 0; i < m_AddedDevicePicBoxList.Count; i++)
	    {
	        HyDevicePictureBox devicePB = m_AddedDevicePicBoxList[i];
	        HyDeviceNamePanel deviceNP = m_AddedDeviceNamePanelList[i];
	        devicePB.Location = new Point { X = tStartPosition + (tSizeWidth * i), Y = 0 };
	        deviceNP.Location = new Point { X = tStartPosition + (tSizeWidth * i) + 2, Y = 8 };
	    }

	    Point pos_Cancel = new Point();
	    Point pos_Complete = new Point();

	    pos_Cancel.Y = pos_Complete.Y = 0;

	    // One column puts Cancel at 374 - 187 + 2 = 189. Otherwise Cancel sits under the
	    // second-last column; for three columns start is 93 by integer division, Cancel is at 282
	    // and OK is at 282 + 185 = 467.
	    if (m_AddedDevicePicBoxList.Count == 1)
	    {
	        pos_Cancel.X = tMaxSizeWidth / 2 - tSizeWidth + 2;
	    }
	    else
	    {
	        pos_Cancel.X = tStartPosition + (tSizeWidth * (m_AddedDevicePicBoxList.Count - 2)) + 2;
	    }

	    pos_Complete.X = pos_Cancel.X + tButtonSizeWidth + 2;

	    btnCancel.Location = pos_Cancel;
	    btnMachineSelect.Location = pos_Complete;
	}

	// 장치 목록 Update
	void UpdateDeviceList(HyDevicePictureBox picbox = null)
	{
	    // Highlights the device saved in the print setting, not m_SelectedDevice, so a choice made
	    // in this dialog does not change the highlight.
	    HyDeviceName currentSelDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;
	    // A null picbox gives -1, matching no column, so no hover offset is added.
	    int tHostIndex = m_ListDevice.IndexOf(picbox);

	    for (int i = 0; i < m_ListDevice.Count; i++)
	    {
	        HyDeviceName device = m_ListDevice[i].SelectedDevice;
	        // Example: column 2 hovered while showing the saved device gives 8 + 1 + 2 = 11, the
	        // last of its four images.
	        int tIndex = i * 4;

	        if (currentSelDevice == device)
	            tIndex++;
	        if (tHostIndex == i)
	            tIndex += 2;

	        m_ListDevice[i].Image = DeviceImages[tIndex];
	    }
	}

	// Custom Event Handler Initializing
	void InitializeCustomEvent()
	{
	    picboxDevice1.MouseEnter += new EventHandler(picboxDevice_MouseEnter);
	    picboxDevice1.MouseLeave += new EventHandler(picboxDevice_MouseLeave);

	    picboxDevice2.MouseEnter += new EventHandler(picboxDevice_MouseEnter);
	    picboxDevice2.MouseLeave += new EventHandler(picboxDevice_MouseLeave);

	    picboxDevice3.MouseEnter += new EventHandler(picboxDevice_MouseEnter);
	    picboxDevice3.MouseLeave += new EventHandler(picboxDevice_MouseLeave);

		picboxDevice4.MouseEnter += new EventHandler(picboxDevice_MouseEnter);
	    picboxDevice4.MouseLeave += new EventHandler(picboxDevice_MouseLeave);

	    picboxDevice1.MouseClick += new MouseEventHandler(picboxDevice_MouseClick);
	    picboxDevice2.MouseClick += new MouseEventHandler(picboxDevice_MouseClick);
	    picboxDevice3.MouseClick += new MouseEventHandler(picboxDevice_MouseClick);
	    picboxDevice4.MouseClick += new MouseEventHandler(picboxDevice_MouseClick);

	    deviceNamePanel1.Event_OnDeviceClicked += On_DeviceName_Clicked;
	    deviceNamePanel1.Event_OnDeviceFamilyChanged += On_DeviceFamily_Changed;

	    deviceNamePanel2.Event_OnDeviceClicked += On_DeviceName_Clicked;
	    deviceNamePanel2.Event_OnDeviceFamilyChanged += On_DeviceFamily_Changed;

	    deviceNamePanel3.Event_OnDeviceClicked += On_DeviceName_Clicked;
	    deviceNamePanel3.Event_OnDeviceFamilyChanged += On_DeviceFamily_Changed;

		deviceNamePanel4.Event_OnDeviceClicked += On_DeviceName_Clicked;
	    deviceNamePanel4.Event_OnDeviceFamilyChanged += On_DeviceFamily_Changed;
	}

	/// <summary>
	/// Tag "0" to "3" picks the column; a Tag that fails to parse yields 0.
	/// </summary>
	void picboxDevice_MouseClick(object sender, MouseEventArgs e)
	{
	    HyDevicePictureBox hPanel = (HyDevicePictureBox)sender;

	    int dIndex = 0;
	    int.TryParse(hPanel.Tag.ToString(), out dIndex);

	    for (int i = 0; i < m_ListDevice.Count; i++)
	    {
	        m_ListDevice[i].Selected = false;
	        SetDeviceSelection(i, false);
	    }

	    // Copies the picture box's current model into its name panel before selecting it, so a
	    // family change made earlier is what gets committed.
	    m_ListDeviceName[dIndex].Device = hPanel.SelectedDevice;
	    SetDeviceSelection(dIndex, true);

	    m_SelectedDevice = m_ListDeviceName[dIndex].Device;
	}

	/// <summary>
	/// Selecting also records the panel's device; deselecting leaves m_SelectedDevice untouched.
	/// </summary>
	void SetDeviceSelection(int deviceIndex, bool state)
	{
	    m_ListDeviceName[deviceIndex].Selected = state;

	    if (state)
	    {
	    	m_SelectedDevice = m_ListDeviceName[deviceIndex].Device;
	    }
	}

	void picboxDevice_MouseEnter(object sender, EventArgs e)
	{
	    UpdateDeviceList((HyDevicePictureBox)sender);
	}

	void picboxDevice_MouseLeave(object sender, EventArgs e)
	{
	    UpdateDeviceList(null);
	}

	/// <summary>
	/// Returning true swallows Enter and Escape; other keys go to the base handler.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
	    switch (keyData)
	    {
	        case Keys.Return:
	            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REQ_DEVICE_CHANGE,
	                GalleDex.GetDeviceName(m_SelectedDevice, false), true);
	            closeFormResult();
	            return true;
	        case Keys.Escape:
	            // After the first run Escape closes without sending a device change.
	            if (WinUtil.IsFirstTimeRun())
	            {
	                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REQ_DEVICE_CHANGE,
	                    GalleDex.GetDeviceName(m_SelectedDevice, false), true);
	            }
	            closeFormResult();
	            return true;
	        default:
	            return base.ProcessCmdKey(ref msg, keyData);
	    }
	}

	private void closeFormResult()
	{
	    // Every close path here sets DialogResult to OK.
	    DialogResult = DialogResult.OK;
	    Close();
	}

	private void On_Complete_Click(object sender, EventArgs e)
	{
	    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REQ_DEVICE_CHANGE,
	        GalleDex.GetDeviceName(m_SelectedDevice, false), true);
	    closeFormResult();
	}

	private void On_Cancel_Click(object sender, EventArgs e)
	{
	    closeFormResult();
	}

	/// <summary>
	/// Stores the chosen family member in the column's picture box, so a later click on it and
	/// UpdateDeviceList use it; images refresh only on the next mouse enter or leave.
	/// </summary>
	private void On_DeviceFamily_Changed(object sender, int index, HyDeviceName device)
	{
	    HyDeviceNamePanel panel = (HyDeviceNamePanel)sender;

	    int dIndex = 0;
	    int.TryParse(panel.Tag.ToString(), out dIndex);
	    m_ListDevice[dIndex].SelectedDevice = device;
	    m_SelectedDevice = device;
	}

	private void On_DeviceName_Clicked(object sender)
	{
	    HyDeviceNamePanel panel = (HyDeviceNamePanel)sender;
	    m_SelectedDevice = panel.Device;
	    // SetSelection(false) does not touch m_SelectedDevice, so the value just assigned
	    // survives.
	    SetSelection(false);
	    panel.Selected = true;
	}

	private void SetSelection(bool state)
	{
	    for (int i = 0; i < m_ListDevice.Count; i++)
	    {
	        m_ListDevice[i].Selected = state;
	        m_ListDeviceName[i].Selected = state;

	        SetDeviceSelection(i, state);
	    }
	}

	private void On_Device_Name_Click(object sender, EventArgs e)
	{

	}

	protected override void Dispose(bool disposing)
	{
	    if (disposing && (components != null))
	    {
	        components.Dispose();
	    }
	    base.Dispose(disposing);
	}

	/// <summary>
	/// The middle table column is fixed at 748, four columns of 187. The picture boxes live in
	/// pnlDevice3, the name panels in pnlDevice2 and both buttons in pnlDeviceLabel1. Tags "0" to
	/// "3" on picture boxes and name panels are parsed by the handlers as column indices.
	/// </summary>
	private void InitializeComponent()
	{
	    this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.panel1 = new System.Windows.Forms.Panel();
        this.lblProductModel = new System.Windows.Forms.Label();
        this.lblDeviceTitle = new System.Windows.Forms.Label();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.pnlDevice1 = new System.Windows.Forms.Panel();
        this.pnlDevice2 = new System.Windows.Forms.Panel();
	    this.pnlDevice3 = new System.Windows.Forms.Panel();
		this.pnlDevice4 = new System.Windows.Forms.Panel();
		this.pnlDeviceLabel1 = new System.Windows.Forms.Panel();
		this.pnlDeviceLabel2 = new System.Windows.Forms.Panel();
		this.pnlDeviceLabel3 = new System.Windows.Forms.Panel();
		this.pnlDeviceLabel4 = new System.Windows.Forms.Panel();
		this.deviceNamePanel2 = new Ralrabex.UIs.UIComponents.HyDeviceNamePanel();
		this.deviceNamePanel3 = new Ralrabex.UIs.UIComponents.HyDeviceNamePanel();
		this.deviceNamePanel1 = new Ralrabex.UIs.UIComponents.HyDeviceNamePanel();
		this.deviceNamePanel4 = new Ralrabex.UIs.UIComponents.HyDeviceNamePanel();
		this.picboxDevice2 = new Ralrabex.UIs.UIComponents.HyDevicePictureBox();
		this.picboxDevice1 = new Ralrabex.UIs.UIComponents.HyDevicePictureBox();
		this.picboxDevice4 = new Ralrabex.UIs.UIComponents.HyDevicePictureBox();
		this.picboxDevice3 = new Ralrabex.UIs.UIComponents.HyDevicePictureBox();
		this.btnCancel = new Ralrabex.UIs.UIComponents.HyImageButton();
		this.btnMachineSelect = new Ralrabex.UIs.UIComponents.HyImageButton();
		this.tableLayoutPanel1.SuspendLayout();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
		this.pnlDevice2.SuspendLayout();
		this.pnlDevice3.SuspendLayout();
		this.pnlDeviceLabel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.picboxDevice2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.picboxDevice1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.picboxDevice4)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.picboxDevice3)).BeginInit();
		this.SuspendLayout();
		// 
		// tableLayoutPanel1
		// 
		this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(27)))));
		this.tableLayoutPanel1.ColumnCount = 3;
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 748F));
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
		this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
		this.tableLayoutPanel1.Controls.Add(this.pnlDevice1, 1, 1);
		this.tableLayoutPanel1.Controls.Add(this.pnlDevice2, 1, 1);
		this.tableLayoutPanel1.Controls.Add(this.pnlDevice3, 1, 1);
		this.tableLayoutPanel1.Controls.Add(this.pnlDevice4, 1, 1);
		this.tableLayoutPanel1.Controls.Add(this.pnlDeviceLabel1, 1, 2);
		this.tableLayoutPanel1.Controls.Add(this.pnlDeviceLabel2, 1, 2);
		this.tableLayoutPanel1.Controls.Add(this.pnlDeviceLabel3, 1, 2);
		this.tableLayoutPanel1.Controls.Add(this.pnlDeviceLabel4, 1, 2);
		this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		this.tableLayoutPanel1.RowCount = 5;
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 278F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayoutPanel1.Size = new System.Drawing.Size(1084, 561);
		this.tableLayoutPanel1.TabIndex = 0;
		// 
		// panel1
		// 
		this.panel1.AutoSize = true;
		this.panel1.Controls.Add(this.lblProductModel);
		this.panel1.Controls.Add(this.lblDeviceTitle);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Location = new System.Drawing.Point(2, 83);
		this.panel1.Margin = new System.Windows.Forms.Padding(2);
		this.panel1.Name = "panel1";
		this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 24, 0);
		this.panel1.Size = new System.Drawing.Size(164, 274);
		this.panel1.TabIndex = 5;
		// 
		// lblProductModel
		// 
		this.lblProductModel.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblProductModel.Font = new System.Drawing.Font("굴림", 12F);
		this.lblProductModel.ForeColor = System.Drawing.Color.White;
		this.lblProductModel.Location = new System.Drawing.Point(0, 17);
		this.lblProductModel.Margin = new System.Windows.Forms.Padding(0);
		this.lblProductModel.Name = "lblProductModel";
		this.lblProductModel.Size = new System.Drawing.Size(140, 17);
		this.lblProductModel.TabIndex = 7;
		this.lblProductModel.Text = "Product model";
		this.lblProductModel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// lblDeviceTitle
		// 
		this.lblDeviceTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblDeviceTitle.Font = new System.Drawing.Font("굴림", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
		this.lblDeviceTitle.ForeColor = System.Drawing.Color.White;
		this.lblDeviceTitle.Location = new System.Drawing.Point(0, 0);
		this.lblDeviceTitle.Margin = new System.Windows.Forms.Padding(0);
		this.lblDeviceTitle.Name = "lblDeviceTitle";
		this.lblDeviceTitle.Size = new System.Drawing.Size(140, 17);
		this.lblDeviceTitle.TabIndex = 6;
		this.lblDeviceTitle.Text = "DEVICE";
		this.lblDeviceTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// pictureBox1
		// 
		this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.pictureBox1.Image = global::Ralrabex.Properties.Resources.device_icon;
		this.pictureBox1.Location = new System.Drawing.Point(102, 41);
		this.pictureBox1.Margin = new System.Windows.Forms.Padding(0, 0, 24, 0);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new System.Drawing.Size(42, 40);
		this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.pictureBox1.TabIndex = 4;
		this.pictureBox1.TabStop = false;
		// 
		// pnlDevice1
		// 
		this.pnlDevice1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlDevice1.Location = new System.Drawing.Point(1, 360);
		this.pnlDevice1.Margin = new System.Windows.Forms.Padding(1);
		this.pnlDevice1.Name = "pnlDevice1";
		this.pnlDevice1.Size = new System.Drawing.Size(166, 68);
		this.pnlDevice1.TabIndex = 0;
		// 
		// pnlDevice2
		// 
		this.pnlDevice2.Controls.Add(this.deviceNamePanel2);
		this.pnlDevice2.Controls.Add(this.deviceNamePanel3);
		this.pnlDevice2.Controls.Add(this.deviceNamePanel1);
		this.pnlDevice2.Controls.Add(this.deviceNamePanel4);
		this.pnlDevice2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlDevice2.Location = new System.Drawing.Point(169, 360);
		this.pnlDevice2.Margin = new System.Windows.Forms.Padding(1);
		this.pnlDevice2.Name = "pnlDevice2";
		this.pnlDevice2.Size = new System.Drawing.Size(746, 68);
		this.pnlDevice2.TabIndex = 1;
		// 
		// pnlDevice3
		// 
		this.pnlDevice3.Controls.Add(this.picboxDevice2);
		this.pnlDevice3.Controls.Add(this.picboxDevice1);
		this.pnlDevice3.Controls.Add(this.picboxDevice4);
		this.pnlDevice3.Controls.Add(this.picboxDevice3);
		this.pnlDevice3.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlDevice3.Location = new System.Drawing.Point(169, 82);
		this.pnlDevice3.Margin = new System.Windows.Forms.Padding(1);
		this.pnlDevice3.Name = "pnlDevice3";
		this.pnlDevice3.Size = new System.Drawing.Size(746, 276);
		this.pnlDevice3.TabIndex = 2;
		// 
		// pnlDevice4
		// 
		this.pnlDevice4.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlDevice4.Location = new System.Drawing.Point(917, 82);
		this.pnlDevice4.Margin = new System.Windows.Forms.Padding(1);
		this.pnlDevice4.Name = "pnlDevice4";
		this.pnlDevice4.Size = new System.Drawing.Size(166, 276);
		this.pnlDevice4.TabIndex = 3;
		// 
		// pnlDeviceLabel1
		// 
		this.pnlDeviceLabel1.Controls.Add(this.btnCancel);
		this.pnlDeviceLabel1.Controls.Add(this.btnMachineSelect);
		this.pnlDeviceLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlDeviceLabel1.Location = new System.Drawing.Point(168, 429);
		this.pnlDeviceLabel1.Margin = new System.Windows.Forms.Padding(0);
		this.pnlDeviceLabel1.Name = "pnlDeviceLabel1";
		this.pnlDeviceLabel1.Padding = new System.Windows.Forms.Padding(4, 8, 4, 0);
		this.pnlDeviceLabel1.Size = new System.Drawing.Size(748, 50);
		this.pnlDeviceLabel1.TabIndex = 6;
		// 
		// pnlDeviceLabel2
		// 
		this.pnlDeviceLabel2.Location = new System.Drawing.Point(916, 429);
		this.pnlDeviceLabel2.Margin = new System.Windows.Forms.Padding(0);
		this.pnlDeviceLabel2.Name = "pnlDeviceLabel2";
		this.pnlDeviceLabel2.Padding = new System.Windows.Forms.Padding(4, 8, 4, 0);
		this.pnlDeviceLabel2.Size = new System.Drawing.Size(74, 50);
		this.pnlDeviceLabel2.TabIndex = 7;
		// 
		// pnlDeviceLabel3
		// 
		this.pnlDeviceLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlDeviceLabel3.Location = new System.Drawing.Point(916, 359);
		this.pnlDeviceLabel3.Margin = new System.Windows.Forms.Padding(0);
		this.pnlDeviceLabel3.Name = "pnlDeviceLabel3";
		this.pnlDeviceLabel3.Padding = new System.Windows.Forms.Padding(4, 8, 4, 0);
		this.pnlDeviceLabel3.Size = new System.Drawing.Size(168, 70);
		this.pnlDeviceLabel3.TabIndex = 8;
		// 
		// pnlDeviceLabel4
		// 
		this.pnlDeviceLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlDeviceLabel4.Location = new System.Drawing.Point(0, 429);
		this.pnlDeviceLabel4.Margin = new System.Windows.Forms.Padding(0);
		this.pnlDeviceLabel4.Name = "pnlDeviceLabel4";
		this.pnlDeviceLabel4.Padding = new System.Windows.Forms.Padding(4, 8, 4, 0);
		this.pnlDeviceLabel4.Size = new System.Drawing.Size(168, 50);
		this.pnlDeviceLabel4.TabIndex = 9;
		// 
		// deviceNamePanel2
		// 
		this.deviceNamePanel2.Device = Ralrabex.ThirdParty.Util.HyDeviceName.HY_DEVICE_3DP_220C;
		this.deviceNamePanel2.Location = new System.Drawing.Point(189, 8);
		this.deviceNamePanel2.Margin = new System.Windows.Forms.Padding(0);
		this.deviceNamePanel2.MaximumSize = new System.Drawing.Size(183, 33);
		this.deviceNamePanel2.MinimumSize = new System.Drawing.Size(183, 33);
		this.deviceNamePanel2.Name = "deviceNamePanel2";
		this.deviceNamePanel2.Selected = false;
		this.deviceNamePanel2.Size = new System.Drawing.Size(183, 33);
		this.deviceNamePanel2.TabIndex = 220;
		this.deviceNamePanel2.Tag = "1";
		// 
		// deviceNamePanel3
		// 
		this.deviceNamePanel3.Device = Ralrabex.ThirdParty.Util.HyDeviceName.HY_DEVICE_3DP_320C;
		this.deviceNamePanel3.Location = new System.Drawing.Point(376, 8);
		this.deviceNamePanel3.Margin = new System.Windows.Forms.Padding(0);
		this.deviceNamePanel3.MaximumSize = new System.Drawing.Size(183, 33);
		this.deviceNamePanel3.MinimumSize = new System.Drawing.Size(183, 33);
		this.deviceNamePanel3.Name = "deviceNamePanel3";
		this.deviceNamePanel3.Selected = false;
		this.deviceNamePanel3.Size = new System.Drawing.Size(183, 33);
		this.deviceNamePanel3.TabIndex = 219;
		this.deviceNamePanel3.Tag = "2";
		// 
		// deviceNamePanel1
		// 
		this.deviceNamePanel1.Device = Ralrabex.ThirdParty.Util.HyDeviceName.HY_DEVICE_3DP_110F;
		this.deviceNamePanel1.Location = new System.Drawing.Point(2, 8);
		this.deviceNamePanel1.Margin = new System.Windows.Forms.Padding(0);
		this.deviceNamePanel1.MaximumSize = new System.Drawing.Size(183, 33);
		this.deviceNamePanel1.MinimumSize = new System.Drawing.Size(183, 33);
		this.deviceNamePanel1.Name = "deviceNamePanel1";
		this.deviceNamePanel1.Selected = false;
		this.deviceNamePanel1.Size = new System.Drawing.Size(183, 33);
		this.deviceNamePanel1.TabIndex = 0;
		this.deviceNamePanel1.Tag = "0";
		// 
		// deviceNamePanel4
		// 
		this.deviceNamePanel4.Device = Ralrabex.ThirdParty.Util.HyDeviceName.HY_DEVICE_3DP_A30C;
		this.deviceNamePanel4.Location = new System.Drawing.Point(563, 8);
		this.deviceNamePanel4.Margin = new System.Windows.Forms.Padding(0);
		this.deviceNamePanel4.MaximumSize = new System.Drawing.Size(183, 33);
		this.deviceNamePanel4.MinimumSize = new System.Drawing.Size(183, 33);
		this.deviceNamePanel4.Name = "deviceNamePanel4";
		this.deviceNamePanel4.Selected = false;
		this.deviceNamePanel4.Size = new System.Drawing.Size(183, 33);
		this.deviceNamePanel4.TabIndex = 219;
		this.deviceNamePanel4.Tag = "3";
		// 
		// picboxDevice2
		// 
		this.picboxDevice2.BaseDeviceID = Ralrabex.ThirdParty.Util.HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS;
		this.picboxDevice2.Image = global::Ralrabex.Properties.Resources._3dp210f_n;
		this.picboxDevice2.IsSelected = false;
		this.picboxDevice2.Location = new System.Drawing.Point(187, 0);
		this.picboxDevice2.Margin = new System.Windows.Forms.Padding(0);
		this.picboxDevice2.Name = "picboxDevice2";
		this.picboxDevice2.Selected = false;
		this.picboxDevice2.SelectedDevice = Ralrabex.ThirdParty.Util.HyDeviceName.HY_DEVICE_3DP_310F;
		this.picboxDevice2.SelectedDeviceIndex = 1;
		this.picboxDevice2.Size = new System.Drawing.Size(187, 278);
		this.picboxDevice2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.picboxDevice2.TabIndex = 0;
		this.picboxDevice2.TabStop = false;
		this.picboxDevice2.Tag = "1";
		// 
		// picboxDevice1
		// 
		this.picboxDevice1.BaseDeviceID = Ralrabex.ThirdParty.Util.HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE;
		this.picboxDevice1.Image = global::Ralrabex.Properties.Resources._3dp110f_n;
		this.picboxDevice1.InitialImage = null;
		this.picboxDevice1.IsSelected = false;
		this.picboxDevice1.Location = new System.Drawing.Point(0, 0);
		this.picboxDevice1.Margin = new System.Windows.Forms.Padding(0);
		this.picboxDevice1.Name = "picboxDevice1";
		this.picboxDevice1.Selected = false;
		this.picboxDevice1.SelectedDevice = Ralrabex.ThirdParty.Util.HyDeviceName.HY_DEVICE_3DP_310F;
		this.picboxDevice1.SelectedDeviceIndex = 0;
		this.picboxDevice1.Size = new System.Drawing.Size(187, 278);
		this.picboxDevice1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.picboxDevice1.TabIndex = 0;
		this.picboxDevice1.TabStop = false;
		this.picboxDevice1.Tag = "0";
		// 
		// picboxDevice4
		// 
		this.picboxDevice4.BaseDeviceID = Ralrabex.ThirdParty.Util.HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO;
		this.picboxDevice4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(27)))));
		this.picboxDevice4.Image = global::Ralrabex.Properties.Resources._3dp310f_n;
		this.picboxDevice4.IsSelected = false;
		this.picboxDevice4.Location = new System.Drawing.Point(559, 0);
		this.picboxDevice4.Margin = new System.Windows.Forms.Padding(0);
		this.picboxDevice4.Name = "picboxDevice4";
		this.picboxDevice4.Selected = false;
		this.picboxDevice4.SelectedDevice = Ralrabex.ThirdParty.Util.HyDeviceName.HY_DEVICE_3DP_310F;
		this.picboxDevice4.SelectedDeviceIndex = 3;
		this.picboxDevice4.Size = new System.Drawing.Size(187, 278);
		this.picboxDevice4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.picboxDevice4.TabIndex = 0;
		this.picboxDevice4.TabStop = false;
		this.picboxDevice4.Tag = "3";
		// 
		// picboxDevice3
		// 
		this.picboxDevice3.BaseDeviceID = Ralrabex.ThirdParty.Util.HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE;
		this.picboxDevice3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(27)))));
		this.picboxDevice3.Image = global::Ralrabex.Properties.Resources._3dp310f_n;
		this.picboxDevice3.IsSelected = false;
		this.picboxDevice3.Location = new System.Drawing.Point(372, 0);
		this.picboxDevice3.Margin = new System.Windows.Forms.Padding(0);
		this.picboxDevice3.Name = "picboxDevice3";
		this.picboxDevice3.Selected = false;
		this.picboxDevice3.SelectedDevice = Ralrabex.ThirdParty.Util.HyDeviceName.HY_DEVICE_3DP_310F;
		this.picboxDevice3.SelectedDeviceIndex = 2;
		this.picboxDevice3.Size = new System.Drawing.Size(187, 278);
		this.picboxDevice3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.picboxDevice3.TabIndex = 0;
		this.picboxDevice3.TabStop = false;
		this.picboxDevice3.Tag = "2";
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.btnCancel.BackColor = System.Drawing.Color.Transparent;
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold);
		this.btnCancel.Image = null;
		this.btnCancel.Location = new System.Drawing.Point(377, 0);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Selected = false;
		this.btnCancel.Size = new System.Drawing.Size(183, 32);
		this.btnCancel.TabIndex = 219;
		this.btnCancel.Text = "Cancel";
		this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.btnCancel.ToggleButton = false;
		this.btnCancel.Click += new System.EventHandler(this.On_Cancel_Click);
		// 
		// btnMachineSelect
		// 
		this.btnMachineSelect.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.btnMachineSelect.BackColor = System.Drawing.Color.Transparent;
		this.btnMachineSelect.DialogResult = System.Windows.Forms.DialogResult.None;
		this.btnMachineSelect.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold);
		this.btnMachineSelect.Image = null;
		this.btnMachineSelect.Location = new System.Drawing.Point(564, 0);
		this.btnMachineSelect.Name = "btnMachineSelect";
		this.btnMachineSelect.Selected = false;
		this.btnMachineSelect.Size = new System.Drawing.Size(183, 32);
		this.btnMachineSelect.TabIndex = 218;
		this.btnMachineSelect.Text = "OK";
		this.btnMachineSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.btnMachineSelect.ToggleButton = false;
		this.btnMachineSelect.Click += new System.EventHandler(this.On_Complete_Click);
		// 
		// HyFrmDeviceSelect
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.ClientSize = new System.Drawing.Size(1084, 561);
		this.ControlBox = false;
		this.Controls.Add(this.tableLayoutPanel1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow ;
		this.Margin = new System.Windows.Forms.Padding(2);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "HyFrmDeviceSelect";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "장치선택";
		this.tableLayoutPanel1.ResumeLayout(false);
		this.tableLayoutPanel1.PerformLayout();
		this.panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
		this.pnlDevice2.ResumeLayout(false);
		this.pnlDevice3.ResumeLayout(false);
		this.pnlDeviceLabel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.picboxDevice2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.picboxDevice1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.picboxDevice4)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.picboxDevice3)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
    }
}

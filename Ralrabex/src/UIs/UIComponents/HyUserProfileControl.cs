/*
 * Hosts the print-profile panel: a device combo, extruder tabs, a filament combo and a list of
 * .psf profiles with Load, Save, Add, Remove, Import and Export buttons. A user action goes to
 * HyOptionManager, HyJsonSettingManager or HyCommandManager, then comes back through
 * NotifyBasePrintOptionChanged, which raises On_UserProfile_OptionChanged and rebuilds the list
 * through RefreshItem. The chosen profile name is kept in
 * Settings.Default.Print_Option_ProfileName and reselected on each rebuild. The current extruder
 * is kept as the string "0" or "1" in SelectedExtruderNr. Combo SelectedIndexChanged handlers are
 * detached while the combos are filled from code, so that filling does not count as a user choice.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Properties;
using String = System.String;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using Velvovik.WinFormsUI.Profile;
#endregion

namespace Ralrabex.UIs.UIComponents
{
    public partial class HyUserProfileControl : UserControl
    {
        /// <summary>
        /// UpdateColumn creates these headers when first needed, and each rebuild adds them to the
        /// list again. RefreshItem relies on On_Load having called UpdateColumn first.
        /// </summary>
        private ColumnHeader m_ColumnName;
        /// <summary>
        /// LoadUserProfile and SaveUserProfile set this to the profile they act on, and SelectItem
        /// clears it.
        /// </summary>
        private ProfileControlItem m_SelectedItem;
        private ColumnHeader m_ColumnMeterial;
        private ColumnHeader m_ColumnMachine;
        /// <summary>
        /// Holds the extruder index as a string, "0" for the first and "1" for the second.
        /// UpdateExtruder and the material lookups compare against these exact strings.
        /// </summary>
        private string m_SelectedExtruderNr = "0";
        public Event_UserProfile_ProfileChanged On_UserProfile_OptionChanged { get; set; }
        public Event_SelectionExtruderChanged On_SelectionExtruder_Changed { get; set; }

        public string SelectedExtruderNr
        {
            get => m_SelectedExtruderNr;
            // The setter raises On_SelectionExtruder_Changed even when the value does not change.
            // ChangeExtruderProfile is the caller that checks for equality first.
            set
            {
                m_SelectedExtruderNr = value;
                NotifyExtruderSelectionChanged();
            }
        }

        public HyUserProfileControl()
        {
            InitializeComponent();


            // In the designer only the layout and button captions are set up. The theme color, the
            // button and combo handlers and the list events are attached only at run time.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                BackColor = HyMiretoConstant.Theme.PRINT_SETTING_FDM_WINDOWS_QUICK_SETTING_BACK_COLOR;
                m_LoadProfile.Click += On_LoadProfile_Click;
                m_SaveProfile.Click += On_SaveProfile_Click;
                m_AddProfile.Click += On_AddProfile_Click;
                m_ImportProfile.Click += On_ImportProfile_Click;
                m_ExportProfile.Click += On_ExportProfile_Click;
                m_RemoveProfile.Click += On_RemoveProfile_Click;

                Load += On_Load;

                // Both combo handlers are attached here once. On_Load detaches and reattaches each
                // of them, so a single subscription remains after loading.
                m_Combo_Filament.SelectedIndexChanged += On_Filament_SelectedIndexChanged;
                m_Combo_Device.SelectedIndexChanged += On_Device_SelectedIndexChanged;
                btnDevice.Click += On_BtnDevice_Click;

                ExtruderLabel1.OnLabelClick +=On_BtnExtruder1_Click;
                ExtruderLabel2.OnLabelClick += On_BtnExtruder2_Click;

                FilamentLabel.OnLabelClick += On_BtnFilamentClick;
 
                m_ProfileList.View = View.Details;
                this.SizeChanged += On_SizeChanged;

                RegisterProfileEvnet();
            }
            
            UpdateButtons();

        }
        /// <summary>
        /// The label sits at the same location as the filament combo. Clicking it shows the combo
        /// and opens its drop-down, so the pick is made from the combo's real items.
        /// </summary>
        private void On_BtnFilamentClick(object sender, EventArgs e)
        {
            m_Combo_Filament.Show();
            m_Combo_Filament.DroppedDown = true;
        }

        /// <summary>
        /// Device selection is passed on as CMD_MACHINE_SELECT. This control only refreshes the
        /// button text later, in UpdateDeviceName.
        /// </summary>
        private void On_BtnDevice_Click(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MACHINE_SELECT);
        }

        private void On_BtnExtruder1_Click(object sender, EventArgs e)
        {
            ChangeExtruderProfile("0");
        }

        private void On_BtnExtruder2_Click(object sender, EventArgs e)
        {
            ChangeExtruderProfile("1");
        }



        private void UnRegisterProfileEvent()
        {
            m_ProfileList.ItemSelectionChanged -= On_ProfileIten_ItemSelectionChanged;
            
        }

        private void RegisterProfileEvnet()
        {
            // ItemSelectionChanged is raised both for the item losing selection and for the item
            // gaining it, so the view can refresh twice per click. A double-click loads the item,
            // the same as the Load button.
            m_ProfileList.ItemSelectionChanged += On_ProfileIten_ItemSelectionChanged;
            m_ProfileList.MouseDoubleClick += On_ProfileItem_MouseDoubleClick;
        }

        private void On_ProfileItem_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            LoadUserProfile();
        }

        private void On_ProfileIten_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateProfileView();
            m_ProfileList.Invalidate();
        }

        /// <summary>
        /// Captions come from HyLanguageManager text keys. Because the method is public, it can be
        /// run again to relabel the buttons.
        /// </summary>
        public void UpdateButtons()
        {
            lblFilament.Text = HyLanguageManager.GetInstance().GetText("lblBasicSettingFilament");
            m_LoadProfile.Text = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE_LOAD");
            m_SaveProfile.Text = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE_SAVE");
            m_AddProfile.Text = HyLanguageManager.GetInstance().GetText("Add");
            m_RemoveProfile.Text = HyLanguageManager.GetInstance().GetText("Remove");
            m_ImportProfile.Text = HyLanguageManager.GetInstance().GetText("Import");
            m_ExportProfile.Text = HyLanguageManager.GetInstance().GetText("Export");

        }

        /// <summary>
        /// Runs in this order: device combo, then the filament list for that device and extruder,
        /// then the extruder tabs, and last the button states.
        /// </summary>
        private void UpdateProfileView()
        {
            UpdateDeviceName();
            UpdateFilament();
            UpdateExtruder();

            UpdateProfileEditControl();
        }

        /// <summary>
        /// Clicking the tab that is already selected does nothing. Otherwise the setter notifies
        /// listeners, and the view is refreshed for the new extruder's material.
        /// </summary>
        private void ChangeExtruderProfile(string extruder_nr)
        {

            if (SelectedExtruderNr == extruder_nr)
            {
                return;
            }

            SelectedExtruderNr = extruder_nr;

            ChangeMaterialByExtruder();

        }

        /// <summary>
        /// With a specific profile selected, only Load is enabled. Otherwise Load, Save, Remove and
        /// Export follow whether any item is selected. Add and Import are never changed here.
        /// </summary>
        private void UpdateProfileEditControl()
        {
            bool isSelectedProfile = (m_ProfileList.SelectedItems.Count > 0);
            // With no selection, SelectedItems[0] throws. The catch lets control fall through to
            // the general rule, which then disables all four buttons.
            try
            {
                if (((ProfileControlItem)(m_ProfileList.SelectedItems[0])).m_Setting.SpecificProfile)
                {
                    //Specific profile은 수정할 수 없도록 처리
                    if (isSelectedProfile)
                    {
                        m_LoadProfile.Enabled = true;
                        m_SaveProfile.Enabled = false;
                        m_RemoveProfile.Enabled = false;
                        m_ExportProfile.Enabled = false;
                        return;
                    }
                }
            }
            catch (Exception) { }

            m_LoadProfile.Enabled = isSelectedProfile;
            m_SaveProfile.Enabled = isSelectedProfile;
            m_RemoveProfile.Enabled = isSelectedProfile;
            m_ExportProfile.Enabled = isSelectedProfile;
        }

        private void UpdateExtruder()
        {

            // The tab strip is shown only when the selected device does dual extrusion.
            bool isVisible = GalleDex.IsDualExtrude(HyOptionManager.GetInstance().PrintSetting.SelectedDevice);

            pnlExtruder.Visible = isVisible;

            // Each tab image list holds the focused image at index 0 and the dimmed one at index
            // 1, with keys set in InitializeComponent. The selected tab gets index 0 and black
            // text; the other tab gets index 1 and grey #5e5e5e.
            ExtruderLabel1.BackgroundImage = SelectedExtruderNr == "0" ?
                        imageListExt1.Images[0] : imageListExt1.Images[1];
            ExtruderLabel2.BackgroundImage = SelectedExtruderNr == "1" ?
                        imageListExt2.Images[0] : imageListExt2.Images[1];

            ExtruderLabel1.LabelColor = ColorTranslator.FromHtml(SelectedExtruderNr == "0" ? "#000000" : "#5e5e5e");
            ExtruderLabel2.LabelColor = ColorTranslator.FromHtml(SelectedExtruderNr == "1" ? "#000000" : "#5e5e5e");

            HyOptionManager optionManager = HyOptionManager.GetInstance();
            // Both tabs' color swatches are read on every call, whichever tab is selected, from
            // HTML color strings. A missing profile leaves that tab's previous color.
            MaterialProfile profile = optionManager.PrintSetting.MaterialProfile.GetMaterialProfile("0");
            MaterialProfile profile1 = optionManager.PrintSetting.MaterialProfile.GetMaterialProfile("1");
            
            if (profile != null)
            {
                ExtruderLabel1.MaterialColor = ColorTranslator.FromHtml(profile.Color);
            }
            if (profile1 != null)
            {
                ExtruderLabel2.MaterialColor = ColorTranslator.FromHtml(profile1.Color);
            }

        }

        private void On_SizeChanged(object sender, EventArgs e)
        {
            UpdateColumn();
        }

        private void UpdateFilament()
        {
            HyOptionManager optionManager = HyOptionManager.GetInstance();

            // Filament 리스트 업데이트
            m_Combo_Filament.Items.Clear();

            // The combo lists the material names that GetSpecificDeviceProfiles returns for the
            // selected extruder. A null result leaves the combo empty.
            Dictionary<string, MaterialProfile> materialProfile = optionManager.PrintSetting.MaterialProfile.GetSpecificDeviceProfiles(SelectedExtruderNr);
            if (materialProfile != null)
            {
                foreach (var item in materialProfile.Values.ToList())
                {
                    m_Combo_Filament.Items.Add(item.MaterialName);
                }
            }

            // Filament 선택된 Material Label 업데이트
            m_Combo_Filament.SelectedItem =
                optionManager.PrintSetting.GetMaterialType(SelectedExtruderNr);

            // If the current material type is not among the items, the combo stays unselected and
            // the label keeps its previous text.
            if (m_Combo_Filament.SelectedItem != null)
            {
                FilamentLabel.Label = m_Combo_Filament.SelectedItem.ToString();
            }

            // The label is restyled as a left-aligned drop-down face on every call.
            FilamentLabel.BackgroundImage = Resources.option_dropdown_n;
            FilamentLabel.TextAlign = HorizontalAlignment.Left;
            FilamentLabel.Padding = new Padding(5, 0, 0, 0);
            MaterialProfile profile = optionManager.PrintSetting.MaterialProfile.GetMaterialProfile(SelectedExtruderNr);
            if (profile != null)
            {
                FilamentLabel.MaterialColor = ColorTranslator.FromHtml(profile.Color);
            }
            
        }

        private void UpdateFilamentColor()
        {
        }

        /// <summary>
        /// Builds the device combo with one entry per base device id. The device list is sorted
        /// with DeviceSortComapre, and the first name met for each base id supplies the entry;
        /// later names with the same base are skipped. baseDic serves only as a set of ids already
        /// seen. The entry matching the current device's base id is selected, and its nickname is
        /// shown on btnDevice.
        /// </summary>
        private void InitDeviceName()
        {
            m_Combo_Device.Items.Clear();

            HyBaseDeviceID currentBaseId = GalleDex.GetBaseId(HyOptionManager.GetInstance().PrintSetting.SelectedDevice);

            Dictionary<HyBaseDeviceID, bool> baseDic = new Dictionary<HyBaseDeviceID, bool>();
            HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;

            var dic = new SortedDictionary<HyDeviceName, string>(printSetting.DeviceList, new DeviceSortComapre(printSetting.DeviceList.Keys.ToList()));
            IList<HyDeviceName> names = dic.Keys.ToList();
            foreach (var deviceName in names)
            {
                var baseId = GalleDex.GetBaseId(deviceName);
                if (!baseDic.ContainsKey(baseId))
                {
                    var itemName = GalleDex.GetDeviceName(deviceName, true);
                    baseDic.Add(baseId, true);
                    m_Combo_Device.Items.Add(itemName);

                    if (baseId.Equals(currentBaseId))
                    {
                        m_Combo_Device.SelectedItem = itemName;
                        btnDevice.Text = GalleDex.GetDeviceNickName(deviceName);
                    }
                }
            }
        }

        /// <summary>
        /// The combo is rebuilt only while nothing in it is selected. After that, only the
        /// selection and the button text follow the current device.
        /// </summary>
        private void UpdateDeviceName()
        {
            if (m_Combo_Device.SelectedItem == null)
            {
                InitDeviceName();
            }
            HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;
            m_Combo_Device.SelectedItem = GalleDex.GetDeviceName(printSetting.SelectedDevice, true);
            btnDevice.Text = GalleDex.GetDeviceNickName(printSetting.SelectedDevice);
        }

        /// <summary>
        /// The name column takes whatever width the fixed 65 and 70 pixel columns leave. For the
        /// designed list width of 173 that gives 173 - 135 = 38.
        /// </summary>
        private void UpdateColumn()
        {
            if (m_ColumnName == null)
            {
                m_ColumnName = new ColumnHeader();
                m_ColumnName.TextAlign = HorizontalAlignment.Left;
                m_ColumnMachine = new ColumnHeader();
                m_ColumnMachine.TextAlign = HorizontalAlignment.Center;
                m_ColumnMachine.Width = 65;
                m_ColumnMeterial = new ColumnHeader();
                m_ColumnMeterial.TextAlign = HorizontalAlignment.Right;
                m_ColumnMeterial.Width = 70;
            }
            m_ColumnName.Width = m_ProfileList.Width - (m_ColumnMachine.Width + m_ColumnMeterial.Width);
        }

        /// <summary>
        /// Can be called from any thread. When needed, the selection is moved onto the UI thread
        /// through BeginInvoke.
        /// </summary>
        public void SelectItem(string strName)
        {
            m_SelectedItem = null;
            if (m_ProfileList.InvokeRequired)
            {
                BeginInvoke(new Action<string>(_SelectItem), strName);
                return;
            }

            _SelectItem(strName);
        }

        private void _SelectItem(string strName)
        {
            // An empty name leaves the list with no selection; RefreshItem("") relies on this.
            if (string.IsNullOrEmpty(strName))
            {
                return;
            }

            // Find with true matches item Name keys, subitems included. The first match is
            // selected, which raises ItemSelectionChanged.
            ListViewItem[] items = m_ProfileList.Items.Find(strName, true);
            if (items != null && items.Length > 0)
            {
                items[0].Selected = true;
            }
        }

        private void RefreshItem(string strSelectedName)
        {
            if (m_ProfileList.InvokeRequired)
            {
                BeginInvoke(new Action<string>(_RefreshItem), strSelectedName);
                return;
            }
            _RefreshItem(strSelectedName);
        }

        /// <summary>
        /// Rebuilds the whole list: columns are added again, specific profiles load before user
        /// profiles, and the saved name is reselected. The view is then updated, followed by the
        /// button states. Exceptions are swallowed, so the list stays as far as the rebuild got.
        /// </summary>
        private void _RefreshItem(string strSelectedName)
        {
            try
            {
                m_ProfileList.BeginUpdate();
                m_ProfileList.Columns.Clear();
                m_ProfileList.Items.Clear();
                m_ProfileList.Columns.Add(m_ColumnName);
                m_ProfileList.Columns.Add(m_ColumnMachine);
                m_ProfileList.Columns.Add(m_ColumnMeterial);

                LoadSpecificProfileListItem();
                LoadUserProfileListItem();

                // Selecting here raises ItemSelectionChanged, which also calls UpdateProfileView.
                // The explicit call below covers the case where nothing gets selected.
                SelectItem(strSelectedName);
                UpdateProfileView();
                m_ProfileList.EndUpdate();

                // Runs after EndUpdate, so the button states reflect the final selection.
                UpdateProfileEditControl();

            }
            catch (Exception) { }

        }

        private void AddItem(ProfileControlItem item)
        {
            if (m_ProfileList.InvokeRequired)
            {
                BeginInvoke(new Action<ProfileControlItem>(_AddItem), item);
                return;
            }

            _AddItem(item);
        }

        /// <summary>
        /// Scans the list linearly for an entry that already has the same Name.
        /// </summary>
        private void _AddItem(ProfileControlItem newItem)
        {
            var isSame = false;
            foreach (var existItem in m_ProfileList.Items)
            {
                if (((ProfileControlItem)existItem).Name == newItem.Name)
                {
                    isSame = true;
                    break;
                }
            }
            if (isSame)
            {
                var path = newItem.FilePath;
                // Only the list entry is renamed; no file is moved on disk. For example, a path of
                // ...\abc.psf becomes the name abc(1).psf; the path stays. Name comparison is exact and
                // case-sensitive, and specific profiles are added before user profiles, so it is
                // the user profile that gets the suffix.
                newItem.Name = $"{Path.GetFileNameWithoutExtension(path)}(1).psf";
                newItem.Text = newItem.Name;
            }
            m_ProfileList.Items.Add(newItem);
        }

        /// <summary>
        /// Both combo handlers are detached while the device and filament combos are filled from
        /// the current settings, so filling them loads nothing and changes no device. Then the list
        /// is built and the saved profile reselected.
        /// </summary>
        private void On_Load(object sender, EventArgs e)
        {
            UpdateColumn();
            UnregisterEventMaterialChanged();
            UnregisterEventDeviceChanged();

            UpdateDeviceName();
            UpdateFilament();
            UpdateExtruder();

            RegisterEventDeviceChanged();
            RegisterEventMaterialChanged();

            RefreshItem(Settings.Default.Print_Option_ProfileName);
        }

        // Hides Control.Refresh, so the list reloads only when the program asks: Mono calls Control.Refresh
        // itself while a message box is open, which cleared the selection LoadUserProfile reads.
        public new void Refresh()
        {
            RefreshItem(Settings.Default.Print_Option_ProfileName);
        }

        /// <summary>
        /// When SelectedItem is null, for instance while UpdateFilament clears the items, seleDev
        /// falls back to curDev and nothing is loaded.
        /// </summary>
        private void On_Filament_SelectedIndexChanged(object sender, EventArgs e)
        {
            string curDev = HyOptionManager.GetInstance().PrintSetting.GetMaterialType(SelectedExtruderNr);
            string seleDev = curDev;
            if (m_Combo_Filament.SelectedItem != null)
            {
                seleDev = m_Combo_Filament.SelectedItem.ToString();
            }

            if (!curDev.Equals(seleDev))
            {
                HyOptionManager.GetInstance().LoadMaterial(SelectedExtruderNr, seleDev); // 첫번째 재료
                // Default values are reloaded after the main material, and again after the
                // optional support material.
                HyJsonSettingManager.GetInstance().LoadDefaultValue();


                // On a dual-extruder setup, picking a material for extruder 0 also loads its
                // matching support material into extruder 1. A pick for extruder 1 leaves extruder
                // 0 as it is.
                if (HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER && SelectedExtruderNr.Equals("0"))
                {
                    HyOptionManager.GetInstance().LoadMaterial("1", GalleDex.GetSupportMaterialType(seleDev)); // support 재료
                }

                // Notifying rebuilds the list and refills the combo with the new material
                // selected. That selection now equals the current type, so this handler does not
                // load again.
                NotifyBasePrintOptionChanged();
                HyJsonSettingManager.GetInstance().LoadDefaultValue();
            }
        }

        /// <summary>
        /// A device change always returns to extruder 0, which raises the extruder event. A change
        /// request is sent only when the combo's device differs from the current one. In every case
        /// the saved profile name is cleared and the list is rebuilt with no selection.
        /// </summary>
        private void On_Device_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedExtruderNr = "0";
            string curDev = GalleDex.GetDeviceName(HyOptionManager.GetInstance().PrintSetting.SelectedDevice, false);
            string seleDev = curDev;
            if (m_Combo_Device.SelectedItem != null)
            {
                // The combo holds the display form from GetDeviceName(..., true).
                // SeparateDeviceName turns it into the string compared against curDev, which uses
                // the false form.
                seleDev = GalleDex.SeparateDeviceName(m_Combo_Device.SelectedItem.ToString());
            }

            if (!curDev.Equals(seleDev))
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REQ_DEVICE_CHANGE, seleDev, true);

            }

            Settings.Default.Print_Option_ProfileName = "";
            Settings.Default.Save();
            RefreshItem(Settings.Default.Print_Option_ProfileName);
        }

        /// <summary>
        /// Raises the option-changed event first and then the hiding Refresh. Listeners therefore
        /// see the new options before the list is rebuilt and the saved name reselected.
        /// </summary>
        public void NotifyBasePrintOptionChanged()
        {
            On_UserProfile_OptionChanged?.Invoke();

            Refresh();
        }

        public void NotifyExtruderSelectionChanged()
        {
            On_SelectionExtruder_Changed?.Invoke(SelectedExtruderNr);
        }

        private void On_RemoveProfile_Click(object sender, EventArgs e)
        {
            // With nothing selected, no file is touched; an information message is sent as a
            // command instead.
            if (m_ProfileList.SelectedItems.Count > 0)
            {
                if (HyCommomMessageBox.ShowNormalMessageBox(MessageBoxIcon.Warning, "Remove profile",
                        HyLanguageManager.GetInstance().GetText("lblRemoveProfileMessage"), MessageBoxButtons.YesNo, true) ==
                    DialogResult.Yes)
                {
                    ProfileControlItem selectedItem =
                        m_ProfileList.SelectedItems[0] as ProfileControlItem;
                    File.Delete(selectedItem.FilePath);
                    // The list is rebuilt with no selection before the saved name is cleared. The
                    // notify below rebuilds it again using the name, which may by then be cleared.
                    RefreshItem(""); // 가장 처음에 있는 것으로 
                    if (Settings.Default.Print_Option_ProfileName == selectedItem.Name)
                    {
                        Settings.Default.Print_Option_ProfileName = "";
                        Settings.Default.Save();
                    }
                    // Options are reloaded once the file and possibly the saved name are gone, and
                    // then listeners are notified.
                    HyOptionManager.GetInstance().ReloadOption(false);
                    NotifyBasePrintOptionChanged();
                }
                return;
            }

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION,
                "There is not selected profile.", DisplayLocation.LEFT_TOP, 1000);
        }

        /// <summary>
        /// Creates a profile from the current settings. The input defaults to "new profile", and
        /// characters invalid in file names are removed, so "a/b" becomes "ab". GetUserProfilePath
        /// then picks a free file name.
        /// </summary>
        private void On_AddProfile_Click(object sender, EventArgs e)
        {
            var userInput = "new profile";
            string title = HyLanguageManager.GetInstance().GetText("lblUserProfileAddProfileTitle");
            string prompt = HyLanguageManager.GetInstance().GetText("lblUserProfileAddProfilePrompt");
            DialogResult ret = HyCommomMessageBox.ShowInputMessageBox(title, prompt, ref userInput);
            if (DialogResult.OK == ret)
            {
                userInput = Path.GetInvalidFileNameChars().Aggregate(userInput, (current, c) => current.Replace(c.ToString(), string.Empty));
                string filepath = GetUserProfilePath(userInput);

                // 현재 설정을 user profile 에 저장
                HyOptionManager.GetInstance().Current.SaveToUserProfile(filepath);
                // Uses an empty group, like the other user profiles. Its Name becomes the saved
                // profile name before the item is added and selected.
                ProfileControlItem addedProfile = new ProfileControlItem(filepath, "");
                Settings.Default.Print_Option_ProfileName = addedProfile.Name;
                Settings.Default.Save();
                AddItem(addedProfile);
                SelectItem(addedProfile.Name);
            }
        }

        /// <summary>
        /// Returns the first free path in the user profile folder. For "abc" it tries abc.psf, then
        /// abc(1).psf, abc(2).psf and so on.
        /// </summary>
        private String GetUserProfilePath(String fileName)
        {
            int fileCount = 1;
            String slash = ".psf";
            String path = HyGeneralOptionManager.GetInstance().GeneralOption.UserProfilePath;
            var destPath = Path.Combine(path, fileName + slash);
            while (File.Exists(destPath))
            {
                String fileName2 = String.Format("{0}({1})", fileName, fileCount++);
                destPath = Path.Combine(path, fileName2 + slash);
            }
            return destPath;
        }

        private void LoadUserProfile()
        {
            if (m_ProfileList.SelectedItems.Count > 0)
            {
                m_SelectedItem = m_ProfileList.SelectedItems[0] as ProfileControlItem;

                if (HyCommomMessageBox.ShowNormalMessageBox(MessageBoxIcon.Information, "Load profile",
                        HyLanguageManager.GetInstance().GetText("lblLoadProfileMessage"), MessageBoxButtons.YesNo, true) ==
                    DialogResult.Yes)
                {
                    HyDefFdmPrint setting = m_SelectedItem.m_Setting;
                    // A specific profile is merged into the current extruder's settings only,
                    // leaving device and material selection as they are. A user profile switches
                    // the device when its Machine maps to one and loads options by the file name
                    // without extension. It then refreshes the view with the filament handler
                    // detached.
                    if (setting.SpecificProfile)
                    {
                        HyJSonUtil.MergeSpecialSettingProfile(m_SelectedExtruderNr, setting);
                        Settings.Default.Print_Option_ProfileName = m_SelectedItem.Name;
                        Settings.Default.Save();
                    }
                    else
                    {
                        Settings.Default.Print_Option_ProfileName = m_SelectedItem.Name;
                        Settings.Default.Save();
                        ChangeSelectDevice(m_SelectedItem.Machine);

                        HyOptionManager.GetInstance().LoadUserProfileOption(Path.GetFileNameWithoutExtension(m_SelectedItem.FilePath));

                        ChangeMaterialByProfile();
                    }
                    NotifyBasePrintOptionChanged();
                }
            }
        }

        /// <summary>
        /// Scans the specific-settings folder and each of its direct subfolders, but no deeper;
        /// each folder's name becomes the group of its items. A failure to list the folders ends
        /// the scan quietly.
        /// </summary>
        private void LoadSpecificProfileListItem()
        {
            try
            {
                LoadSpecificProfileListItem(HyGeneralOption.INSTALL_PATH_SPECIFIC_SETTINGS);
                var temp = Directory.GetDirectories(HyGeneralOption.INSTALL_PATH_SPECIFIC_SETTINGS);
                foreach (var dirPath in temp)
                {
                    LoadSpecificProfileListItem(dirPath);
                }
            }
            catch (Exception)
            {
            }
        }

        private void LoadSpecificProfileListItem(string directory_path)
        {
            try
            {
                var group = Path.GetFileName(directory_path);
                foreach (string file in Directory.GetFiles(directory_path))
                {
                    // The extension check ignores case, so .PSF files are included. A file that
                    // throws while loading, or that yields a null m_Setting, is skipped.
                    if (Path.GetExtension(file).ToLower().EndsWith("psf"))
                    {
                        ProfileControlItem profile = null;
                        try
                        {
                            profile = new ProfileControlItem(file, group);
                            if (profile.m_Setting != null)
                            {
                                AddItem(profile);
                            }
                        }
                        catch (Exception)
                        {}
                    }
                }
            }
            catch (Exception)
            {}
        }

        private void LoadUserProfileListItem()
        {

            string seleDev = GalleDex.GetDeviceName(HyOptionManager.GetInstance().PrintSetting.SelectedDevice, false);
            string path = HyGeneralOptionManager.GetInstance().GeneralOption.UserProfilePath;
            // Only profiles whose Machine equals the current device name are listed, so switching
            // device changes the visible set. A failure to list the folder reaches _RefreshItem,
            // whose catch ends the rebuild.
            foreach (string file in Directory.GetFiles(path))
            {
                if (Path.GetExtension(file).ToLower().EndsWith("psf"))
                {
                    ProfileControlItem item = null;
                    try
                    {
                        item = new ProfileControlItem(file, "");

                        if(item.Machine == seleDev)
                            AddItem(item);
                    }
                    catch (Exception){ }
                }

            }
        }

        private void ChangeSelectDevice(string device)
        {
            // A device string that maps to HyDeviceName.CURRENT leaves the selected device
            // unchanged.
            HyDeviceName profileDeviceId = StringEnum.GetEnumByStringValue(device);
            if (profileDeviceId != HyDeviceName.CURRENT)
            {
                HyOptionManager.GetInstance().PrintSetting.SelectedDevice = profileDeviceId;
            }
        }

        /// <summary>
        /// After confirmation, overwrites the selected profile's file with the current settings,
        /// with the profile name formatted into the message. For specific profiles this path is cut
        /// off by UpdateProfileEditControl, which disables Save.
        /// </summary>
        private void SaveUserProfile()
        {
            if (m_ProfileList.SelectedItems.Count > 0)
            {
                m_SelectedItem = m_ProfileList.SelectedItems[0] as ProfileControlItem;

                var strConfirmMsg = HyLanguageManager.GetInstance().GetText("lblSaveProfileMessage");
                var strTitle = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE_SAVE");
                if (HyCommomMessageBox.ShowNormalMessageBox(MessageBoxIcon.Question,
                    strTitle,
                    string.Format(strConfirmMsg, m_SelectedItem.Name),
                    MessageBoxButtons.YesNo, true) == DialogResult.Yes)
                {
                    Settings.Default.Print_Option_ProfileName = m_SelectedItem.Name;
                    Settings.Default.Save();
                    HyOptionManager.GetInstance().Current.SaveToUserProfile(m_SelectedItem.FilePath);
                    NotifyBasePrintOptionChanged();
                }
            }
        }

        private void On_SaveProfile_Click(object sender, EventArgs e)
        {
            SaveUserProfile();
        }

        private void On_LoadProfile_Click(object sender, EventArgs e)
        {
            LoadUserProfile();
        }

        private void On_ImportProfile_Click(object sender, EventArgs e)
        {
            ImportProfile();
        }

        private void On_ExportProfile_Click(object sender, EventArgs e)
        {
            ExportProfile();
        }

        public void RegisterEventMaterialChanged()
        {
            m_Combo_Filament.SelectedIndexChanged += On_Filament_SelectedIndexChanged; 
        }

        public void UnregisterEventMaterialChanged()
        {
            m_Combo_Filament.SelectedIndexChanged -= On_Filament_SelectedIndexChanged;
        }

        public void RegisterEventDeviceChanged()
        {
            m_Combo_Device.SelectedIndexChanged += On_Device_SelectedIndexChanged;
        }

        public void UnregisterEventDeviceChanged()
        {
            m_Combo_Device.SelectedIndexChanged -= On_Device_SelectedIndexChanged;
        }

        /// <summary>
        /// With the filament handler detached, UpdateFilament can set the combo to the profile's
        /// material without that choice loading the material again and resetting defaults.
        /// </summary>
        private void ChangeMaterialByProfile()
        {
            UnregisterEventMaterialChanged();
            UpdateProfileView();
            RegisterEventMaterialChanged();
        }

        /// <summary>
        /// Unlike ChangeMaterialByProfile, this leaves the handler attached. The refilled selection
        /// equals the current material type, so no load follows.
        /// </summary>
        private void ChangeMaterialByExtruder()
        {
            UpdateProfileView();
        }

        /// <summary>
        /// Copies the selected profile file unchanged to the chosen path, overwriting any existing
        /// file. The default file name is the list Name, which may carry a (1) suffix from
        /// _AddItem.
        /// </summary>
        private void ExportProfile()
        {
            if (m_ProfileList.SelectedItems.Count == 0)
            {
                return;
            }

            ProfileControlItem selectedItem = m_ProfileList.SelectedItems[0] as ProfileControlItem;

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Title = "Select export file path";
            fileDialog.Filter = "Profile file(*.psf)|*.psf";
            fileDialog.DefaultExt = "psf";
            fileDialog.FileName = selectedItem.Name;

            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            File.Copy(selectedItem.FilePath, fileDialog.FileName, true);
            MessageBox.Show("Complete export psf file");
        }

        private void ImportProfile()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "Select profile file";
            fileDialog.Multiselect = false;
            fileDialog.Filter = "Profile file(*.psf)|*.psf";
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The destination is picked before the source is parsed. A list item is added only
            // when LoadSettingProfile returns true.
            var destPath = GetDestFilePath(fileDialog.FileName);
            var sourceProfile = HyJSonUtil.LoadJsonSettings(fileDialog.FileName);
            if (LoadSettingProfile(sourceProfile, fileDialog.FileName, destPath))
            {
                var item = new ProfileControlItem(destPath, "");
                AddItem(item);
            }
        }

        /// <summary>
        /// Copies the file into the user folder first, then compares the profile's Id with the
        /// current settings' Id as HyDeviceName values. On a mismatch, a warning names the
        /// profile's device and false is returned, so the caller adds no list item.
        /// </summary>
        private bool LoadSettingProfile(HyDefFdmPrint sourceProfile, string filePath, string destPath)
        {
            File.Copy(filePath, destPath);

            HyDeviceName profileDeviceId = StringEnum.GetEnumByStringValue(sourceProfile.Id);
            HyDeviceName currentDeviceId = StringEnum.GetEnumByStringValue(HyJsonSettingManager.GetInstance().AllSetting.Id);
            if (!profileDeviceId.Equals(currentDeviceId))
            {
                var errMsg = String.Format(
                    HyLanguageManager.GetInstance().GetText("MSG_DIFFERENT_DEVICE"),
                    profileDeviceId.ToString());
                HyCommomMessageBox.ShowNormalMessageBox(MessageBoxIcon.Warning, "Warning", errMsg
                    , MessageBoxButtons.OK, true);
                return false;
            }


            return true;
        }

        private bool LoadSpecificSettingProfile(HyDefFdmPrint sourceProfile, string filePath, string destPath)
        {
            return true;
        }


        /// <summary>
        /// Picks a free path for an import. For abc.psf it tries abc.psf, then abc_1.psf, abc_2.psf
        /// and so on. Unlike GetUserProfilePath, it joins the path with a backslash and uses an
        /// underscore suffix.
        /// </summary>
        private string GetDestFilePath(String selectedFileName)
        {
            var fileName = Path.GetFileNameWithoutExtension(selectedFileName);
            var destPath = "";
            String path = HyGeneralOptionManager.GetInstance().GeneralOption.UserProfilePath;
            var counter = 0;
            while (true)
            {
                destPath = path + @"\" + (counter == 0 ? fileName : fileName + @"_" + counter) + @".psf";
                if (File.Exists(destPath))
                {
                    counter++;
                    continue;
                }
                break;
            }
            return destPath;
        }
    }
}

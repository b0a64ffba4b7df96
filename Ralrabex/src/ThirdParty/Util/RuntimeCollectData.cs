/*
 * Captures a snapshot of the running application into a CubiDump folder under the temp directory,
 * and restores such a snapshot from an extracted folder. RuntimeCollectData drives both
 * directions. CollectCurrentState first has RuntimeEnvironment record machine and process details
 * and copy the application folder, document subfolders, reference files and a window image. It
 * then has RuntimeVariables serialize the 3D print models and the output window text. LoadFromPath
 * reads Environment.dat back and hands the SerializedData and DebugString subfolders to
 * RuntimeVariables. Both paths report progress through the sender, so sender must be a
 * BackgroundWorker that reports progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.ComponentModel;

using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore;
using Ralrabex.UIs;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// Holds the two collectors between calls. The progress numbers are set so that a collect run
    /// climbs 10, 20, 25, 30, 50, 55 and a load run climbs 30, 60, 70.
    /// </summary>
    public class RuntimeCollectData
    {
        /// <summary>
        /// Writer and comment from the last CollectCurrentState call; the same values also go into
        /// the environment data written to disk.
        /// </summary>
        private string m_strWriter = string.Empty;
        private string m_strComment = string.Empty;
        /// <summary>
        /// Created fresh by each CollectCurrentState, or on demand by LoadFromPath when no collect
        /// has happened, so the property returns null before either call.
        /// </summary>
        private RuntimeEnvironment m_Environment = null;
        private RuntimeVariables m_Variables = null;
        public RuntimeEnvironment EnvironmentData { get { return m_Environment; } set { m_Environment = value; } }

        public RuntimeCollectData()
        {
        }

        /// <summary>
        /// Saves and restores live application state: the serialized print models and the output
        /// window text. It reads the current 3D context from HyModeManager, so that context must be
        /// an Hy3DControl whenever these methods run.
        /// </summary>
        public class RuntimeVariables
        {
            public RuntimeVariables()
            {

            }

            /// <summary>
            /// Saves the models, then the debug text, reporting 50 and 55. A failed debug-text save
            /// is only logged. An exception from the model save is not caught here and leaves the
            /// method. When the method does return, the result is true.
            /// </summary>
            public bool CollectAllData(Object sender)
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                SavePrint3DModelDatas();
                worker.ReportProgress(50, "3d Data Saved");
                if (!SaveDebugString())
                {
                    HyTrace.WriteLineError("RuntimeEnvironment::SaveDebugString failed");
                }
                worker.ReportProgress(55, "Debug Data Saved");
                return true;
            }

            /// <summary>
            /// Writes each print model of the current view to SerializedData as 3DPrintModel0.data,
            /// 3DPrintModel1.data and so on, numbered in enumeration order. Load3dModels later
            /// picks up every file whose path contains 3DPrintModel. The directory is created on
            /// first use.
            /// </summary>
            void SavePrint3DModelDatas()
            {
                string strSerializedFileDir = System.IO.Path.GetTempPath() + "\\CubiDump\\" + "SerializedData" + "\\";
                if (!Directory.Exists(strSerializedFileDir))
                {
                    Directory.CreateDirectory(strSerializedFileDir);
                }
                // If the context is not an Hy3DControl, the cast yields null and the Get3DView
                // call throws.
                Hy3DView view = (HyModeManager.GetInstance().GetContext() as Hy3DControl).Get3DView();
                int iter = 0;
                foreach (Hy3DPrintModel model in view.GetPrintModels(false))
                {
                    CustomSerializer serializer = new CustomSerializer();
                    serializer.SaveObjectToFile<Hy3DPrintModel>(model, strSerializedFileDir + "3DPrintModel" + iter.ToString() + ".data");                    
                    iter++;
                }
            }

            /// <summary>
            /// Serializes the whole Hy3DControl to SerializedData\Hy3DControl.data; any exception
            /// is logged and turned into false.
            /// </summary>
            private bool Save3dData()
            {
                try
                {
                    string strSerializedFileDir = System.IO.Path.GetTempPath() + "\\CubiDump\\" + "SerializedData" + "\\";
                    if (!Directory.Exists(strSerializedFileDir))
                    {
                        Directory.CreateDirectory(strSerializedFileDir);
                    }
                    Ralrabex.ThirdParty.Platform.WinUtil.SaveSerializableRuntimeData<Hy3DControl>(HyModeManager.GetInstance().GetContext() as Hy3DControl, strSerializedFileDir + "Hy3DControl.data");
                }
		        catch (Exception e)
		        {
                    HyTrace.WriteLineError(e.Message);
			        return false;
		        }
                return true;
            }

            /// <summary>
            /// Copies the text of the HyFrmOutput editor into DebugString\HyTrace.txt, the file
            /// LoadDebugString reads back. The editor lookup happens before the try, so a missing
            /// or differently typed editor throws to the caller instead of returning false.
            /// </summary>
            private bool SaveDebugString()
            {
                string strSerializedFileDir = System.IO.Path.GetTempPath() + "\\CubiDump\\" + "DebugString";
                if (!Directory.Exists(strSerializedFileDir))
                {
                    Directory.CreateDirectory(strSerializedFileDir);
                }
                String strText = (Ralrabex.UICore.HyFormEditorManager.GetInstance().GetEditor("HyFrmOutput") as HyFrmOutput).GetTextData();
                
                FileStream   fs = null;
                StreamWriter sw = null;
                try
                {
                    // FileMode.CreateNew throws an IOException when HyTrace.txt already exists
                    // from an earlier collect. That lands in the catch and returns false, and the
                    // existing file is left as it was.
                    fs = new System.IO.FileStream(strSerializedFileDir + "\\HyTrace.txt", System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, System.IO.FileShare.None);
                    sw = new System.IO.StreamWriter(fs);
                    sw.Write(strText);
                    sw.Close();
                    fs.Close();
                }
                catch (Exception e)
                {
                    // Either stream may be null, depending on which constructor threw, so each is
                    // closed only if it was created.
                    if (sw != null)
                        sw.Close();
                    if (fs != null)
                        fs.Close();
                    HyTrace.WriteLineError(e.Message);
                    return false;
                }                
                return true;
            }

            /// <summary>
            /// Restores models and debug text from an extracted snapshot laid out like CubiDump,
            /// with strExtractedPath\SerializedData and strExtractedPath\DebugString. A failure in
            /// either step is logged, and the method still reports 60 and 70 and returns true.
            /// </summary>
            public bool Load(Object sender, string strExtractedPath)
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                // The DebugString folder ends with a separator because LoadDebugString appends
                // HyTrace.txt directly. For C:\x it reads C:\x\DebugString\HyTrace.txt.
                string strSerializedFileDir = strExtractedPath + "\\" + "SerializedData" + "\\";
                string strDebugStringFileDir = strExtractedPath + "\\" + "DebugString" + "\\";
                if (!Load3dModels(strSerializedFileDir))
                {
                    HyTrace.WriteLineError("RuntimeEnvironment::Load3dModels failed");
                }
                worker.ReportProgress(60, "3d Data Deserialized.");
                if (!LoadDebugString(strDebugStringFileDir))
                {
                    HyTrace.WriteLineError("RuntimeEnvironment::LoadDebugString failed");
                }
                worker.ReportProgress(70, "Debug Data Deserialized.");
                return true;
            }

            /// <summary>
            /// Reads each manager singleton back from the file name SaveManagers writes it under,
            /// passing the current instance by ref to WinUtil.LoadSerializedFile. The names must
            /// match exactly; for example, print settings use HyPrintSettingManager.data. The
            /// folder path must end with a separator, since names are appended directly.
            /// </summary>
            private bool LoadManagers(string strSerializeDataFolder)
            {
                try
                {
                    // An empty or missing folder returns false before any instance is loaded.
                    if (string.IsNullOrEmpty(strSerializeDataFolder))
                        return false;
                    if (!Directory.Exists(strSerializeDataFolder))
                        return false;
                    HyHistoryManager hisManager = HyHistoryManager.GetInstance();
                    HyPrintSetting printsettingManager = HyOptionManager.GetInstance().PrintSetting;
                    HyLanguageManager langManager = HyLanguageManager.GetInstance();
                    HyLayerControlManager layerManager = HyLayerControlManager.GetInstance();
                    HyDatabaseManager dbManager = HyDatabaseManager.GetInstance();
                    HyCommandManager cmdManager = HyCommandManager.GetInstance();
                    HySliceManager sliceManager = HySliceManager.GetInstance();
                    HyStatusManager statusManager = HyStatusManager.GetInstance();
                    HySupportManager supportManager = HySupportManager.GetInstance();
                    HyModeManager modeManager = HyModeManager.GetInstance();
                    HyStageManager stageManager = HyStageManager.GetInstance();
                    HyValue hyvalue = HyValue.GetInstance();
                    WinUtil.LoadSerializedFile<HyHistoryManager>(strSerializeDataFolder + "HyHistoryManager.data", ref hisManager);
                    WinUtil.LoadSerializedFile<HyPrintSetting>(strSerializeDataFolder + "HyPrintSettingManager.data", ref printsettingManager);
                    WinUtil.LoadSerializedFile<HyLanguageManager>(strSerializeDataFolder + "HyLanguageManager.data", ref langManager);
                    WinUtil.LoadSerializedFile<HyLayerControlManager>(strSerializeDataFolder + "HyLayerControlManager.data", ref layerManager);
                    WinUtil.LoadSerializedFile<HyDatabaseManager>(strSerializeDataFolder + "HyDatabaseManager.data", ref dbManager);
                    WinUtil.LoadSerializedFile<HyCommandManager>(strSerializeDataFolder + "HyCommandManager.data", ref cmdManager);
                    WinUtil.LoadSerializedFile<HySliceManager>(strSerializeDataFolder + "HySliceManager.data", ref sliceManager);
                    WinUtil.LoadSerializedFile<HyStatusManager>(strSerializeDataFolder + "HyStatusManager.data", ref statusManager);
                    WinUtil.LoadSerializedFile<HySupportManager>(strSerializeDataFolder + "HySupportManager.data", ref supportManager);
                    WinUtil.LoadSerializedFile<HyModeManager>(strSerializeDataFolder + "HyModeManager.data", ref modeManager);
                    WinUtil.LoadSerializedFile<HyStageManager>(strSerializeDataFolder + "HyStageManager.data", ref stageManager);
                    WinUtil.LoadSerializedFile<HyValue>(strSerializeDataFolder + "HyValue.data", ref hyvalue);
                }
                catch(Exception e)
                {
                    HyTrace.WriteLineError(e.Message);
                    return false;
                }

                return true;
            }

            private bool Load3dData(string strSerializedFileDir)
            { 
                return true;
            }

            /// <summary>
            /// Replaces the view's content with the models stored in the snapshot. It first gives
            /// HyRuntimeCollectUtil an empty m_Models list, then removes every current print model
            /// and the raft. For each file whose path contains 3DPrintModel, it adds a blank
            /// Hy3DPrintModel to the view and deserializes the file into it. Any exception is
            /// logged and returns false, leaving in the view the models added so far.
            /// </summary>
            private bool Load3dModels(string strSerializedFileDir)
            {
                try
                {
                    HyRuntimeCollectUtil.m_Models = new List<SerializeItem>();
                    Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                    Hy3DView view = control.Get3DView();
                    // The raft is cleared only when the view returned a model list.
                    if (view.GetPrintModels(false) != null)
                    {
                        foreach (Hy3DPrintModel model in view.GetPrintModels(false))
                        {
                            view.RemovePrintModel(model);
                        }
                        if(view.GetRaft() != null)
                        {
                            view.SetRaft(null);
                        }
                    }
                    // Files are taken in the order Directory.GetFiles returns them, and each
                    // restored model is appended to the end of the view's list.
                    string[] files = Directory.GetFiles(strSerializedFileDir);
                    foreach (string file in files)
                    {
                        if(file.Contains("3DPrintModel"))
                        {                            
                            // The model is added to the view before loading because the serializer
                            // is handed the last entry of GetPrintModels after AddModel, not this
                            // local variable.
                            Hy3DPrintModel model = new Hy3DPrintModel(control, "unknown_printModel", 0);
                            model.InitializeForSerialize();
                            view.AddModel(model);
                            CustomSerializer serializer = new CustomSerializer();
                            serializer.LoadObjectFromFile<Hy3DPrintModel>(view.GetPrintModels(false)[view.GetPrintModels(false).Count-1], file);                            
                        }
                    }
                }
                catch (Exception e)
                {
                    HyTrace.WriteLineError(e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Reads HyTrace.txt from the extracted DebugString folder and puts its text into the
            /// HyFrmOutput editor. A missing file, or an editor that is absent or not an
            /// HyFrmOutput, ends in the catch. The catch closes any open stream, logs the error and
            /// returns false.
            /// </summary>
            private bool LoadDebugString(string strDebugStringFileDir)
            {
                FileStream fs = null;
                StreamReader sr = null;
                try
                {
                    string strFileDir = strDebugStringFileDir + "HyTrace.txt";
                    string strText = string.Empty;
                    fs = new System.IO.FileStream(strFileDir, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                    sr = new System.IO.StreamReader(fs);
                    strText = sr.ReadToEnd();
                    sr.Close();
                    fs.Close();
                    (Ralrabex.UICore.HyFormEditorManager.GetInstance().GetEditor("HyFrmOutput") as HyFrmOutput).SetTextData(strText);
                }
                catch (Exception e)
                {
                    if (sr != null)
                        sr.Close();
                    if (fs != null)
                        fs.Close();
                    HyTrace.WriteLineError(e.Message);
                    return false;
                }
    
                return true;
            }

            /// <summary>
            /// Serializes each manager singleton and HyValue into SerializedData under the file
            /// names LoadManagers reads, so both lists have to change together. There is no try
            /// block, so a failed write throws to the caller.
            /// </summary>
            private bool SaveManagers()
            {
                string strSerializedFileDir = System.IO.Path.GetTempPath() + "\\CubiDump\\" + "SerializedData" + "\\";
                if (!Directory.Exists(strSerializedFileDir))
                {
                    Directory.CreateDirectory(strSerializedFileDir);
                }
                WinUtil.SaveSerializableRuntimeData<HyHistoryManager>(HyHistoryManager.GetInstance(), strSerializedFileDir + "HyHistoryManager.data");
                WinUtil.SaveSerializableRuntimeData<HyPrintSetting>(HyOptionManager.GetInstance().PrintSetting, strSerializedFileDir + "HyPrintSettingManager.data");
                WinUtil.SaveSerializableRuntimeData<HyLanguageManager>(HyLanguageManager.GetInstance(), strSerializedFileDir + "HyLanguageManager.data");
                WinUtil.SaveSerializableRuntimeData<HyLayerControlManager>(HyLayerControlManager.GetInstance(), strSerializedFileDir + "HyLayerControlManager.data");
                WinUtil.SaveSerializableRuntimeData<HyDatabaseManager>(HyDatabaseManager.GetInstance(), strSerializedFileDir + "HyDatabaseManager.data");
                WinUtil.SaveSerializableRuntimeData<HyCommandManager>(HyCommandManager.GetInstance(), strSerializedFileDir + "HyCommandManager.data");
                WinUtil.SaveSerializableRuntimeData<HySliceManager>(HySliceManager.GetInstance(), strSerializedFileDir + "HySliceManager.data");
                WinUtil.SaveSerializableRuntimeData<HyStatusManager>(HyStatusManager.GetInstance(), strSerializedFileDir + "HyStatusManager.data");
                WinUtil.SaveSerializableRuntimeData<HySupportManager>(HySupportManager.GetInstance(), strSerializedFileDir + "HySupportManager.data");
                WinUtil.SaveSerializableRuntimeData<HyModeManager>(HyModeManager.GetInstance(), strSerializedFileDir + "HyModeManager.data");
                WinUtil.SaveSerializableRuntimeData<HyStageManager>(HyStageManager.GetInstance(), strSerializedFileDir + "HyStageManager.data");
                WinUtil.SaveSerializableRuntimeData<HyValue>(HyValue.GetInstance(), strSerializedFileDir + "HyValue.data");
                return true;
            }
        }

        /// <summary>
        /// Builds a new snapshot in CubiDump. The environment is collected first, reporting up to
        /// 30, then the runtime variables, reporting 50 and 55. Earlier collectors are discarded.
        /// Step failures are logged inside the collectors and the method returns true, but any
        /// exception the collectors let through reaches the caller.
        /// </summary>
        public bool CollectCurrentState(Object sender, string strWriterName, string strComment, Bitmap bmpImage)
        {
            m_strWriter = strWriterName;
            m_strComment = strComment;
            m_Environment = new RuntimeEnvironment();
            m_Environment.CollectAllData(sender, bmpImage, strWriterName, strComment);
            m_Variables = new RuntimeVariables();
            m_Variables.CollectAllData(sender);
            return true;
        }

        /// <summary>
        /// Restores a snapshot extracted to strExtractedPath. Environment\Environment.dat is
        /// deserialized by ref into the environment's m_data and progress 30 is reported;
        /// RuntimeVariables.Load then handles models and debug text. An exception anywhere,
        /// including one caused by a sender that is not a BackgroundWorker, is logged and returns
        /// false. A failed step inside Load does not change the result.
        /// </summary>
        public bool LoadFromPath(Object sender, string strExtractedPath)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                string strEnvironmentDataDir = strExtractedPath + "\\" + "Environment"+"\\";
                // Existing collectors are reused, so a load after a collect replaces the collected
                // environment data.
                if (m_Environment == null) m_Environment = new RuntimeEnvironment();
                WinUtil.LoadSerializedFile<RuntimeEnvironmentData>(strEnvironmentDataDir + "Environment.dat", ref m_Environment.m_data);
                worker.ReportProgress(30, "DeSerialized Environment Data.");
                if (m_Variables == null) m_Variables = new RuntimeVariables();
                m_Variables.Load(sender, strExtractedPath);
            }
	        catch (Exception e)
	        {
                HyTrace.WriteLineError(e.Message);
		        return false;
	        }
            return true;
        }

        /// <summary>
        /// Serializable record of the machine and process details written to Environment.dat;
        /// Collect fills every field.
        /// </summary>
        [Serializable]
        public class RuntimeEnvironmentData
        {
            public string m_strWriterName = string.Empty;
            public string m_strComment = string.Empty;
            public string m_strUserName = string.Empty;
            public string[] m_arstrCommandLineArgs = null;
            public string m_strCurrentDirectory = string.Empty;
            public string[] m_arstrSpecialFolderList = null;
            public string m_strMachineName = string.Empty;
            public string m_strCLRVersion = string.Empty;
            public string m_strOSVersion = string.Empty;
            public bool m_bIs64bitOs = false;
            /// <summary>
            /// Starts at construction time; Collect overwrites it with the moment of collection.
            /// </summary>
            public DateTime m_nReportTime = DateTime.Now;
            /// <summary>
            /// Bytes taken from Environment.WorkingSet at collection time.
            /// </summary>
            public long m_lAssignedPhysicalMemory = 0L;
            public int m_nPageSize = 0;
            public RuntimeEnvironmentData()
            {
            }
        }

        /// <summary>
        /// Gathers machine details and copies files into the CubiDump subfolders Environment,
        /// Application, Document and ReferenceFile. m_data is the record these steps share, and
        /// LoadFromPath refills it.
        /// </summary>
        public class RuntimeEnvironment
        {
            public RuntimeEnvironmentData m_data = null;

            public RuntimeEnvironment()
            {
                m_data = new RuntimeEnvironmentData();
            }

            /// <summary>
            /// Runs the four steps in order and reports 10, 20, 25 and 30 after each. A step that
            /// returns false is logged and the next step still runs. Collect goes first because
            /// BackupRuntimeBinary copies from the directory that Collect records.
            /// </summary>
            public void CollectAllData(Object sender, Bitmap bmpImage, string strWriterName, string strComment)
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                if (!Collect(strWriterName, strComment))
                {
                    HyTrace.WriteLineError("RuntimeEnvironment::Collect failed");
                }
                worker.ReportProgress(10, "Saved Running Environment");
                if (!BackupRuntimeBinary())
                {
                    HyTrace.WriteLineError("RuntimeEnvironment::BackupRuntimeBinary failed");
                }
                worker.ReportProgress(20, "Saved Runtime Binary Files");
                if (!BackupMyDocumentFolder())
                {
                    HyTrace.WriteLineError("RuntimeEnvironment::BackupMyDocumentFolder failed");
                }
                worker.ReportProgress(25, "Saved Document Folder Files");
                if (!BackupLoadedData(bmpImage))
                {
                    HyTrace.WriteLineError("RuntimeEnvironment::BackupLoadedData failed");
                }
                worker.ReportProgress(30, "Saved Loaded Model Files");
            }

            /// <summary>
            /// Fills m_data from the Environment and Application classes, then serializes it to
            /// CubiDump\Environment\Environment.dat, the same relative path LoadFromPath reads in
            /// an extracted snapshot. Any exception is logged and returns false; fields set before
            /// the throw keep their new values.
            /// </summary>
            public bool Collect(string strWriterName, string strComment)
            {
                try
                {
                    m_data.m_strWriterName = strWriterName;
                    m_data.m_strComment = strComment;
                    // Four fixed slots: 0 Documents, 1 roaming application data, 2 desktop, 3
                    // Start menu.
                    m_data.m_arstrSpecialFolderList = new string[4];
                    m_data.m_arstrSpecialFolderList[0] = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    m_data.m_arstrSpecialFolderList[1] = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    m_data.m_arstrSpecialFolderList[2] = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    m_data.m_arstrSpecialFolderList[3] = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
                    m_data.m_strMachineName = Environment.MachineName;
                    m_data.m_strCLRVersion = Environment.Version.ToString();
                    m_data.m_strOSVersion = Environment.OSVersion.ToString();
                    m_data.m_bIs64bitOs = Environment.Is64BitOperatingSystem;
                    m_data.m_arstrCommandLineArgs = Environment.GetCommandLineArgs();
                    // Records the application's startup folder rather than the process working
                    // directory; BackupRuntimeBinary copies this folder.
                    m_data.m_strCurrentDirectory = Application.StartupPath;
                    m_data.m_strUserName = Environment.UserName;
                    m_data.m_lAssignedPhysicalMemory = Environment.WorkingSet;
                    m_data.m_nPageSize = Environment.SystemPageSize;
                    m_data.m_nReportTime = DateTime.Now;

                    string strHomeDir = System.IO.Path.GetTempPath() + "\\CubiDump\\";
                    string strTempDir = strHomeDir + "Environment" + "\\";
                    if (!Directory.Exists(strTempDir))
                    {
                        Directory.CreateDirectory(strTempDir);
                    }
                    WinUtil.SaveSerializableRuntimeData<Ralrabex.ThirdParty.Util.RuntimeCollectData.RuntimeEnvironmentData>(m_data, strTempDir + "Environment.dat");
                }
	            catch(Exception e)
	            {
                    HyTrace.WriteLineError(e.Message);
		            return false;
	            }
                return true;
            }

            public bool BackupRuntimeBinary()
            {
                string strHomeDir = System.IO.Path.GetTempPath() + "\\CubiDump\\";
                string strTempDir = strHomeDir + "Application" + "\\";
                // If Collect threw before setting the directory, the startup folder is used so the
                // copy still has a source.
                if(string.IsNullOrEmpty(m_data.m_strCurrentDirectory))
                {
                    m_data.m_strCurrentDirectory = Application.StartupPath;
                }
                if (!DirectoryCopy(m_data.m_strCurrentDirectory, strTempDir))
                    return false;
                return true;
            }

            /// <summary>
            /// Copies every subfolder of Documents\Ralrabex 2.5 into CubiDump\Document, each under
            /// its own name. The first subfolder that fails to copy stops the loop and returns
            /// false. Nothing here catches exceptions, so a missing Ralrabex 2.5 folder makes
            /// GetDirectories throw to the caller.
            /// </summary>
            public bool BackupMyDocumentFolder()
            {
                string strHomeDir = System.IO.Path.GetTempPath() + "\\CubiDump\\";
                string strTempDir = strHomeDir + "Document" + "\\";
                if (!Directory.Exists(strTempDir))
                {
                    Directory.CreateDirectory(strTempDir);
                }
                DirectoryInfo info = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"\\"+"Ralrabex 2.5");
                DirectoryInfo[] dirs = info.GetDirectories();
                foreach(DirectoryInfo dir in dirs)
                {
                    // Names are compared upper-cased, so Download and V30 in any letter case are
                    // skipped; the next if runs only inside this one.
                    if(dir.Name.ToUpper() != "DOWNLOAD" && dir.Name.ToUpper() !="V30")
                    if (!DirectoryCopy(dir.FullName, strTempDir + "\\"+ dir.Name))
                        return false;
                }
                return true;
            }

            /// <summary>
            /// Copies every file under strTargetFolder, recursively, to the same relative place
            /// under strDestinationFolder. It skips .msi files and overwrites existing copies. A
            /// missing source returns false. Any IO exception is logged and returns false, and the
            /// files copied so far stay in place.
            /// </summary>
            private bool DirectoryCopy(string strTargetFolder, string strDestinationFolder)
            {
                string strName  = String.Empty, strDestDirName  = String.Empty;
                string[] arstrFilePaths = null;
                if (!Directory.Exists(strTargetFolder))
                    return false;
                try
                {
                    arstrFilePaths = Directory.GetFiles(strTargetFolder, "*.*", SearchOption.AllDirectories);
                    if (arstrFilePaths != null)
                    {
                        FileInfo info = null;
                        foreach (string file in arstrFilePaths)
                        {
                            // Removing the source prefix leaves the relative path with its leading
                            // separator. Source C:\App and file C:\App\bin\a.dll give \bin\a.dll,
                            // so the destination becomes strDestinationFolder followed by
                            // \bin\a.dll.
                            strName = file.Replace(strTargetFolder, "");
                            strDestDirName = strDestinationFolder + strName;
                            info = new FileInfo(strDestDirName);
                            // The extension is checked on the destination name, which keeps the
                            // source file's extension; ToUpper makes the check ignore case.
                            if (info.Extension.ToUpper() == ".MSI")
                                continue;             
                            // Folders are created per copied file, so empty source folders do not
                            // appear in the destination.
                            if (!Directory.Exists(info.DirectoryName))
                            {
                                Directory.CreateDirectory(info.DirectoryName);
                            }
                            File.Copy(file, strDestDirName, true);
                        }
                    }
                }
                catch(Exception e)
                {
                    HyTrace.WriteLineError(e.Message);
		            return false;
                }              
                return true;
            }

            /// <summary>
            /// Copies the files behind the current session into CubiDump\ReferenceFile: each print
            /// model's source file, the selected device file, hm.ini and PrintSetting.ini. It then
            /// saves bmpImage there as MainWindowImage.png. Any exception, including one from a
            /// null bmpImage, is logged and returns false, skipping the remaining steps.
            /// </summary>
            private bool BackupLoadedData(Bitmap bmpImage)
            {
                try
                {
                    string strHomeDir = System.IO.Path.GetTempPath() + "\\CubiDump\\";
                    string strTempDir = strHomeDir + "ReferenceFile" + "\\";
                    string strDir = string.Empty;
                    if (!Directory.Exists(strTempDir))
                    {
                        Directory.CreateDirectory(strTempDir);
                    }
                    Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                    string strFile = string.Empty;
                    FileInfo info = null;
                    foreach (Hy3DPrintModel model in control.Get3DView().GetPrintModels(false))
                    {
                        strFile = model.Filename;
                        if (!string.IsNullOrEmpty(strFile))
                        {
                            if (File.Exists(strFile))
                            {
                                info = new FileInfo(strFile);
                                // This copy does not overwrite. A name already present in
                                // ReferenceFile, from an earlier collect or from two models with
                                // the same file name, throws and ends the method through the
                                // catch.
                                File.Copy(strFile, strTempDir + info.Name);
                            }
                        }
                    }
                    HyPrintSetting setting = HyOptionManager.GetInstance().PrintSetting;
                    // The selected device's entry in DeviceList is treated as a file path and
                    // copied only if that file exists.
                    strFile = setting.DeviceList[setting.SelectedDevice];
                    if (!string.IsNullOrEmpty(strFile))
                    {
                        if (File.Exists(strFile))
                        {
                            info = new FileInfo(strFile);
                            strDir = strTempDir + info.Name;
                            File.Copy(strFile, strDir, true);
                        }
                    }
                    // Fixed paths under Documents\Ralrabex 2.5. Each file is copied only when
                    // present, overwriting an earlier copy.
                    strFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"\\Ralrabex 2.5\\Option\\hm.ini";
                    if (!string.IsNullOrEmpty(strFile))
                    {
                        if (File.Exists(strFile))
                        {
                            info = new FileInfo(strFile);
                            strDir = strTempDir + info.Name;
                            File.Copy(strFile, strDir, true);
                        }
                    }

                    strFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"\\Ralrabex 2.5\\Profile\\PrintSetting\\PrintSetting.ini";
                    if (!string.IsNullOrEmpty(strFile))
                    {
                        if (File.Exists(strFile))
                        {
                            info = new FileInfo(strFile);
                            strDir = strTempDir + info.Name;
                            File.Copy(strFile, strDir, true);
                        }
                    }

                    bmpImage.Save(strTempDir + "MainWindowImage.png", System.Drawing.Imaging.ImageFormat.Png);
                }
		        catch (Exception e)
		        {
                    HyTrace.WriteLineError(e.Message);
			        return false;
		        }
                return true;
            }
        }
    }
}

/*
 * Command keywords and engine states for runtime scripting. Each command value carries its keyword
 * in a StringValue attribute, e.g. HRS_CMD_Run carries "run". The high byte groups the commands: 0
 * for data access, 1 for run control, 2 for script handling, 3 for console appearance, 4 for menu,
 * toolbar and window toggles, and 0xFF for mono mode.
 */
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.ThirdParty.RuntimeScripting
{
    public enum HyRuntimeCommandType
    {
        [StringValue("empty")]
        HRS_CMD_Empty = 0,
        [StringValue("get")]
        HRS_CMD_Get = 1,
        [StringValue("set")]
        HRS_CMD_Set = 2,
        [StringValue("dump")]
        HRS_CMD_Dump = 3,
        /// <summary>
        /// The run-control group starts at 0x100 (256), and the low byte numbers the commands
        /// within the group.
        /// </summary>
        [StringValue("run")]
        HRS_CMD_Run = 256,
        [StringValue("pause")]
        HRS_CMD_Pause = 257,
        [StringValue("stop")]
        HRS_CMD_Stop = 258,
        [StringValue("restart")]
        HRS_CMD_Restart = 259,
        [StringValue("loadscript")]
        HRS_CMD_LoadScript = 512,
        [StringValue("unloadscript")]
        HRS_CMD_UnLoadScript = 513,
        [StringValue("runscript")]
        HRS_CMD_RunScript = 514,
        [StringValue("pausescript")]
        HRS_CMD_PauseScript = 515,
        [StringValue("stopscript")]
        HRS_CMD_StopScript = 516,
        [StringValue("clear")]
        HRS_CMD_Console_Clear = 768,
        [StringValue("backcolor")]
        HRS_CMD_Console_BackColor = 769,
        [StringValue("fontcolor")]
        HRS_CMD_Console_FontColor = 770,
        [StringValue("fontsize")]
        HRS_CMD_Console_FontSize = 771,
        [StringValue("enablemenu")]
        HRS_CMD_Menu_Enable = 1024,
        [StringValue("disablemenu")]
        HRS_CMD_Menu_Disable = 1025,
        [StringValue("enabletoolbarbutton")]
        HRS_CMD_Toolbar_Button_Enable = 1026,
        [StringValue("disabletoolbarbutton")]
        HRS_CMD_Toolbar_Button_Disable = 1027,
        [StringValue("openengineermode")]
        HRS_CMD_Window_Show_EngineerMode = 1028,
        [StringValue("hideengineermode")]
        HRS_CMD_Window_Hide_EngineerMode = 1029,
        /// <summary>
        /// 0xFF00 (65280) keeps mono-mode switching apart from every other group.
        /// </summary>
        [StringValue("startmono")]
        HRS_CMD_MonoScript_Mode_Start = 65280,
        [StringValue("stopmono")]
        HRS_CMD_MonoScript_Mode_Stop = 65281,
    }

    /// <summary>
    /// The states separate script runs from command runs, each with running, paused and stopped.
    /// </summary>
    public enum HyRuntimeScriptEngineState
    {
        EngineIdle = 0,
        EngineScriptRunning = 1,
        EngineScriptPaused = 2,
        EngineScriptStopped = 3,
        EngineCommandRunning = 4,
        EngineCommandPaused = 5,
        EngineCommandStopped = 6,
    }
}

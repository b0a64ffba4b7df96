namespace Ralrabex.Properties
{
    using System;

    internal partial class String
    {
        internal static string lblConvertBorderErode
        {
            get
            {
                return ResourceManager.GetString("lblConvertBorderErode", resourceCulture);
            }
        }

        internal static string lblConvertBorderThickness
        {
            get
            {
                return ResourceManager.GetString("lblConvertBorderThickness", resourceCulture);
            }
        }

        internal static string lblConvertEdge
        {
            get
            {
                return ResourceManager.GetString("lblConvertEdge", resourceCulture);
            }
        }

        internal static string lblConvertEdgeCompensationValue
        {
            get
            {
                return ResourceManager.GetString("lblConvertEdgeCompensationValue", resourceCulture);
            }
        }

        internal static string lblConvertEdgeDecreaseHeight
        {
            get
            {
                return ResourceManager.GetString("lblConvertEdgeDecreaseHeight", resourceCulture);
            }
        }

        internal static string lblConvertEdgeDetection
        {
            get
            {
                return ResourceManager.GetString("lblConvertEdgeDetection", resourceCulture);
            }
        }

        internal static string lblConvertEdgeEmphasize
        {
            get
            {
                return ResourceManager.GetString("lblConvertEdgeEmphasize", resourceCulture);
            }
        }

        internal static string lblConvertEdgeRaiseHeight
        {
            get
            {
                return ResourceManager.GetString("lblConvertEdgeRaiseHeight", resourceCulture);
            }
        }

        internal static string lblConvertEdgeThreshold
        {
            get
            {
                return ResourceManager.GetString("lblConvertEdgeThreshold", resourceCulture);
            }
        }

        internal static string lblDeleteHistory
        {
            get
            {
                return ResourceManager.GetString("lblDeleteHistory", resourceCulture);
            }
        }

        internal static string lblEnv_ColorFace
        {
            get
            {
                return ResourceManager.GetString("lblEnv_ColorFace", resourceCulture);
            }
        }

        internal static string lblEnv_ColorOutside
        {
            get
            {
                return ResourceManager.GetString("lblEnv_ColorOutside", resourceCulture);
            }
        }

        internal static string lblEnv_ColorSelectedFace
        {
            get
            {
                return ResourceManager.GetString("lblEnv_ColorSelectedFace", resourceCulture);
            }
        }

        internal static string lblEnv_ColorTitle
        {
            get
            {
                return ResourceManager.GetString("lblEnv_ColorTitle", resourceCulture);
            }
        }

        internal static string lblEnv_ColorWarning
        {
            get
            {
                return ResourceManager.GetString("lblEnv_ColorWarning", resourceCulture);
            }
        }

        internal static string lblEnv_CommIconSize
        {
            get
            {
                return ResourceManager.GetString("lblEnv_CommIconSize", resourceCulture);
            }
        }

        internal static string lblEnv_CommLanguage
        {
            get
            {
                return ResourceManager.GetString("lblEnv_CommLanguage", resourceCulture);
            }
        }

        internal static string lblEnv_CommonTitle
        {
            get
            {
                return ResourceManager.GetString("lblEnv_CommonTitle", resourceCulture);
            }
        }

        internal static string lblEnv_CommPathProfile
        {
            get
            {
                return ResourceManager.GetString("lblEnv_CommPathProfile", resourceCulture);
            }
        }

        internal static string lblEnv_FloorFace
        {
            get
            {
                return ResourceManager.GetString("lblEnv_FloorFace", resourceCulture);
            }
        }

        internal static string lblEnv_Light
        {
            get
            {
                return ResourceManager.GetString("lblEnv_Light", resourceCulture);
            }
        }

        internal static string lblEnv_LightTitle
        {
            get
            {
                return ResourceManager.GetString("lblEnv_LightTitle", resourceCulture);
            }
        }

        internal static string lblEnv_Material
        {
            get
            {
                return ResourceManager.GetString("lblEnv_Material", resourceCulture);
            }
        }

        internal static string lblEstimatedTime
        {
            get
            {
                return ResourceManager.GetString("lblEstimatedTime", resourceCulture);
            }
        }

        internal static string lblExpert_AirGap
        {
            get
            {
                return ResourceManager.GetString("lblExpert_AirGap", resourceCulture);
            }
        }

        internal static string lblExpert_BrimLineCnt
        {
            get
            {
                return ResourceManager.GetString("lblExpert_BrimLineCnt", resourceCulture);
            }
        }

        internal static string lblExpert_CoolHeadLift
        {
            get
            {
                return ResourceManager.GetString("lblExpert_CoolHeadLift", resourceCulture);
            }
        }

        internal static string lblExpert_CoolMaxSpeed
        {
            get
            {
                return ResourceManager.GetString("lblExpert_CoolMaxSpeed", resourceCulture);
            }
        }

        internal static string lblExpert_CoolMinimalTime
        {
            get
            {
                return ResourceManager.GetString("lblExpert_CoolMinimalTime", resourceCulture);
            }
        }

        internal static string lblExpert_CoolMinSpeed
        {
            get
            {
                return ResourceManager.GetString("lblExpert_CoolMinSpeed", resourceCulture);
            }
        }

        internal static string lblExpert_CoolOnHeight
        {
            get
            {
                return ResourceManager.GetString("lblExpert_CoolOnHeight", resourceCulture);
            }
        }

        internal static string lblExpert_CoolTitle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_CoolTitle", resourceCulture);
            }
        }

        internal static string lblExpert_FilamentMaterial
        {
            get
            {
                return ResourceManager.GetString("lblExpert_FilamentMaterial", resourceCulture);
            }
        }

        internal static string lblExpert_FilamentTitle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_FilamentTitle", resourceCulture);
            }
        }

        internal static string lblExpert_Fix1
        {
            get
            {
                return ResourceManager.GetString("lblExpert_Fix1", resourceCulture);
            }
        }

        internal static string lblExpert_Fix16
        {
            get
            {
                return ResourceManager.GetString("lblExpert_Fix16", resourceCulture);
            }
        }

        internal static string lblExpert_Fix2
        {
            get
            {
                return ResourceManager.GetString("lblExpert_Fix2", resourceCulture);
            }
        }

        internal static string lblExpert_Fix4
        {
            get
            {
                return ResourceManager.GetString("lblExpert_Fix4", resourceCulture);
            }
        }

        internal static string lblExpert_Fix8
        {
            get
            {
                return ResourceManager.GetString("lblExpert_Fix8", resourceCulture);
            }
        }

        internal static string lblExpert_FixTitle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_FixTitle", resourceCulture);
            }
        }

        internal static string lblExpert_InfillBtmCnt
        {
            get
            {
                return ResourceManager.GetString("lblExpert_InfillBtmCnt", resourceCulture);
            }
        }

        internal static string lblExpert_InfillOverlap
        {
            get
            {
                return ResourceManager.GetString("lblExpert_InfillOverlap", resourceCulture);
            }
        }

        internal static string lblExpert_InfillRate
        {
            get
            {
                return ResourceManager.GetString("lblExpert_InfillRate", resourceCulture);
            }
        }

        internal static string lblExpert_InfillTilte
        {
            get
            {
                return ResourceManager.GetString("lblExpert_InfillTilte", resourceCulture);
            }
        }

        internal static string lblExpert_InfillTopCnt
        {
            get
            {
                return ResourceManager.GetString("lblExpert_InfillTopCnt", resourceCulture);
            }
        }

        internal static string lblExpert_InitialLayerFillType
        {
            get
            {
                return ResourceManager.GetString("lblExpert_InitialLayerFillType", resourceCulture);
            }
        }

        internal static string lblExpert_QualityBottom
        {
            get
            {
                return ResourceManager.GetString("lblExpert_QualityBottom", resourceCulture);
            }
        }

        internal static string lblExpert_QualityLayer
        {
            get
            {
                return ResourceManager.GetString("lblExpert_QualityLayer", resourceCulture);
            }
        }

        internal static string lblExpert_QualitySink
        {
            get
            {
                return ResourceManager.GetString("lblExpert_QualitySink", resourceCulture);
            }
        }

        internal static string lblExpert_QualitySpiralize
        {
            get
            {
                return ResourceManager.GetString("lblExpert_QualitySpiralize", resourceCulture);
            }
        }

        internal static string lblExpert_QualityTitle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_QualityTitle", resourceCulture);
            }
        }

        internal static string lblExpert_QualityWall
        {
            get
            {
                return ResourceManager.GetString("lblExpert_QualityWall", resourceCulture);
            }
        }

        internal static string lblExpert_RaftMargin
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RaftMargin", resourceCulture);
            }
        }

        internal static string lblExpert_RaftSpacing
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RaftSpacing", resourceCulture);
            }
        }

        internal static string lblExpert_RaftSpeed
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RaftSpeed", resourceCulture);
            }
        }

        internal static string lblExpert_RaftTitle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RaftTitle", resourceCulture);
            }
        }

        internal static string lblExpert_RaftType
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RaftType", resourceCulture);
            }
        }

        internal static string lblExpert_RetractAmount
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RetractAmount", resourceCulture);
            }
        }

        internal static string lblExpert_RetractCombing
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RetractCombing", resourceCulture);
            }
        }

        internal static string lblExpert_RetractEnable
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RetractEnable", resourceCulture);
            }
        }

        internal static string lblExpert_RetractMinDistance
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RetractMinDistance", resourceCulture);
            }
        }

        internal static string lblExpert_RetractMinExtrusion
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RetractMinExtrusion", resourceCulture);
            }
        }

        internal static string lblExpert_RetractTitle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RetractTitle", resourceCulture);
            }
        }

        internal static string lblExpert_RetractWall
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RetractWall", resourceCulture);
            }
        }

        internal static string lblExpert_RetractZhop
        {
            get
            {
                return ResourceManager.GetString("lblExpert_RetractZhop", resourceCulture);
            }
        }

        internal static string lblExpert_SkirtDistance
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SkirtDistance", resourceCulture);
            }
        }

        internal static string lblExpert_SkirtLineCnt
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SkirtLineCnt", resourceCulture);
            }
        }

        internal static string lblExpert_SkirtMinimal
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SkirtMinimal", resourceCulture);
            }
        }

        internal static string lblExpert_SpeedBottom
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SpeedBottom", resourceCulture);
            }
        }

        internal static string lblExpert_SpeedInfill
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SpeedInfill", resourceCulture);
            }
        }

        internal static string lblExpert_SpeedInner
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SpeedInner", resourceCulture);
            }
        }

        internal static string lblExpert_SpeedOuter
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SpeedOuter", resourceCulture);
            }
        }

        internal static string lblExpert_SpeedPrint
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SpeedPrint", resourceCulture);
            }
        }

        internal static string lblExpert_SpeedRetract
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SpeedRetract", resourceCulture);
            }
        }

        internal static string lblExpert_SpeedTitle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SpeedTitle", resourceCulture);
            }
        }

        internal static string lblExpert_SpeedTravel
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SpeedTravel", resourceCulture);
            }
        }

        internal static string lblExpert_SupportAngle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SupportAngle", resourceCulture);
            }
        }

        internal static string lblExpert_SupportLayer
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SupportLayer", resourceCulture);
            }
        }

        internal static string lblExpert_SupportRange
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SupportRange", resourceCulture);
            }
        }

        internal static string lblExpert_SupportRate
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SupportRate", resourceCulture);
            }
        }

        internal static string lblExpert_SupportTitle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SupportTitle", resourceCulture);
            }
        }

        internal static string lblExpert_SupportType
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SupportType", resourceCulture);
            }
        }

        internal static string lblExpert_SupportXY
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SupportXY", resourceCulture);
            }
        }

        internal static string lblExpert_SupportZ
        {
            get
            {
                return ResourceManager.GetString("lblExpert_SupportZ", resourceCulture);
            }
        }

        internal static string lblExpert_TempBed
        {
            get
            {
                return ResourceManager.GetString("lblExpert_TempBed", resourceCulture);
            }
        }

        internal static string lblExpert_TempBedEndtime
        {
            get
            {
                return ResourceManager.GetString("lblExpert_TempBedEndtime", resourceCulture);
            }
        }

        internal static string lblExpert_TempChamber
        {
            get
            {
                return ResourceManager.GetString("lblExpert_TempChamber", resourceCulture);
            }
        }

        internal static string lblExpert_TempExt
        {
            get
            {
                return ResourceManager.GetString("lblExpert_TempExt", resourceCulture);
            }
        }

        internal static string lblExpert_TempTitle
        {
            get
            {
                return ResourceManager.GetString("lblExpert_TempTitle", resourceCulture);
            }
        }

        internal static string lblFanSpeed_mini
        {
            get
            {
                return ResourceManager.GetString("lblFanSpeed_mini", resourceCulture);
            }
        }

        internal static string lblfilename
        {
            get
            {
                return ResourceManager.GetString("lblfilename", resourceCulture);
            }
        }

        internal static string lblFrmFavorite
        {
            get
            {
                return ResourceManager.GetString("lblFrmFavorite", resourceCulture);
            }
        }

        internal static string lblHyLayerControlPropertyTitle
        {
            get
            {
                return ResourceManager.GetString("lblHyLayerControlPropertyTitle", resourceCulture);
            }
        }

        internal static string lblHyStagePropertyTitle
        {
            get
            {
                return ResourceManager.GetString("lblHyStagePropertyTitle", resourceCulture);
            }
        }

        internal static string lblListTypePage
        {
            get
            {
                return ResourceManager.GetString("lblListTypePage", resourceCulture);
            }
        }

        internal static string lblListTypeScroll
        {
            get
            {
                return ResourceManager.GetString("lblListTypeScroll", resourceCulture);
            }
        }

        internal static string lblLoadProfileMessage
        {
            get
            {
                return ResourceManager.GetString("lblLoadProfileMessage", resourceCulture);
            }
        }

        internal static string lblModelFaces
        {
            get
            {
                return ResourceManager.GetString("lblModelFaces", resourceCulture);
            }
        }

        internal static string lblModelName
        {
            get
            {
                return ResourceManager.GetString("lblModelName", resourceCulture);
            }
        }

        internal static string lblModelOutline
        {
            get
            {
                return ResourceManager.GetString("lblModelOutline", resourceCulture);
            }
        }

        internal static string lblModelQuality
        {
            get
            {
                return ResourceManager.GetString("lblModelQuality", resourceCulture);
            }
        }

        internal static string lblModelSacle_Ratio
        {
            get
            {
                return ResourceManager.GetString("lblModelSacle_Ratio", resourceCulture);
            }
        }

        internal static string lblModelScale_Depth
        {
            get
            {
                return ResourceManager.GetString("lblModelScale_Depth", resourceCulture);
            }
        }

        internal static string lblModelScale_Height
        {
            get
            {
                return ResourceManager.GetString("lblModelScale_Height", resourceCulture);
            }
        }

        internal static string lblModelScale_Width
        {
            get
            {
                return ResourceManager.GetString("lblModelScale_Width", resourceCulture);
            }
        }

        internal static string lblModelSupport
        {
            get
            {
                return ResourceManager.GetString("lblModelSupport", resourceCulture);
            }
        }

        internal static string lblModelVertices
        {
            get
            {
                return ResourceManager.GetString("lblModelVertices", resourceCulture);
            }
        }

        internal static string lblNewVersionNotification
        {
            get
            {
                return ResourceManager.GetString("lblNewVersionNotification", resourceCulture);
            }
        }

        internal static string lblNumberOfView
        {
            get
            {
                return ResourceManager.GetString("lblNumberOfView", resourceCulture);
            }
        }

        internal static string lbLockTop
        {
            get
            {
                return ResourceManager.GetString("lbLockTop", resourceCulture);
            }
        }

        internal static string lblOutputSizeX
        {
            get
            {
                return ResourceManager.GetString("lblOutputSizeX", resourceCulture);
            }
        }

        internal static string lblOutputSizeY
        {
            get
            {
                return ResourceManager.GetString("lblOutputSizeY", resourceCulture);
            }
        }

        internal static string lblPedestalProperty_Offset
        {
            get
            {
                return ResourceManager.GetString("lblPedestalProperty_Offset", resourceCulture);
            }
        }

        internal static string lblPedestalProperty_Thickness
        {
            get
            {
                return ResourceManager.GetString("lblPedestalProperty_Thickness", resourceCulture);
            }
        }

        internal static string lblPedestalProperty_Title
        {
            get
            {
                return ResourceManager.GetString("lblPedestalProperty_Title", resourceCulture);
            }
        }

        internal static string lblPedestalProperty_Type
        {
            get
            {
                return ResourceManager.GetString("lblPedestalProperty_Type", resourceCulture);
            }
        }

        internal static string lblPopupSlicing
        {
            get
            {
                return ResourceManager.GetString("lblPopupSlicing", resourceCulture);
            }
        }

        internal static string lblPrinter_Accel
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_Accel", resourceCulture);
            }
        }

        internal static string lblPrinter_Diameter
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_Diameter", resourceCulture);
            }
        }

        internal static string lblPrinter_FanThreshold
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_FanThreshold", resourceCulture);
            }
        }

        internal static string lblPrinter_Firmware
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_Firmware", resourceCulture);
            }
        }

        internal static string lblPrinter_FLCT
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_FLCT", resourceCulture);
            }
        }

        internal static string lblPrinter_Model
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_Model", resourceCulture);
            }
        }

        internal static string lblPrinter_NozzleSize
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_NozzleSize", resourceCulture);
            }
        }

        internal static string lblPrinter_OffsetX
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_OffsetX", resourceCulture);
            }
        }

        internal static string lblPrinter_OffsetY
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_OffsetY", resourceCulture);
            }
        }

        internal static string lblPrinter_Title
        {
            get
            {
                return ResourceManager.GetString("lblPrinter_Title", resourceCulture);
            }
        }

        internal static string lblPrintHistory_Date
        {
            get
            {
                return ResourceManager.GetString("lblPrintHistory_Date", resourceCulture);
            }
        }

        internal static string lblPrintHistory_ElapsedTime
        {
            get
            {
                return ResourceManager.GetString("lblPrintHistory_ElapsedTime", resourceCulture);
            }
        }

        internal static string lblPrintHistory_FilamentCost
        {
            get
            {
                return ResourceManager.GetString("lblPrintHistory_FilamentCost", resourceCulture);
            }
        }

        internal static string lblPrintHistory_Index
        {
            get
            {
                return ResourceManager.GetString("lblPrintHistory_Index", resourceCulture);
            }
        }

        internal static string lblPrintHistory_Name
        {
            get
            {
                return ResourceManager.GetString("lblPrintHistory_Name", resourceCulture);
            }
        }

        internal static string lblPrintHistory_Preview
        {
            get
            {
                return ResourceManager.GetString("lblPrintHistory_Preview", resourceCulture);
            }
        }

        internal static string lblQuick_MenuLayerControl
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuLayerControl", resourceCulture);
            }
        }

        internal static string lblQuick_MenuLClick
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuLClick", resourceCulture);
            }
        }

        internal static string lblQuick_MenuManipulate
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuManipulate", resourceCulture);
            }
        }

        internal static string lblQuick_MenuManualSupport
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuManualSupport", resourceCulture);
            }
        }

        internal static string lblQuick_MenuOpen
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuOpen", resourceCulture);
            }
        }

        internal static string lblQuick_MenuOrient
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuOrient", resourceCulture);
            }
        }

        internal static string lblQuick_MenuPPause
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuPPause", resourceCulture);
            }
        }

        internal static string lblQuick_MenuPStart
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuPStart", resourceCulture);
            }
        }

        internal static string lblQuick_MenuPStop
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuPStop", resourceCulture);
            }
        }

        internal static string lblQuick_MenuRClick
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuRClick", resourceCulture);
            }
        }

        internal static string lblQuick_MenuStageSupport
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuStageSupport", resourceCulture);
            }
        }

        internal static string lblQuick_MenuTitle
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuTitle", resourceCulture);
            }
        }

        internal static string lblQuick_MenuWheel
        {
            get
            {
                return ResourceManager.GetString("lblQuick_MenuWheel", resourceCulture);
            }
        }

        internal static string lblQuick_SeqLayerControl
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqLayerControl", resourceCulture);
            }
        }

        internal static string lblQuick_SeqManipurator
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqManipurator", resourceCulture);
            }
        }

        internal static string lblQuick_SeqManualSupport
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqManualSupport", resourceCulture);
            }
        }

        internal static string lblQuick_SeqOpen
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqOpen", resourceCulture);
            }
        }

        internal static string lblQuick_SeqOrient
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqOrient", resourceCulture);
            }
        }

        internal static string lblQuick_SeqPPause
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqPPause", resourceCulture);
            }
        }

        internal static string lblQuick_SeqPStart
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqPStart", resourceCulture);
            }
        }

        internal static string lblQuick_SeqPStop
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqPStop", resourceCulture);
            }
        }

        internal static string lblQuick_SeqStageSupport
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqStageSupport", resourceCulture);
            }
        }

        internal static string lblQuick_SeqTitle
        {
            get
            {
                return ResourceManager.GetString("lblQuick_SeqTitle", resourceCulture);
            }
        }

        internal static string lblQuick_Title
        {
            get
            {
                return ResourceManager.GetString("lblQuick_Title", resourceCulture);
            }
        }

        internal static string lblQuickSelection
        {
            get
            {
                return ResourceManager.GetString("lblQuickSelection", resourceCulture);
            }
        }

        internal static string lblRaft_Position
        {
            get
            {
                return ResourceManager.GetString("lblRaft_Position", resourceCulture);
            }
        }

        internal static string lblRaft_Position_Title
        {
            get
            {
                return ResourceManager.GetString("lblRaft_Position_Title", resourceCulture);
            }
        }

        internal static string lblRaft_Size
        {
            get
            {
                return ResourceManager.GetString("lblRaft_Size", resourceCulture);
            }
        }

        internal static string lblRaft_Size_Height
        {
            get
            {
                return ResourceManager.GetString("lblRaft_Size_Height", resourceCulture);
            }
        }

        internal static string lblRaft_Size_Thickness
        {
            get
            {
                return ResourceManager.GetString("lblRaft_Size_Thickness", resourceCulture);
            }
        }

        internal static string lblRaft_Size_Title
        {
            get
            {
                return ResourceManager.GetString("lblRaft_Size_Title", resourceCulture);
            }
        }

        internal static string lblRaft_Size_Width
        {
            get
            {
                return ResourceManager.GetString("lblRaft_Size_Width", resourceCulture);
            }
        }

        internal static string lblRaftType
        {
            get
            {
                return ResourceManager.GetString("lblRaftType", resourceCulture);
            }
        }

        internal static string lblRemoveProfileMessage
        {
            get
            {
                return ResourceManager.GetString("lblRemoveProfileMessage", resourceCulture);
            }
        }

        internal static string lblRetractionZhop
        {
            get
            {
                return ResourceManager.GetString("lblRetractionZhop", resourceCulture);
            }
        }

        internal static string lblSaveFileError
        {
            get
            {
                return ResourceManager.GetString("lblSaveFileError", resourceCulture);
            }
        }

        internal static string lblSaveProfileMessage
        {
            get
            {
                return ResourceManager.GetString("lblSaveProfileMessage", resourceCulture);
            }
        }

        internal static string lblSettingRendering
        {
            get
            {
                return ResourceManager.GetString("lblSettingRendering", resourceCulture);
            }
        }

        internal static string lblSettingUpdateTitle
        {
            get
            {
                return ResourceManager.GetString("lblSettingUpdateTitle", resourceCulture);
            }
        }

        internal static string lblSoftware
        {
            get
            {
                return ResourceManager.GetString("lblSoftware", resourceCulture);
            }
        }

        internal static string lblSpeed
        {
            get
            {
                return ResourceManager.GetString("lblSpeed", resourceCulture);
            }
        }

        internal static string lblStagePropertyPosition
        {
            get
            {
                return ResourceManager.GetString("lblStagePropertyPosition", resourceCulture);
            }
        }

        internal static string lblStagePropertySize
        {
            get
            {
                return ResourceManager.GetString("lblStagePropertySize", resourceCulture);
            }
        }

        internal static string lblSupportEditorSphereRadius
        {
            get
            {
                return ResourceManager.GetString("lblSupportEditorSphereRadius", resourceCulture);
            }
        }

        internal static string lblSupportEditorSupportBottom
        {
            get
            {
                return ResourceManager.GetString("lblSupportEditorSupportBottom", resourceCulture);
            }
        }

        internal static string lblSupportEditorSupportDefaultRadius
        {
            get
            {
                return ResourceManager.GetString("lblSupportEditorSupportDefaultRadius", resourceCulture);
            }
        }

        internal static string lblSupportEditorSupportMiddle
        {
            get
            {
                return ResourceManager.GetString("lblSupportEditorSupportMiddle", resourceCulture);
            }
        }

        internal static string lblSupportEditorSupportRadius
        {
            get
            {
                return ResourceManager.GetString("lblSupportEditorSupportRadius", resourceCulture);
            }
        }

        internal static string lblSupportEditorSupportTop
        {
            get
            {
                return ResourceManager.GetString("lblSupportEditorSupportTop", resourceCulture);
            }
        }

        internal static string lblSupportPropertyBottom
        {
            get
            {
                return ResourceManager.GetString("lblSupportPropertyBottom", resourceCulture);
            }
        }

        internal static string lblSupportPropertyGap
        {
            get
            {
                return ResourceManager.GetString("lblSupportPropertyGap", resourceCulture);
            }
        }

        internal static string lblSupportPropertyMiddle
        {
            get
            {
                return ResourceManager.GetString("lblSupportPropertyMiddle", resourceCulture);
            }
        }

        internal static string lblSupportPropertyPosition
        {
            get
            {
                return ResourceManager.GetString("lblSupportPropertyPosition", resourceCulture);
            }
        }

        internal static string lblSupportPropertyRadius
        {
            get
            {
                return ResourceManager.GetString("lblSupportPropertyRadius", resourceCulture);
            }
        }

        internal static string lblSupportPropertyTop
        {
            get
            {
                return ResourceManager.GetString("lblSupportPropertyTop", resourceCulture);
            }
        }

        internal static string lblSupportVisual_Degree
        {
            get
            {
                return ResourceManager.GetString("lblSupportVisual_Degree", resourceCulture);
            }
        }

        internal static string lblTemperature
        {
            get
            {
                return ResourceManager.GetString("lblTemperature", resourceCulture);
            }
        }

        internal static string lblThreshold
        {
            get
            {
                return ResourceManager.GetString("lblThreshold", resourceCulture);
            }
        }

        internal static string lblTotalHeight
        {
            get
            {
                return ResourceManager.GetString("lblTotalHeight", resourceCulture);
            }
        }

        internal static string lblTransform_Position
        {
            get
            {
                return ResourceManager.GetString("lblTransform_Position", resourceCulture);
            }
        }

        internal static string lblTransformRotation
        {
            get
            {
                return ResourceManager.GetString("lblTransformRotation", resourceCulture);
            }
        }

        internal static string lblTransformScale
        {
            get
            {
                return ResourceManager.GetString("lblTransformScale", resourceCulture);
            }
        }

        internal static string lblTransformSize
        {
            get
            {
                return ResourceManager.GetString("lblTransformSize", resourceCulture);
            }
        }

        internal static string lblTrasformPosition
        {
            get
            {
                return ResourceManager.GetString("lblTrasformPosition", resourceCulture);
            }
        }

        internal static string lblUseHistory
        {
            get
            {
                return ResourceManager.GetString("lblUseHistory", resourceCulture);
            }
        }

        internal static string lblUseLayerStartAngle
        {
            get
            {
                return ResourceManager.GetString("lblUseLayerStartAngle", resourceCulture);
            }
        }

        internal static string lblUserProfileAddProfilePrompt
        {
            get
            {
                return ResourceManager.GetString("lblUserProfileAddProfilePrompt", resourceCulture);
            }
        }

        internal static string lblUserProfileAddProfileTitle
        {
            get
            {
                return ResourceManager.GetString("lblUserProfileAddProfileTitle", resourceCulture);
            }
        }

        internal static string lblUseWallEnhancementOption
        {
            get
            {
                return ResourceManager.GetString("lblUseWallEnhancementOption", resourceCulture);
            }
        }

        internal static string lblUseWifiConnection
        {
            get
            {
                return ResourceManager.GetString("lblUseWifiConnection", resourceCulture);
            }
        }

        internal static string lbRadius
        {
            get
            {
                return ResourceManager.GetString("lbRadius", resourceCulture);
            }
        }

        internal static string lbSupportLimitAngle
        {
            get
            {
                return ResourceManager.GetString("lbSupportLimitAngle", resourceCulture);
            }
        }

        internal static string lbZPosition
        {
            get
            {
                return ResourceManager.GetString("lbZPosition", resourceCulture);
            }
        }

        internal static string limit_support_retractions_desc
        {
            get
            {
                return ResourceManager.GetString("limit_support_retractions_desc", resourceCulture);
            }
        }

        internal static string limit_support_retractions_label
        {
            get
            {
                return ResourceManager.GetString("limit_support_retractions_label", resourceCulture);
            }
        }

        internal static string line_width_0_desc
        {
            get
            {
                return ResourceManager.GetString("line_width_0_desc", resourceCulture);
            }
        }

        internal static string line_width_0_label
        {
            get
            {
                return ResourceManager.GetString("line_width_0_label", resourceCulture);
            }
        }

        internal static string line_width_desc
        {
            get
            {
                return ResourceManager.GetString("line_width_desc", resourceCulture);
            }
        }

        internal static string line_width_label
        {
            get
            {
                return ResourceManager.GetString("line_width_label", resourceCulture);
            }
        }

        internal static string m_BtnValueChange
        {
            get
            {
                return ResourceManager.GetString("m_BtnValueChange", resourceCulture);
            }
        }

        internal static string m_CB_TopLock
        {
            get
            {
                return ResourceManager.GetString("m_CB_TopLock", resourceCulture);
            }
        }
    }
}

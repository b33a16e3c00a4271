/*
 * Assigns fixed integer codes to named tool kinds; the codes are explicit and sparse, so a member
 * is identified by its number, not its position.
 */
namespace SODWpfControl
{
    public enum SODToolType
    {
        Footprint_AddTool = 1,
        Footprint_EditTool = 2,
        Footprint_MarkTool = 3,
        T_Visibility_Footprint = 4,
        Make_QuadLayout = 5,
        QuadAxisRealign = 6,
        /// <summary>
        /// Codes skip 7 to 10; casting one, such as 7, yields an unnamed value.
        /// </summary>
        Draw_Volumetric_Model = 11, // 0x0000000B
        T_Visibility_VolumeDesign = 12, // 0x0000000C
        T_Visibility_2D = 13, // 0x0000000D
        Footprint_PickTool = 25, // 0x00000019
        Structure_Apply = 26, // 0x0000001A
        ColumnZone_AddTool = 31, // 0x0000001F
        ColumnZone_EditTool = 32, // 0x00000020
        T_Visibility_ColumnZone = 35, // 0x00000023
        T_Visibility_Structure = 43, // 0x0000002B
        Make_Core = 51, // 0x00000033
        Make_Addon = 52, // 0x00000034
        T_Visibility_Addon = 53, // 0x00000035
    }
}

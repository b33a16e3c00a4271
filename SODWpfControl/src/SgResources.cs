namespace SODWpfControl
{
    public static class SgResources
    {
        /// <summary>
        /// The objective options of SODModelData.ObjectiveOption and SgBuildingResult.objectiveOption.
        /// </summary>
        public static class SgObjective
        {
            public const int SG_Obj_Default = 1;
            public const int SG_Obj_Epd = 2;
            public const int SG_Obj_UserDefined = 3;
        }
    }
}

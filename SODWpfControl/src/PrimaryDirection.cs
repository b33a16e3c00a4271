namespace SODWpfControl
{
    /// <summary>
    /// The primary beam directions as the engine codes them (SgBarResult.r_direct).
    /// </summary>
    public enum PrimaryDirection
    {
        Transverse = 0,
        Longitudinal = 1,
    }
}

namespace Calritor.TimeFlash
{
    /// <summary>
    /// Parameterless delegate type.
    /// </summary>
    internal delegate void Invoker();

    /// <summary>
    /// Different operating modes: Factory, End User and Legacy End User versions.
    /// </summary>
    public enum ModeSelectEnum
    {
        /// <summary>
        /// Legacy End User mode.
        /// </summary>
        OldUserMode,
        FactoryMode,
        EndUserMode
    }
}

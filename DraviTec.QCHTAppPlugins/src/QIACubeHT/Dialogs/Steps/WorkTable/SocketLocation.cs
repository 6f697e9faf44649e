namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// The worktable sockets the filter output moves labware between, by their socket names.
    /// </summary>
    internal enum SocketLocation
    {
        PCR_BAY_1 = SocketName.PCR_BAY_1,
        PCR_BAY_2 = SocketName.PCR_BAY_2,
        REF_GRIPPER = SocketName.REF_GRIPPER
    }
}

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs
{
    /// <summary>
    /// Interface for the UserSettingViewModel.
    /// </summary>
    public interface IUserSettingsViewModel
    {
    }
}

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Settings.UserSetting
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the UserSettingView.
    /// </summary>
    public interface IUserSettingView : IView
    {
    }
}

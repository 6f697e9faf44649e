/*
 * Declares a per-user record of past passwords, with a size and a check for reuse.
 */
namespace Ralsatra.GalteLin.Services
{
    public interface IPasswordHistoryService
    {
        int HistorySize {get;}

        void AddPasswordToHistory(string userName, string password);

        bool IsPasswordAlreadyUsed(string userName, string password);
    }
}

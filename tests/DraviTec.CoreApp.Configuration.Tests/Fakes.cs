/*
 * Two fakes for the configuration tests: a plugin manager with no plugins, and a session
 * controller whose only state is a permission set. Tests add permission names, and
 * CurrentUserHasPermission is plain membership, so a view model sees exactly those permissions;
 * every other session member does nothing or answers a constant.
 */
using System.Collections.Generic;
using System.Linq;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.Plugin;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
using Ralsatra.GalteLin.Model;

namespace DraviTec.CoreApp.Configuration.Tests
{
    /// <summary>
    /// The plug-in manager, here with no plug-ins: an IPluginModule (its HomeImage is a WPF
    /// type) cannot be loaded under Mono.
    /// </summary>
    internal class PluginManagerFake : IPluginManager
    {
        /// <summary>
        /// Empty sequences rather than null, so callers can enumerate them.
        /// </summary>
        public IEnumerable<IPluginModule> CorePlugins { get { return Enumerable.Empty<IPluginModule>(); } }
        public IEnumerable<IPluginModule> ApplicationPlugins { get { return Enumerable.Empty<IPluginModule>(); } }
        /// <summary>
        /// Adding or resolving a plugin throws, so a test that reaches either fails at once.
        /// </summary>
        public void AddPlugin(IPluginModule plugin) { throw new System.NotSupportedException(); }
        public T Resolve<T>(PluginKey key) { throw new System.NotSupportedException(); }
    }

    /// <summary>The signed-in user, with the permissions given.</summary>
    internal class SessionControllerFake : ISessionController
    {
        /// <summary>
        /// Case-sensitive by default; tests add enum names via ToString, and adding one twice has
        /// no effect.
        /// </summary>
        public HashSet<string> Permissions { get; } = new HashSet<string>();
        public bool IsSessionActive { get { return true; } }
        public bool CurrentUserHasPermission(string permission) { return Permissions.Contains(permission); }
        /// <summary>
        /// Session starts and unlocks answer null.
        /// </summary>
        public AuthenticationResult StartNewSession(ApplicationMode applicationMode, string userName, PasswordWrapper password) { return null; }
        public AuthenticationResult StartNewServiceUserSession(ApplicationMode applicationMode, string pin, string fileName) { return null; }
        public AuthenticationResult UnlockSession(string userName, PasswordWrapper password) { return null; }
        public void LockSession() { }
        public void EndSession() { }
        public void NotifyUserActivity() { }
        public Session CurrentSession { get { return null; } }
        public bool IsSessionLocked { get { return false; } }
        public void RaiseAuthenticationSuccessfulEvent() { }
    }
}

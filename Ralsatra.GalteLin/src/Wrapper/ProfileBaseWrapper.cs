#region Using Directives

using System.Web.Profile;

#endregion

namespace Ralsatra.GalteLin.Wrapper
{
    /// <summary>
    /// Wraps the <see cref="ProfileBase"/> of one user. The registered instance holds no profile
    /// and serves only to <see cref="Create"/> the wrapper of a user's profile.
    /// </summary>
    public class ProfileBaseWrapper : IProfileBaseWrapper
    {
        #region Private Fields

        private readonly ProfileBase profileBase;

        #endregion

        #region Constructors and Destructor

        public ProfileBaseWrapper()
        {
        }

        private ProfileBaseWrapper(ProfileBase profileBase)
        {
            this.profileBase = profileBase;
        }

        #endregion

        #region IProfileBaseWrapper Members

        public IProfileBaseWrapper Create(string userName)
        {
            return new ProfileBaseWrapper(ProfileBase.Create(userName));
        }

        public void Save()
        {
            this.profileBase.Save();
        }

        public object GetPropertyValue(string propertyName)
        {
            return this.profileBase.GetPropertyValue(propertyName);
        }

        public void SetPropertyValue(string propertyName, object value)
        {
            this.profileBase.SetPropertyValue(propertyName, value);
        }

        #endregion
    }
}

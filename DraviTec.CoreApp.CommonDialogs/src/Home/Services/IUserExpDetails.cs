using System.Diagnostics.CodeAnalysis;
using DraviTec.CoreApp.CommonDialogs.Home.ObjectModel;

namespace DraviTec.CoreApp.CommonDialogs.Home.Services
{
  /// <summary>
  /// Stores and reads per-user home screen data. These are methods rather than properties, as the
  /// suppressed CA1024 warnings mark.
  /// </summary>
  public interface IUserExpDetails
  {
    /// <summary>
    /// Gets the user favorites.
    /// </summary>
    /// <returns></returns>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "MC: For Using it as a Method instead of property.")]
    UserFavorites GetCurrentUserFavorites();

    /// <summary>
    /// Saves the user details.
    /// </summary>
    void SaveUserDetails();

    /// <summary>
    /// Gets the user name LastLoggedIn.
    /// </summary>
    /// <returns></returns>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "GL: We need methods here.")]
    string GetLastLoggedInUser();

    /// <summary>
    /// Sets the last logged in user.
    /// </summary>
    void SetLastLoggedInUser();
  }
}

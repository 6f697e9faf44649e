/*
 * Holds three text values describing a socket error in one serializable model object. Each setter
 * stores a new value and reports the change through the base class's OnPropertyChanged under the
 * property's own name.
 */
using System;

using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
  [Serializable]
  public class SocketError : ObjectModelBase
  {
    #region Fields

    private string exception;
    private string position;
    private string userResponse;

    #endregion

    #region Constructors

    public SocketError()
    {
    }

    #endregion

    #region Properties

    public string Exception
    {
      get
      {
        return this.exception;
      }

      set
      {
        // String != compares content, so assigning an equal string, or null over null, stores
        // nothing and raises no notification.
        if (this.exception != value)
        {
          this.exception = value;
          this.OnPropertyChanged("Exception");
        }
      }
    }

    public string Position
    {
      get
      {
        return this.position;
      }

      set
      {
        if (this.position != value)
        {
          this.position = value;
          // Same pattern as Exception: only a differing value is stored and announced, here under
          // the name Position.
          this.OnPropertyChanged("Position");
        }
      }
    }

    public string UserResponse
    {
      get
      {
        return this.userResponse;
      }

      set
      {
        if (this.userResponse != value)
        {
          this.userResponse = value;
          this.OnPropertyChanged("UserResponse");
        }
      }
    }

    #endregion
  }

}

using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.CoreApp.CommonDialogs.Resources;

namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
  /// <summary>
  /// CN : Defines the result of factory service test.
  /// </summary>
  public enum TestResult
  {
    /// <summary>
    /// CN : Successfully passed.
    /// </summary>
    [EnumDisplayName("Enum_TestResult_Passed", typeof(Messages))]
    Passed,

    /// <summary>
    /// CN : Failed.
    /// </summary>
    [EnumDisplayName("Enum_TestResult_Failed", typeof(Messages))]
    Failed
  }
}

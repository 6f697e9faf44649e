using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.CoreApp.CommonDialogs.Resources;

namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
  /// <summary>
  ///  CN : The available statuses for the checklist items.
  /// </summary>
  public enum TestStatus
  {
    /// <summary>
    /// CN : The test is completed.
    /// </summary>
    [EnumDisplayName("Enum_TestStatus_Completed", typeof(Messages))]
    Completed = 0,

    /// <summary>
    /// CN : The test is stopped.
    /// </summary>
    [EnumDisplayName("Enum_TestStatus_Stopped", typeof(Messages))]
    Stopped,

    /// <summary>
    /// CN : The test is skipped.
    /// </summary>
    [EnumDisplayName("Enum_TestStatus_Skipped", typeof(Messages))]
    Skipped,

    /// <summary>
    /// CN : The test is running.
    /// </summary>
    [EnumDisplayName("Enum_TestStatus_Running", typeof(Messages))]
    Running,

    /// <summary>
    /// CN : The test is pending.
    /// </summary>
    [EnumDisplayName("Enum_TestStatus_Pending", typeof(Messages))]
    Pending,

    [EnumDisplayName("Enum_TestStatus_Unassigned", typeof(Messages))]
    Unassigned
  }
}

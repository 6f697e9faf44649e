/*
 * Choices for a test: skip, start or stop; SkipTest is the default.
 */
namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
  public enum TestOption
  {
    SkipTest = 0,
    StartTest,
    StopTest
  }
}

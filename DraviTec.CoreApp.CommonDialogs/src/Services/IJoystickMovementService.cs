/*
 * Service that receives seven Move values through Init and exposes a Dispose method.
 */
namespace DraviTec.CoreApp.CommonDialogs.Services
{
  public interface IJoystickMovementService
  {
    void Init(Move moveToRight, Move moveToLeft, Move moveDownForY, Move moveDownForZ, Move moveUpForY, Move moveUpForZ, Move moveToHomePositionForZ);

    void Dispose();
  }

}

namespace DraviTec.CoreApp.CommonDialogs.Services
{
    /// <summary>
    /// A movement step the joystick service calls for one axis direction.
    /// </summary>
    public delegate void Move();
}

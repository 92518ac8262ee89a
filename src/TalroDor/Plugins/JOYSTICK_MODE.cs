namespace TalroDor.Plugins
{
    /// <summary>
    /// How the joystick is placed; STATIC is the only mode the code names.
    /// </summary>
    public enum JOYSTICK_MODE
    {
        STATIC
    }
}

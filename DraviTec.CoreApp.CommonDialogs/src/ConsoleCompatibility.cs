namespace DraviTec.CoreApp.CommonDialogs
{
    /// <summary>
    /// Whether the service tests run in the core engine alone (no instrument attached to the
    /// application); the advanced page then sends no commands to the instrument. Off unless set.
    /// </summary>
    public static class ConsoleCompatibility
    {
        public static bool IsTestInEngine { get; set; }
    }
}

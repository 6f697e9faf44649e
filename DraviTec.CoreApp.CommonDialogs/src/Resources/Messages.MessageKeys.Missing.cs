namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Message keys the code reads that the other pieces of the class do not declare.
    /// </summary>
    public partial class Messages
    {
        public partial class MessageKeys
        {
            private static MessageKey _enum_TestStatus_Unassigned = new MessageKey(Messages.ResourceManager, "Enum_TestStatus_Unassigned");

            public static MessageKey Enum_TestStatus_Unassigned
            {
                get
                {
                    return _enum_TestStatus_Unassigned;
                }
            }
        }
    }
}

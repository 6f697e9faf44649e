namespace DraviTec.CoreApp.Controls.ObjectModel.PlateControl
{
    using System;
    using Ralsatra.ApplicationFramework.Internationalization;
    using DraviTec.CoreApp.Controls.Resources;

    /// <summary>
    /// The pipetting pattern.
    /// </summary>
    [Serializable]
    public enum PipettingPattern
    {
        /// <summary>
        /// Pipetting pattern - Horizontal
        /// </summary>
        /// <example>
        /// 1-----
        /// 2-----
        /// 3-----
        /// </example>
        [EnumDisplayName("Enum_PipettingPattern_Horizontal", typeof(Messages))]
        Horizontal,

        /// <summary>
        /// Pipetting pattern - Vertical
        /// </summary>
        /// <example>
        /// 1 2 3
        /// - - -
        /// - - -
        /// </example>
        [EnumDisplayName("Enum_PipettingPattern_Vertical", typeof(Messages))]
        Vertical,

        /// <summary>
        /// Pipetting pattern - Clockwise
        /// </summary>
        /// <example>
        /// 1 2 3
        /// c - 5  rotation direction
        /// x x x
        /// </example>
        [EnumDisplayName("Enum_PipettingPattern_Clockwise", typeof(Messages))]
        Clockwise
    }
}

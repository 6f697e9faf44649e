namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    ///   Specify values to categorize log entries
    /// </summary>
    /// <remarks>
    ///   The Display attribute is used to translate strings to values.
    /// </remarks>
    public enum RalsatraLogCategory
    {
        /// <summary>
        /// Display names map config strings to values, so renaming one breaks existing settings.
        /// </summary>
        [Display(Name = "WpfTrace")]
        WpfTrace,

        [Display(Name = "User")]
        User,

        [Display(Name = "Presentation")]
        Presentation,

        [Display(Name = "Service")]
        Service,

        [Display(Name = "Persistence")]
        Persistence,

        /// <summary>
        /// The config string is HWComm, not the member name.
        /// </summary>
        [Display(Name = "HWComm")]
        HardwareCommunication,

        [Display(Name = "AuditTrail")]
        AuditTrail,

        [Display(Name = "Other")]
        Other
    }
}

namespace Ralsatra.ApplicationFramework.Presentation.Services.ObjectNameValidation
{
    /// <summary>
    /// Checks the name a user gives an object that is stored under that name.
    /// </summary>
    public interface IObjectNameValidationService
    {
        /// <summary>
        /// Throws an RalsatraException naming <paramref name="object"/> when
        /// <paramref name="name"/> is not allowed.
        /// </summary>
        void Validate(string name, string @object);
    }
}

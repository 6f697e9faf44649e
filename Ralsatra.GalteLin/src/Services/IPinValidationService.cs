/*
 * Declares PIN operations: checking an entered PIN against deserialized service login data,
 * finding its index, and hashing it.
 */
namespace Ralsatra.GalteLin.Services
{
    public interface IPinValidationService
    {
        bool IsPinValid(string enteredPin, ServiceLoginData deserializedServiceFile);
        int GetPinIndex(string enteredPin, ServiceLoginData deserializedServiceFile);
        string GetHashedPin(string enteredPin);
    }
}

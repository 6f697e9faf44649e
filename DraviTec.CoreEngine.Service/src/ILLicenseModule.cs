/// <summary>
/// Declares an empty internal class that has no members or behavior of its own.
/// </summary>
internal class ILLicenseModule
{
}

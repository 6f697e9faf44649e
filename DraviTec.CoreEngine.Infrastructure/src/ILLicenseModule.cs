/*
 * Declares an empty internal class that has no members.
 */
using System.Management;

internal class ILLicenseModule
{
}

/*
 * Declares file integrity operations that apply, calculate or wrap integrity information for a
 * named file.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    using System.Diagnostics.CodeAnalysis;

    public interface IFileIntegrityProvider
    {
        FileIntegrityInfo ApplyFileInfo(string fileName);

        string CalculateFileInfo(string fileName);

        string WrapFileInfo(string fileInfo);
    }
}

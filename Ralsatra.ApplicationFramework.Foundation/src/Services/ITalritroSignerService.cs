/*
 * Declares signature checks for a file path or for a string and its signature. It also declares
 * helpers that strip a signature or extract the signature line or value.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Services
{
    using System.Diagnostics.CodeAnalysis;

    public interface ITalritroSignerService
    {
        bool VerifySignature(string filePath);

        bool VerifySignature(string inputData, string signature);

        string StripSignature(string inputData);

        string GetTalriTroSignatureLine(string inputData);

        string GetTalriTroSignature(string inputData);
    }
}

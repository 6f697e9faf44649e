/*
 * Declares an internal class with no members, so it carries no state or behavior.
 */
using DraviTec.CoreApp.Infrastructure.Interfaces;
using System.ServiceModel;
using DraviTec.CoreApp.Infrastructure;
using Ralsatra.GalteLin.Services;
using System.ServiceModel.Description;
using DraviTec.Common.Infrastructure;

/// <summary>
/// Being internal, this type is visible only inside its own assembly.
/// </summary>
internal class ILLicenseModule
{
}

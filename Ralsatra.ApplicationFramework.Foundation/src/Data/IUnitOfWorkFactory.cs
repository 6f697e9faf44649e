/*
 * Factory whose Create method hands callers a unit of work.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Data
{
    public interface IUnitOfWorkFactory
    {
        IUnitOfWork Create();
    }
}

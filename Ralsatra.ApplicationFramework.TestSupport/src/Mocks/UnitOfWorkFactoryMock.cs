/*
 * Builds unit-of-work mocks through the Unity container and sets up each one's object context
 * before returning it.
 */
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Data;

namespace Ralsatra.ApplicationFramework.TestSupport.Mocks
{
	public class UnitOfWorkFactoryMock : IUnitOfWorkFactory
	{
		private readonly IUnityContainer container;

		public UnitOfWorkFactoryMock(IUnityContainer container)
		{
			this.container = container;
		}

		public IUnitOfWork Create()
		{
			// Whether the result is shared or new follows the container's registration.
			var unitOfWork = container.Resolve<UnitOfWorkMock>();
			unitOfWork.SetupObjectContext();

			return unitOfWork;
		}
	}
}

using Ralsatra.ApplicationFramework.Foundation.Data;

namespace Ralsatra.ApplicationFramework.TestSupport.Mocks
{
	/// <summary>
	/// A unit of work without a database: it counts what is done with it, so tests can check
	/// that code under test starts, commits or rolls back its transactions and disposes the
	/// unit of work.
	/// </summary>
	public class UnitOfWorkMock : IUnitOfWork
	{
		public bool IsObjectContextSetUp { get; private set; }

		public int StartedTransactions { get; private set; }

		public int CommittedTransactions { get; private set; }

		public int RolledBackTransactions { get; private set; }

		public bool IsDisposed { get; private set; }

		/// <summary>
		/// Prepares the unit of work before it is handed out; the factory mock calls it.
		/// </summary>
		public void SetupObjectContext()
		{
			this.IsObjectContextSetUp = true;
		}

		public IGenericTransaction StartTransaction()
		{
			this.StartedTransactions++;
			return new TransactionMock(this);
		}

		public void Dispose()
		{
			this.IsDisposed = true;
		}

		private class TransactionMock : IGenericTransaction
		{
			private readonly UnitOfWorkMock unitOfWork;

			public TransactionMock(UnitOfWorkMock unitOfWork)
			{
				this.unitOfWork = unitOfWork;
			}

			public void Commit()
			{
				this.unitOfWork.CommittedTransactions++;
			}

			public void Rollback()
			{
				this.unitOfWork.RolledBackTransactions++;
			}

			public void Dispose()
			{
			}
		}
	}
}

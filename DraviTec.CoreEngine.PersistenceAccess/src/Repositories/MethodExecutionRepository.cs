namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using NHibernate;
    using ObjectModel.Execution;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ObjectModel.Worktable;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Unity;

    /// <summary>
    /// Represents the persistence concern for MethodExecution
    /// </summary>
    public class MethodExecutionRepository : RepositoryBase<ExecutionDurationMethods, int>, IMethodExecutionRepository
    {
        private IUnityContainer unityContainer;
        private Dictionary<string, double> methodFloatingAverage;
        private bool averageEstimationDone;
        private Dictionary<string, int> instrumentIdDictionary;

        public MethodExecutionRepository(ISessionFactory sessionFactory)
            : base(sessionFactory)
        {
            // The container is fetched from the service locator at construction, so the locator
            // must be configured before this repository is created.
            this.unityContainer = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUnityContainer>();
            this.methodFloatingAverage = new Dictionary<string, double>();
            this.averageEstimationDone = false;
            this.instrumentIdDictionary = new Dictionary<string, int>();
        }

        /// <summary>
        /// Returns all details of execution methods
        /// </summary>
        /// <returns>list of execution durations</returns>
        public IList<ExecutionDurationMethods> MethodExecutionDetails()
        {
            return Session.QueryOver<ExecutionDurationMethods>().List();
        }

        /// <summary>
        /// Updates duration dictionary
        /// </summary>
        /// <param name="durationDictionary">dictionary containing method name, duration</param>
        /// <param name="connectedInstrument">connected instrument</param>
        public void AddDurationDictionary(Dictionary<string, List<double>> durationDictionary, DraviTec.Common.Infrastructure.Instrument connectedInstrument)
        {
            double calculatedAverage = -1;
            using (var unitOfWork = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            using (var transaction = unitOfWork.StartTransaction())
            {
                try
                {
                    ExecutionDurationMethods executionDurationMethods;

                    int instrumentId;
                    // Instrument ids are cached per instrument type name for the lifetime of this
                    // repository. A name with no Instrument row makes SingleOrDefault return null
                    // and the Id access throw, which rolls the transaction back.
                    if (!instrumentIdDictionary.ContainsKey(connectedInstrument.InstrumentType.ToString()))
                    {
                        instrumentId = Session.QueryOver<Instrument>().Where(x => x.Name == connectedInstrument.InstrumentType.ToString()).SingleOrDefault().Id;
                        instrumentIdDictionary.Add(connectedInstrument.InstrumentType.ToString(), instrumentId);
                    }
                    else
                    {
                        instrumentId = instrumentIdDictionary[connectedInstrument.InstrumentType.ToString()];
                    }

                    foreach (var methodName in durationDictionary.Keys)
                    {
                        // Reset per method so a previous method's average is not cached under this
                        // name.
                        calculatedAverage = -1;
                        executionDurationMethods = Session.QueryOver<ExecutionDurationMethods>().Where(x => x.MethodName == methodName && x.Instrument.Id == instrumentId).SingleOrDefault();
                        if (executionDurationMethods != null)
                        {
                            calculatedAverage = CalculateAverageDurationAndUpdateDataset(durationDictionary[methodName], executionDurationMethods);
                        }

                        // -1 marks a method with no ExecutionDurationMethods row for this
                        // instrument. Such methods get no rows and no cached average.
                        if (calculatedAverage != -1)
                        {
                            methodFloatingAverage[methodName] = calculatedAverage;
                        }
                    }

                    // One commit covers every method in the dictionary, so a failure on any method
                    // discards all updates.
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Updates duration
        /// </summary>
        /// <param name="methodName">method name</param>
        /// <param name="duration">duration of execution</param>
        /// <param name="connectedInstrument">connected instrument</param>
        public void AddDuration(string methodName, double duration, DraviTec.Common.Infrastructure.Instrument connectedInstrument)
        {
            double calculatedAverage = -1;
            using (var unitOfWork = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                using (var transaction = unitOfWork.StartTransaction())
                {
                    try
                    {
                        ExecutionDurationMethods executionDurationMethods;
                        int instrumentId = Session.QueryOver<Instrument>().Where(x => x.Name == connectedInstrument.InstrumentType.ToString()).SingleOrDefault().Id;
                        executionDurationMethods = Session.QueryOver<ExecutionDurationMethods>().Where(x => x.MethodName == methodName && x.Instrument.Id == instrumentId).SingleOrDefault();
                        if (executionDurationMethods != null)
                        {
                            calculatedAverage = CalculateAverageDurationAndUpdateDataset(duration, executionDurationMethods);
                            // Commit happens only when the method row exists; otherwise nothing
                            // was written and the transaction is disposed uncommitted.
                            transaction.Commit();
                        }
                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                }

                // The cache is updated only after a successful commit, so a rolled-back update
                // never changes the cached average.
                if (calculatedAverage != -1)
                {
                    methodFloatingAverage[methodName] = calculatedAverage;
                }
            }
        }

        /// <summary>
        /// Calculates floating average for each execution time and creates/updates data set
        /// </summary>
        /// <param name="duration">execution duration</param>
        /// <param name="executionDurationMethods">method containing current execution</param>
        /// <returns>floating average</returns>
        private double CalculateAverageDurationAndUpdateDataset(double duration, ExecutionDurationMethods executionDurationMethods)
        {
            double calculatedAverage = 1;
            double durationSum = duration;

            var executionDurations = Session.QueryOver<ExecutionDuration>()
                                                        .Where(x => x.ExecutionDurationMethods.Id == executionDurationMethods.Id)
                                                        .OrderBy(x => x.UpdatedOn).Asc.List();

            foreach (ExecutionDuration currentExecution in executionDurations)
            {
                durationSum += currentExecution.Duration;
            }

            // Average of all stored rows plus the new value. Example: stored 10 and 20, new 30
            // gives 60 / 3 = 20.
            calculatedAverage = durationSum / (executionDurations.Count + 1);

            // When the set is full, the oldest row (index 0 in ascending order) is overwritten and
            // restamped, so it becomes the newest. Otherwise a new row is added.
            if (executionDurations.Count == executionDurationMethods.NumberOfDataSets)
            {
                executionDurations[0].Duration = duration;
                executionDurations[0].FloatingAverage = calculatedAverage;
                executionDurations[0].UpdatedOn = DateTime.Now;

                Session.SaveOrUpdate(executionDurations.First());
            }
            else
            {
                Session.SaveOrUpdate(new ExecutionDuration { Duration = duration, FloatingAverage = calculatedAverage, ExecutionDurationMethods = executionDurationMethods, UpdatedOn = DateTime.Now });
            }

            return calculatedAverage;
        }

        /// <summary>
        /// Calculates floating average for list of execution times and creates/updates data set
        /// </summary>
        /// <param name="durations">list of execution duration</param>
        /// <param name="executionDurationMethods">method containing current execution</param>
        /// <returns>floating average</returns>
        private double CalculateAverageDurationAndUpdateDataset(List<double> durations, ExecutionDurationMethods executionDurationMethods)
        {
            double calculatedAverage = 1;
            double durationSum = 0;

            List<double> ll = new List<double>();

            // The stored values of this method are obtained from the database, oldest first
            var executionDurations = Session.QueryOver<ExecutionDuration>()
                                                        .Where(x => x.ExecutionDurationMethods.Id == executionDurationMethods.Id)
                                                        .OrderBy(x => x.UpdatedOn).Asc.List();

            // If the recent execution times are fewer than the data set size, take existing records from the database
            if (durations.Count < executionDurationMethods.NumberOfDataSets)
            {
                // Fill the set up with stored values, taken newest first, since the oldest rows are
                // the ones overwritten. Example: set size 5, 3 new durations, so up to 2 stored
                // values are taken before the new ones.
                var rem = executionDurationMethods.NumberOfDataSets - durations.Count;
                foreach(var item in executionDurations.Reverse())
                {
                    if (rem == 0) break;
                    ll.Add(item.Duration);
                    rem--;
                }
            }
            // Append all the execution times of the recent activity
            ll.AddRange(durations);

            // Number of values used for the average, at most the data set size
            var llSize = Math.Min(ll.Count, executionDurationMethods.NumberOfDataSets);

            // Calculate the newest average
            for (var i = ll.Count - 1; i >= ll.Count - llSize; i--)
            {
                durationSum += ll[i];
            }
            calculatedAverage = durationSum / llSize;

            // Update the database with at most the data set size of the recent execution times
            var start = Math.Max(durations.Count() - executionDurationMethods.NumberOfDataSets, 0);

            int totalUpdateFromDb;
            // Number of stored rows to overwrite, oldest first; the rest of the written durations
            // become new rows. Example: NumberOfDataSets 5, 4 stored rows, 3 new durations gives 3
            // - 5 + 4 = 2 overwrites and 1 insert, so 5 rows in total.
            if (executionDurations.Count() >= executionDurationMethods.NumberOfDataSets)
            {
                // data present in db is more than what we hold therefore take how much data we hold
                totalUpdateFromDb = Math.Min(executionDurationMethods.NumberOfDataSets, durations.Count());
            }
            else if (executionDurations.Count() <= executionDurationMethods.NumberOfDataSets - durations.Count())
            {
                // data present in db is less than the what we hold after filling up buffer
                // therefore we will need to add new records to the db
                totalUpdateFromDb = 0;
            }
            else if (durations.Count >= executionDurationMethods.NumberOfDataSets)
            {
                // buffer has more data than dataset accpeted therefore replace all data
                totalUpdateFromDb = executionDurations.Count();
            }
            else
            {
                // buffer hasf less number of execution than the rows that we accept in dataset 
                totalUpdateFromDb = durations.Count() -
                    executionDurationMethods.NumberOfDataSets +
                    executionDurations.Count();
            }

            for (var i = start; i < durations.Count; i++)
            {
                // Each written row is stamped one minute apart and backdated, the last at one
                // minute before now. This keeps the input order when rows are later read ordered
                // by UpdatedOn.
                var updateDateTime = DateTime.Now.AddMinutes(i - durations.Count());
                if ((i - start) < totalUpdateFromDb)
                {
                    // if not available in db then we need to add new execution duration otherwise update existing one
                    executionDurations[i - start].Duration = durations[i];
                    executionDurations[i - start].FloatingAverage = calculatedAverage;
                    executionDurations[i - start].UpdatedOn = updateDateTime;

                    Session.SaveOrUpdate(executionDurations[i - start]);
                }
                else
                {
                    Session.SaveOrUpdate(new ExecutionDuration { Duration = durations[i], FloatingAverage = calculatedAverage, ExecutionDurationMethods = executionDurationMethods, UpdatedOn = updateDateTime });
                }
            }

            return calculatedAverage;
        }

        /// <summary>
        /// Gets the floating average time for execution
        /// </summary>
        /// <param name="connectedInstrument">connected instrument</param>
        /// <returns>dictionary containing method name and floating average</returns>
        public Dictionary<string, double> MethodFloatingAverage(DraviTec.Common.Infrastructure.Instrument connectedInstrument)
        {
            // The cache is filled from the database only on the first call per repository
            // instance. Later changes arrive through AddDuration and AddDurationDictionary.
            if (!averageEstimationDone)
            {
                using (var unitOfWork = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
                {
                    int instrumentId = Session.QueryOver<Instrument>().Where(x => x.Name == connectedInstrument.InstrumentType.ToString()).SingleOrDefault().Id;
                    var allMethods = Session.QueryOver<ExecutionDurationMethods>().Where(x => x.Instrument.Id == instrumentId).List();

                    foreach (ExecutionDurationMethods method in allMethods)
                    {
                        // Takes the FloatingAverage of the most recently updated row. A method
                        // with no stored durations gives null from SingleOrDefault and is skipped.
                        var latestDuration = Session.QueryOver<ExecutionDuration>().Where(x => x.ExecutionDurationMethods.Id == method.Id).OrderBy(x => x.UpdatedOn).Desc.Take(1).SingleOrDefault();
                        if (latestDuration == null)
                        {
                            continue;
                        }

                        double methodValue = latestDuration.FloatingAverage;
                        // Keys are method names only, not qualified by instrument. An existing
                        // entry for the name is replaced.
                        methodFloatingAverage[method.MethodName] = methodValue;
                    }

                    averageEstimationDone = true;
                }
            }

            return methodFloatingAverage;
        }
    }
}

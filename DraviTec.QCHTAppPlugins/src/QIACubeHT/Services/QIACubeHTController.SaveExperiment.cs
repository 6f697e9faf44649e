/*
 * Saves the controller's experiment by serializing it to the given path under a type-wide lock,
 * then reports the outcome by publishing a SaveExperimentEvent on the event aggregator. Success
 * and each of three failure kinds (XML serialization, Ralsatra, any other exception) publish one
 * event whose flags tell subscribers which case happened, along with the path and, on failure, the
 * caught exception. Whatever the outcome, CreateOrUpdatePackage runs afterward.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using System;

    using Microsoft.Practices.Composite.Presentation.Events;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Foundation.Exceptions;

    using DraviTec.CoreApp.Infrastructure.Exceptions;
    using DraviTec.CoreApp.CommonDialogs.Events;

    /// <summary>
    /// Services for QiaCube HT controller
    /// </summary>
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="QIACubeHTController"/> class before any instances are created.
        /// Static constructors in C# are guaranteed to run when an instance or static member of a class is referenced.
        /// </summary>
        static QIACubeHTController()
        {
            // Set once in the static constructor, so every instance locks the same object and
            // saves from different instances run one at a time.
            LockObject = new object();
            _iterator = 0;
        }

        #endregion Constructors

        #region Private Methods

        private void SaveExperiment(string path)
        {
            try
            {
                lock (LockObject)
                {
                    // If this throws, the success event below is skipped and control jumps to the
                    // matching catch.
                    serializationService.Serialize(Experiment, path, true);

                    SaveExperimentEvent saveEvent = this.EventAggregator.GetEvent<SaveExperimentEvent>();
                    SaveExperimentEventArgs args = new SaveExperimentEventArgs();
                    args.IsSaved = true;
                    args.Path = path;
                    // Subscribers see IsSaved true only after Serialize has returned without
                    // throwing.
                    saveEvent.Publish(args);
                }
            }
            catch (XmlSerializationServiceException ex)
            {
                // Failure events are built outside the lock; exactly one of the three Is…Exception
                // flags is set, telling which handler caught the error.
                SaveExperimentEvent saveEvent = this.EventAggregator.GetEvent<SaveExperimentEvent>();
                SaveExperimentEventArgs args = new SaveExperimentEventArgs();
                args.IsSaved = false;
                args.IsXmlSerializationServiceException = true;
                args.Path = path;
                args.Exception = ex;
                saveEvent.Publish(args);
            }
            catch (RalsatraException ex)
            {
                SaveExperimentEvent saveEvent = this.EventAggregator.GetEvent<SaveExperimentEvent>();
                SaveExperimentEventArgs args = new SaveExperimentEventArgs();
                args.IsSaved = false;
                args.IsRalsatraException = true;
                args.Path = path;
                args.Exception = ex;
                saveEvent.Publish(args);
            }
            catch (Exception ex)
            {
                SaveExperimentEvent saveEvent = this.EventAggregator.GetEvent<SaveExperimentEvent>();
                SaveExperimentEventArgs args = new SaveExperimentEventArgs();
                args.IsSaved = false;
                args.IsGenericException = true;
                args.Path = path;
                args.Exception = ex;
                saveEvent.Publish(args);
            }
            finally
            {
                // Runs after success and after every handled failure, so the package is refreshed
                // even when the save failed.
                this.CreateOrUpdatePackage();
            }
        }

        #endregion Private Methods
    }
}

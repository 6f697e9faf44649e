/*
 * Holds an experiment's name, description, plug-in key, status, assay and support-package file
 * path as change-notifying properties. Each setter compares the old and new value with the
 * two-argument Equals. Only when they differ does it store the value and then call
 * OnPropertyChanged with the property's name, so assigning the same value twice notifies once. The
 * field is written before that call, so code run by OnPropertyChanged already reads the new value.
 */
namespace DraviTec.CoreApp.ObjectModel.Experiments
{
    using System;
    using DraviTec.CoreApp.ObjectModel.Plugin;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An experiment: its assay, the plug-in it belongs to and where its run stands.
    /// </summary>
    [Serializable]
    public class Experiment : ObjectModelBase
    {
        private string name;
        private string description;
        private AppPluginKey pluginKey;
        /// <summary>
        /// Starts as NotStarted, the enum's zero member, until a value is set.
        /// </summary>
        private ExperimentStatus experimentStatus;
        private AssayBase assayBase;
        private string intermediateSupportPackageFilePath;

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // Two nulls count as equal, so setting null on a fresh object raises nothing;
                // strings compare by content, not by reference.
                if (!Equals(this.name, value))
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (!Equals(this.description, value))
                {
                    this.description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }

        public AppPluginKey PluginKey
        {
            get
            {
                return this.pluginKey;
            }

            set
            {
                // PluginKey overrides Equals, so a different key object of the same type with the
                // same Name, Instrument and PublicToken counts as unchanged and is neither stored
                // nor announced.
                if (!Equals(this.pluginKey, value))
                {
                    this.pluginKey = value;
                    this.OnPropertyChanged("PluginKey");
                }
            }
        }

        public ExperimentStatus ExperimentStatus
        {
            get
            {
                return this.experimentStatus;
            }

            set
            {
                if (!Equals(this.experimentStatus, value))
                {
                    this.experimentStatus = value;
                    this.OnPropertyChanged("ExperimentStatus");
                }
            }
        }

        public AssayBase AssayBase
        {
            get
            {
                return this.assayBase;
            }

            set
            {
                if (!Equals(this.assayBase, value))
                {
                    this.assayBase = value;
                    this.OnPropertyChanged("AssayBase");
                }
            }
        }

        public string IntermediateSupportPackageFilePath
        {
            get
            {
                return this.intermediateSupportPackageFilePath;
            }

            set
            {
                if (!Equals(this.intermediateSupportPackageFilePath, value))
                {
                    this.intermediateSupportPackageFilePath = value;
                    this.OnPropertyChanged("IntermediateSupportPackageFilePath");
                }
            }
        }
    }
}

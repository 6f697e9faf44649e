/*
 * Holds a liquid sample's editable name, description and worktable position, and raises change
 * notifications through the inherited OnPropertyChanged only when an assigned value actually
 * differs. A list of output column numbers is created once in the constructor, and its count
 * decides whether the sample counts as used.
 */
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections ;
using System ;
using System.ComponentModel ;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    [Serializable]
    public class Sample : Common.ObjectModel.Worktable.Liquid
    {
        private string description;
        private string name ;
        private Common.ObjectModel.Worktable.Position position ;

        /// <summary>
        /// Exposed only through a getter, so callers can change its contents but never swap the
        /// instance; IsUsed reads its count.
        /// </summary>
        private RalsatraObservableList<int> outputColumn ;

        public Sample()
        {
            this.outputColumn = new RalsatraObservableList<int>();

        }

        public string Description
        {
            get { return description; }
            set
            {
                // Comparing before assigning means that setting the same string again raises no
                // notification; string inequality compares contents.
                if (this.description != value)
                {
                    this.description = value;
                    this.OnPropertyChanged("Description") ;
                }
            }
        }

        public string Name
        {
            get
            {
                return this.name ;
            }
            set
            {
                if (this.name != value)
                {
                    this.name = value ;
                    this.OnPropertyChanged("Name") ;
                }
            }
        }

        public RalsatraObservableList<int> OutputColumn
        {
            get { return outputColumn; }
        }

        /// <summary>
        /// Gets or sets the row id; assigned samples have a negative row id.
        /// </summary>
        public int RowID { get; set; }

        /// <summary>
        /// Gets whether the sample is used, i.e. has output columns.
        /// </summary>
        public bool IsUsed
        {
            // An empty list means unused; a single entry such as 3 makes this true.
            get { return this.outputColumn.Count > 0; }
        }

        /// <summary>
        /// Gets the position the sample comes from (its <see cref="Position"/>).
        /// </summary>
        public Common.ObjectModel.Worktable.Position SourcePosition
        {
            // Reads the same field as Position, so both always return the same object.
            get { return this.position; }
        }

        public Common.ObjectModel.Worktable.Position Position
        {
            get
            {
                return this.position;
            }
            set
            {
                if (this.position != value)
                {
                    this.position = value;
                    this.OnPropertyChanged("Position");
                }
            }
        }

    }
}

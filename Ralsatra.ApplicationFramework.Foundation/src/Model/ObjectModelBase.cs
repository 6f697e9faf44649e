namespace Ralsatra.ApplicationFramework.Foundation.Model
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// The base class for all object model classes in the Ralsatra framework.
    /// </summary>
    [System.Serializable]
    public abstract class ObjectModelBase : CloneBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectModelBase"/> class.
        /// </summary>
        protected ObjectModelBase() : base()
        {
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        /// <remarks>The property might not be used in implementations or must be redefined in derived classes to
        /// make use of visibility attribute in designer.</remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XmlIgnore]
        public virtual int Id
        {
            // Defaults to 0 until assigned. Hidden from designer serialization and skipped by
            // XmlSerializer, so it never travels through those paths.
            get;
            set;
        }
    }
}

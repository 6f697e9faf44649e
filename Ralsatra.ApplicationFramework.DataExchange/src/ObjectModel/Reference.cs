namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// This class defines a reference.
    /// This generic reference can be implemented by the device specific file formats as needed.
    /// </summary>
    [System.Serializable]
    public class Reference : ObjectModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Reference"/> class.
        /// </summary>
        public Reference()
        {
            // OtherInfo starts as an empty collection so callers can add items at once. It stays
            // out of the XML until something is added.
            this.OtherInfo = new DataExtensionCollection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Reference"/> class.
        /// </summary>
        /// <param name="name">The reference name</param>
        /// <param name="comment">The reference comment</param>
        public Reference(string name, string comment) : this(name, string.Empty, comment)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Reference"/> class.
        /// </summary>
        /// <param name="name">The reference name</param>
        /// <param name="type">The reference type</param>
        /// <param name="comment">The reference comment</param>
        public Reference(string name, string type, string comment) : this()
        {
            // The two-argument constructor passes an empty string for Type, not null. An empty
            // Type is still written as an attribute, while a null Type is left out.
            this.Name = name;
            this.Type = type;
            this.Comment = comment;
        }
        #endregion

        #region Property
        /// <summary>
        /// Gets or sets the name of the reference sample.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the reference sample.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "JaDo: Naming is intended")]
        [XmlAttribute]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the reference comment.
        /// </summary>
        [XmlAttribute]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the additional information relevant for the data analysis.
        /// Arbitrary combinations from Simple and Complex are allowed.
        /// An Object of the type Simple or Complex that has no name should not be provided
        /// </summary>
        [XmlArrayItem(Type = typeof(Simple))]
        [XmlArrayItem(Type = typeof(Complex))]
        [XmlArray("OtherInfo")]
        public DataExtensionCollection OtherInfo { get; set; }
        #endregion

        /// <summary>
        /// XML serialization helper method.
        /// Conditional serialization pattern for XML serialization, used to exclude OtherInfo from serialization in case it is empty
        /// </summary>
        /// <returns>true if OtherInfo exists and is not empty, false otherwise</returns>
        public bool ShouldSerializeOtherInfo()
        {
            // XmlSerializer calls this ShouldSerialize method by naming convention, so a null or
            // empty OtherInfo leaves out the whole OtherInfo element instead of writing an empty
            // one. Renaming the method or the property breaks that pairing without any compile
            // error.
            return this.OtherInfo != null && !this.OtherInfo.IsEmpty;
        }

        /// <summary>
        /// Deep Clone Method.
        /// Does not perform a complete deep clone, but fulfills the expectation of a test engineer.
        /// </summary>
        /// <returns> an instance of object model basic type reference</returns>
        public Reference DeepClone()
        {
            // The cast assumes the Clone method from ObjectModelBase returns an instance of the
            // runtime type, so a Reference always gives back a Reference. How deep the copy of
            // OtherInfo goes depends on that base method.
            return (Reference)this.Clone();
        }

        /// <summary>
        /// Deep Clone Method.
        /// Does not perform a complete deep clone, but fulfills the expectation of a test engineer.
        /// Omitting copying persistence related information to support cloning in the DB case.
        /// </summary>
        /// <returns> an instance of object model basic type reference</returns>
        public Reference DeepCloneWithoutPersistenceInformation()
        {
            // The same as DeepClone, but persistence related information is not copied, so the
            // clone can be stored as a new entry in the database case.
            return (Reference)this.CloneWithoutPersistenceInformation();
        }
    }
}

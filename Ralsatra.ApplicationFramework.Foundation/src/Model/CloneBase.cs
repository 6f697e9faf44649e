/*
 * Gives model objects two ways to copy themselves, a structural equality check, and helpers that
 * turn int, long and bool lists into strings and back. Clone copies the whole object graph through
 * binary serialization. CloneWithoutPersistenceInformation instead walks public instance
 * properties by reflection, skips those marked XmlIgnore, recurses into nested CloneBase values,
 * hands collections to CloneList, CloneArray or CloneDictionary, and finally resets the Id of an
 * ObjectModelBase result. DeepEquals walks the same properties and dispatches to
 * CompareCollections or CompareValues, which recurse through CompareCollectionItems and
 * CompareSequencedCollections back into DeepEquals for nested models. The class keeps no instance
 * fields: every method works only on its arguments and on the object's properties.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text;
    using System.Xml.Serialization;

    using Ralsatra.ApplicationFramework.Foundation.Resources;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Binary cloning serializes the runtime type, and SerializableAttribute is not inherited, so
    /// each derived class needs this attribute too or Clone throws a SerializationException.
    /// </summary>
    [Serializable]
    public abstract class CloneBase : ValidationBase
    {
        /// <summary>
        /// Placed between numbers by the CSV build methods and split on by the CSV parse methods,
        /// so [1, 2, 3] becomes "1;2;3" and back.
        /// </summary>
        public const char XmlSeparator = ';';

        protected CloneBase()
        {
        }

        /// <summary>
        /// Deep copy of everything the formatter serializes, which is fields, including those
        /// behind XmlIgnore-marked properties and the Id, unless marked NonSerialized. Every object
        /// reachable from this one must be serializable. The result is typed object, so callers
        /// cast it to their own type.
        /// </summary>
        protected object Clone()
        {
            return this.CloneByBinarySerialization();
        }

        /// <summary>
        /// Produces the copy built by CloneByReflection: properties marked XmlIgnore keep the
        /// defaults of a freshly constructed object, and an ObjectModelBase copy gets Id 0.
        /// </summary>
        protected object CloneWithoutPersistenceInformation()
        {
            return this.CloneByReflection();
        }

        private object CloneByBinarySerialization()
        {
            return CloneByBinarySerialization(this);
        }

        /// <summary>
        /// Static so that CloneList and CloneArray can use it as a fallback for serializable items
        /// that are not CloneBase.
        /// </summary>
        private static object CloneByBinarySerialization(object objectToClone)
        {
            IFormatter bf = new BinaryFormatter();

            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, objectToClone);
                // Serialize leaves the position at the end of the stream; without rewinding,
                // Deserialize would start reading past the data and fail.
                ms.Seek(0L, SeekOrigin.Begin);
                return bf.Deserialize(ms);
            }
        }

        /// <summary>
        /// Creates a fresh instance and copies readable public instance properties one by one,
        /// choosing by property type: nested CloneBase values recurse, value types and strings go
        /// through setters, and collections go to CloneList or CloneDictionary. Two named
        /// observable interfaces are treated as lists. A property type it cannot copy throws
        /// InvalidOperationException, so adding such a property to a model breaks this clone for
        /// that model.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "MK: This method makes heavy use of reflection and is therefore complex by its nature.")]
        [SuppressMessage("Microsoft.Performance", "CA1800", Justification = "MK: The newinstance variable is created as an object and type-checked multiple times on purpose.")]
        private object CloneByReflection()
        {
            Type myType = this.GetType();

            // A runtime type whose name ends with "Proxy" is replaced by its direct base type, so
            // the copy is created from that type and only its properties are copied; only one
            // level is stripped.
            if (myType.Name.EndsWith("Proxy", StringComparison.Ordinal))
            {
                myType = myType.BaseType;
            }

            // Needs a public parameterless constructor on the chosen type, otherwise Activator
            // throws MissingMethodException. CloneList and CloneDictionary read the collection
            // this constructor creates and throw if it is null.
            object newinstance = Activator.CreateInstance(myType);

            PropertyInfo[] piArray = myType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo pi in piArray)
            {
                // The flag stays true, meaning the property is copied, unless an
                // XmlIgnoreAttribute is found. GetCustomAttributes(true) also searches inherited
                // declarations, but the exact-type test means a subclass of XmlIgnoreAttribute
                // does not count.
                bool ignoreProperty = true;
                foreach (Attribute attr in pi.GetCustomAttributes(true))
                {
                    if (attr.GetType() == typeof(XmlIgnoreAttribute))
                    {
                        ignoreProperty = false;
                    }
                }

                // Write-only properties are skipped as well, because there is nothing to read from
                // the source.
                ignoreProperty = ignoreProperty && pi.CanRead;
                if (ignoreProperty)
                {
                    // Only types derived from CloneBase match here. The nested value is copied by
                    // the same reflection rules, so its own Id is reset too; a null value leaves
                    // the new instance's constructor default.
                    if (pi.PropertyType.IsSubclassOf(typeof(CloneBase)) && pi.CanWrite)
                    {
                        object value = pi.GetValue(this, null);
                        if (value != null)
                        {
                            CloneBase cloneBase = value as CloneBase;
                            pi.SetValue(newinstance, cloneBase.CloneByReflection(), null);
                        }
                    }
                    else if (pi.PropertyType.IsValueType && pi.CanWrite)
                    {
                        // A Nullable<T> with no value boxes to null and is skipped, keeping the
                        // constructor default; other structs are assigned as a boxed copy.
                        object value = pi.GetValue(this, null);
                        if (value != null)
                        {
                            pi.SetValue(newinstance, value, null);
                        }
                    }
                    else if (pi.PropertyType.Equals(typeof(string)) && pi.CanWrite)
                    {
                        object value = pi.GetValue(this, null) as string;
                        if (value != null)
                        {
                            string valueString = value as string;
                            if (valueString != null)
                            {
                                // string.Copy gives a separate string instance with the same
                                // characters; a null string is skipped and the new instance keeps
                                // its default.
                                string clone = string.Copy(valueString);
                                pi.SetValue(newinstance, clone, null);
                            }
                            else
                            {
                                throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneByReflection_NoString_Exception, pi.PropertyType.FullName));
                            }
                        }
                    }
                    else if (pi.PropertyType.GetInterface("ICollection", true) != null)
                    {
                        // The ICollection test above matches by name and ignores case, so it finds
                        // the non-generic ICollection implemented by List<T>, Dictionary<TKey,
                        // TValue>, arrays, Stack and Queue. This branch does not require a setter,
                        // because lists and dictionaries are refilled in place on the new
                        // instance; only arrays are assigned through the setter.
                        Type listType = pi.PropertyType.GetInterface("IList", true);
                        Type dictType = pi.PropertyType.GetInterface("IDictionary", true);

                        // IList is tested before IDictionary, so a type implementing both is
                        // treated as a list. Arrays also land here, and CloneList passes them on
                        // to CloneArray.
                        if (listType != null)
                        {
                            CloneList(this, newinstance, pi);
                        }
                        else if (dictType != null)
                        {
                            CloneDictionary(this, newinstance, pi);
                        }
                        else
                        {
                            // Collections that are neither lists nor dictionaries are rejected
                            // here, with dedicated messages for Stack and Queue. This happens even
                            // when the property is read-only.
                            if (pi.PropertyType.Equals(typeof(Stack)) || pi.PropertyType.Equals(typeof(Stack<>)))
                            {
                                throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneByReflection_StackCloneNotSupported_Exception, pi.PropertyType.FullName));
                            }
                            else if (pi.PropertyType.Equals(typeof(Queue)) || pi.PropertyType.Equals(typeof(Queue<>)))
                            {
                                throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception, pi.DeclaringType.FullName, pi.PropertyType.FullName));
                            }
                            else
                            {
                                throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception, pi.DeclaringType.FullName, pi.PropertyType.FullName));
                            }
                        }
                    }
                    else if (pi.PropertyType.IsInterface)
                    {
                        // Interface types are matched by metadata name, where `1 marks one generic
                        // type parameter. Both interfaces are copied as lists, so the value on the
                        // new instance must also implement IList for CloneList to succeed. Any
                        // other interface-typed property throws, even if it is read-only.
                        if (pi.PropertyType.Name == "IRalsatraObservableList`1")
                        {
                            CloneList(this, newinstance, pi);
                        }
                        else if (pi.PropertyType.Name == "IRalsatraObservableCollection`1")
                        {
                            CloneList(this, newinstance, pi);
                        }
                        else
                        {
                            throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception,  pi.DeclaringType.FullName, pi.PropertyType.FullName));
                        }
                    }
                    else
                    {
                        // For the remaining reference types, a writable property always throws,
                        // with a separate message when the type implements ICloneable. A read-only
                        // one is skipped and keeps whatever the constructor set.
                        if (pi.PropertyType.GetInterface("ICloneable", true) != null && pi.CanWrite)
                        {
                            throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception, pi.DeclaringType.FullName, pi.PropertyType.FullName));
                        }
                        if (pi.CanWrite)
                        {
                            throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception, pi.DeclaringType.FullName, pi.PropertyType.FullName));
                        }
                    }
                }
            }

            // Runs after the loop, so it overrides any Id copied above; nested CloneBase copies
            // get the same reset through their own CloneByReflection call.
            if (newinstance is ObjectModelBase)
            {
                ((ObjectModelBase)newinstance).Id = 0;
            }

            return newinstance;
        }

        /// <summary>
        /// Copies the collection named by propertyInfo into the list that already exists on
        /// newInstance, item by item. Arrays go to CloneArray instead, because they cannot be
        /// cleared and grown.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800", Justification = "MK: The obj variable is created as an object and type-checked multiple times on purpose.")]
        private static void CloneList(CloneBase instanceToClone, object newInstance, PropertyInfo propertyInfo)
        {
            // A null collection on the source throws here, which stops the whole clone.
            IEnumerable enumCollectionToClone = propertyInfo.GetValue(instanceToClone, null) as IEnumerable;
            if (enumCollectionToClone == null)
            {
                throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_ExpectedEnumerable_Exception, propertyInfo.DeclaringType.FullName));
            }

            if (propertyInfo.PropertyType.IsArray)
            {
                CloneArray(propertyInfo, instanceToClone, enumCollectionToClone, newInstance);
            }
            else
            {
                IList listOfNewInstance = propertyInfo.GetValue(newInstance, null) as IList;
                if (listOfNewInstance == null)
                {
                    throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_ExpectedIList_Exception, propertyInfo.DeclaringType.FullName));
                }

                // Clearing first drops any items the constructor added, so the copy holds exactly
                // the source items in source order.
                listOfNewInstance.Clear();

                foreach (object obj in enumCollectionToClone)
                {
                    // Null items are kept as null so that positions match the source.
                    if (obj == null)
                    {
                        listOfNewInstance.Add(obj);
                        continue;
                    }

                    // Items are tested in this order: CloneBase, string, value type, non-generic
                    // collection, then serializable. For example, a List<int> item is IList but
                    // not ICloneable, so it throws instead of reaching the serialization fallback.
                    if (obj is CloneBase)
                    {
                        listOfNewInstance.Add(((CloneBase)obj).CloneByReflection());
                    }
                    else if (obj.GetType().Equals(typeof(string)))
                    {
                        listOfNewInstance.Add(string.Copy((string)obj));
                    }
                    else if (obj.GetType().IsValueType)
                    {
                        listOfNewInstance.Add(obj);
                    }
                    else if (obj is IList || obj is IDictionary || obj is Stack || obj is Queue)
                    {
                        // The copy is whatever the item's own Clone method returns.
                        ICloneable cloneableObj = obj as ICloneable;
                        if (cloneableObj != null)
                        {
                            listOfNewInstance.Add(cloneableObj.Clone());
                        }
                        else
                        {
                            throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception, obj.GetType().FullName));
                        }
                    }
                    else if (obj.GetType().Equals(typeof(Stack<>)) || obj.GetType().Equals(typeof(Queue<>)) || obj.GetType().Equals(typeof(HashSet<>)))
                    {
                        throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception, obj.GetType().FullName));
                    }
                    else if (obj.GetType().IsSerializable)
                    {
                        // we retrieved a generic collection of an arbitrary type, in this case we can use serialization to clone the object entirely
                        listOfNewInstance.Add(CloneByBinarySerialization(obj));
                    }
                    else
                    {
                        // we should never match the following case
                        throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception, obj.GetType().FullName));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new array with the property's element type and the source length, fills it
        /// index by index using CloneList's item rules, and assigns it through the setter, so an
        /// array property needs a setter.
        /// </summary>
        private static void CloneArray(PropertyInfo propertyInfo, CloneBase instanceToClone, IEnumerable enumCollectionToClone, object newInstance)
        {
            Type arrayElementType = propertyInfo.PropertyType.GetElementType();
            Array arrayOfInstanceToClone = propertyInfo.GetValue(instanceToClone, null) as Array;
            if (arrayOfInstanceToClone == null)
            {
                throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_ObjectNotAnArray, propertyInfo.Name, propertyInfo.DeclaringType.FullName));
            }

            // For example, a source int[3] yields a new int[3], and a zero-length source yields an
            // empty array of the same element type.
            Array newArray = Array.CreateInstance(arrayElementType, arrayOfInstanceToClone.Length);
            int idx = 0;

            foreach (object obj in enumCollectionToClone)
            {
                // The original item is stored first and then replaced by a copy in the branches
                // below; null and value-type items keep it.
                newArray.SetValue(obj, idx);

                if (obj == null)
                {
                    newArray.SetValue(obj, idx);
                    // idx must advance here, because continue skips the increment at the end of
                    // the loop.
                    ++idx;
                    continue;
                }

                else if (obj is CloneBase)
                {
                    newArray.SetValue(((CloneBase)obj).CloneByReflection(), idx);
                }
                else if (obj.GetType().Equals(typeof(string)))
                {
                    newArray.SetValue(string.Copy((string)obj), idx);
                }
                else if (obj.GetType().IsValueType)
                {
                    newArray.SetValue(obj, idx);
                }
                else if (obj is IList || obj is IDictionary || obj is Stack || obj is Queue)
                {
                    ICloneable cloneableObj = obj as ICloneable;
                    if (cloneableObj != null)
                    {
                        newArray.SetValue(cloneableObj.Clone(), idx);
                    }
                    else
                    {
                        throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception, obj.GetType().FullName));
                    }
                }
                else if (obj.GetType().Equals(typeof(Stack<>)) || obj.GetType().Equals(typeof(Queue<>)) || obj.GetType().Equals(typeof(HashSet<>)))
                {
                    throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception, obj.GetType().FullName));
                }
                else if (obj.GetType().IsSerializable)
                {
                    // we retrieved a generic collection of an arbitrary type, in this case we can use serialization to clone the object entirely
                    newArray.SetValue(CloneByBinarySerialization(obj), idx);
                }
                else
                {
                    // we should never match the following case
                    throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception, obj.GetType().FullName));
                }

                // Advancing after each item keeps every copy at its source position.
                ++idx;
            }

            propertyInfo.SetValue(newInstance, newArray, null);
        }

        /// <summary>
        /// Refills the dictionary that already exists on newInstance with the source entries. Keys
        /// are reused as they are, and only values are copied. A null source or target throws.
        /// Unlike CloneList, there is no serialization fallback, so a value of an unhandled type
        /// throws.
        /// </summary>
        private static void CloneDictionary(CloneBase instanceToClone, object newInstance, PropertyInfo propertyInfo)
        {
            IEnumerable enumCollectionToClone = propertyInfo.GetValue(instanceToClone, null) as IEnumerable;
            if (enumCollectionToClone == null)
            {
                throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_ExpectedEnumerable_Exception, propertyInfo.DeclaringType.FullName));
            }

            IDictionary dictionaryToClone = propertyInfo.GetValue(newInstance, null) as IDictionary;
            if (dictionaryToClone == null)
            {
                throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception, propertyInfo.DeclaringType.FullName));
            }

            // Clearing drops entries added by the constructor; the indexer then adds each source
            // key once.
            dictionaryToClone.Clear();

            // CloneByReflection calls this method only for types implementing IDictionary, so the
            // cast holds; a generic Dictionary yields DictionaryEntry through its non-generic
            // interface.
            foreach (DictionaryEntry valueDictionaryEntry in (IDictionary)enumCollectionToClone)
            {
                if (valueDictionaryEntry.Value == null)
                {
                    dictionaryToClone[valueDictionaryEntry.Key] = null;
                }
                else if (valueDictionaryEntry.Value is CloneBase)
                {
                    CloneBase cloneBase = (CloneBase)valueDictionaryEntry.Value;
                    // CloneBase values are copied with Clone, which uses binary serialization
                    // rather than reflection. They therefore keep their XmlIgnore-marked data and
                    // their Id, and they must be serializable.
                    dictionaryToClone[valueDictionaryEntry.Key] = cloneBase.Clone();
                }
                else if (valueDictionaryEntry.Value.GetType().IsValueType)
                {
                    // Value types are stored as a boxed copy.
                    dictionaryToClone[valueDictionaryEntry.Key] = valueDictionaryEntry.Value;
                }
                else if (valueDictionaryEntry.Value.GetType().Equals(typeof(string)))
                {
                    if (valueDictionaryEntry.Value != null)
                    {
                        string valueString = valueDictionaryEntry.Value as string;
                        if (valueString != null)
                        {
                            string clone = string.Copy(valueString);
                            dictionaryToClone[valueDictionaryEntry.Key] = clone;
                        }
                        else
                        {
                            throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneByReflection_NoString_Exception, propertyInfo.DeclaringType.FullName));
                        }
                    }
                }
                else if (valueDictionaryEntry.Value is IList || valueDictionaryEntry.Value is IDictionary || valueDictionaryEntry.Value is Stack || valueDictionaryEntry.Value is Queue)
                {
                    if (valueDictionaryEntry.Value != null)
                    {
                        ICloneable cloneableValue = valueDictionaryEntry.Value as ICloneable;
                        if (cloneableValue != null)
                        {
                            dictionaryToClone[valueDictionaryEntry.Key] = cloneableValue.Clone();
                        }
                        else
                        {
                            throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception, valueDictionaryEntry.Value.GetType().Name));
                        }
                    }
                }
                else if (valueDictionaryEntry.Value.GetType().Equals(typeof(Stack<>)) || valueDictionaryEntry.Value.GetType().Equals(typeof(Queue<>)) || valueDictionaryEntry.Value.GetType().Equals(typeof(HashSet<>)))
                {
                    throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception, (valueDictionaryEntry.Value.GetType().Name)));
                }
                else
                {
                    // we should never match the following case
                    throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception, (valueDictionaryEntry.Value.GetType().Name)));
                }
            }
        }

        /// <summary>
        /// Compares this object with another of exactly the same runtime type, property by
        /// property, and returns false at the first difference. Properties marked XmlIgnore are
        /// skipped. Readable collection properties go to CompareCollections; other properties are
        /// compared only when they are both readable and writable, so read-only scalars never
        /// affect the result.
        /// </summary>
        public bool DeepEquals(object instance)
        {
            if (instance == null)
            {
                return false;
            }

            Type myType = this.GetType();
            Type otherInstanceType = instance.GetType();

            // An object and an instance of a type derived from its type count as unequal.
            if (myType != otherInstanceType)
            {
                return false;
            }

            PropertyInfo[] piArray = myType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            // make a dictionary of all properties of the instance passed to this method for faster lookup later
            PropertyInfo[] piInstanceArray = otherInstanceType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            Dictionary<string, PropertyInfo> instancePropertyInfoDictionary = new Dictionary<string, PropertyInfo>();

            foreach (PropertyInfo propInfo in piInstanceArray)
            {
                instancePropertyInfoDictionary.Add(propInfo.Name, propInfo);
            }

            foreach (PropertyInfo pi in piArray)
            {
                PropertyInfo piInstance;
                // Both objects have the same type, so this lookup finds a property for each name.
                instancePropertyInfoDictionary.TryGetValue(pi.Name, out piInstance);

                // This is the same exact-type XmlIgnore test used in CloneByReflection, so ignored
                // properties are neither copied nor compared.
                bool compare = true;
                foreach (Attribute attr in pi.GetCustomAttributes(true))
                {
                    if (attr.GetType() == typeof(XmlIgnoreAttribute))
                    {
                        compare = false;
                    }
                }

                // For collections only readability is required; a null on either side is handled
                // inside CompareCollections.
                if (compare && pi.CanRead && IsSupportedCollectionType(pi.PropertyType))
                {
                    // we have a collection here, let's compare it accordingly!
                    ICollection list1 = (ICollection)pi.GetValue(this, BindingFlags.Public | BindingFlags.Instance, null, null, null);
                    ICollection list2 = (ICollection)piInstance.GetValue(instance, BindingFlags.Public | BindingFlags.Instance, null, null, null);

                    if (!CompareCollections(list1, list2))
                    {
                        return false;
                    }
                }
                else if (compare && pi.CanWrite && pi.CanRead)
                {
                    // we have a single object here (not a collection), compare it straightforward!
                    object propertyValue1 = pi.GetValue(this, BindingFlags.Public | BindingFlags.Instance, null, null, null);
                    // The piInstance read here is never null, because both objects have the same
                    // type.
                    object propertyValue2 = piInstance.GetValue(instance, BindingFlags.Public | BindingFlags.Instance, null, null, null);

                    if (!CompareValues(propertyValue1, propertyValue2))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true for types implementing non-generic ICollection and for the two named
        /// observable interfaces. DeepEquals casts the values of these properties to ICollection.
        /// </summary>
        private static bool IsSupportedCollectionType(Type propertyType)
        {
            if (propertyType.GetInterface("ICollection") != null)
            {
                return true;
            }
            else if (propertyType.IsInterface)
            {
                if (propertyType.Name == "IRalsatraObservableList`1" || propertyType.Name == "IRalsatraObservableCollection`1")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when both values are null and false when only the first is null. A value
        /// type is compared with Equals on the boxed value, so 1 and 1L differ. A CloneBase-derived
        /// value recurses into DeepEquals, which returns false if value2 is null or of another
        /// type. A string uses ordinal Equals. Values of any other type reach the final return true
        /// without being compared.
        /// </summary>
        private static bool CompareValues(object value1, object value2)
        {
            if (value1 == null && value2 == null)
            {
                return true;
            }

            if (value1 == null && value2 != null)
            {
                return false;
            }

            // A null value2 here makes Equals return false.
            if (value1.GetType().IsValueType)
            {
                if (!value1.Equals(value2))
                {
                    return false;
                }
            }
            else if (value1.GetType().IsSubclassOf(typeof(CloneBase)))
            {
                // When value2 is not a CloneBase, the as-cast gives null and DeepEquals returns
                // false.
                CloneBase cloneBase1 = value1 as CloneBase;
                CloneBase cloneBase2 = value2 as CloneBase;

                if (!cloneBase1.DeepEquals(cloneBase2))
                {
                    return false;
                }
            }
            else if (value1 is string)
            {
                if (!value1.Equals(value2))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Items must have the same runtime type, so a boxed int 3 and a boxed long 3 fail already
        /// at the type check. Nested collections recurse into CompareCollections, and anything else
        /// goes to CompareValues.
        /// </summary>
        private static bool CompareCollectionItems(object obj1, object obj2)
        {
            if (obj1 == null && obj2 == null)
            {
                return true;
            }

            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            if (obj1.GetType() != obj2.GetType())
            {
                return false;
            }

            // Nested collections are recognised by the non-generic ICollection interface, for
            // example a List<int> inside a list.
            if (obj1.GetType().GetInterface("ICollection") != null)
            {
                if (!CompareCollections((ICollection)obj1, (ICollection)obj2))
                {
                    return false;
                }
            }
            else if (!CompareValues(obj1, obj2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method checks if two sequences are equal.
        /// </summary>
        private static bool CompareSequencedCollections(ICollection collection1, ICollection collection2)
        {
            // Order matters: [1, 2] and [2, 1] fail at the first position. The counts are checked
            // first so that the loop can advance both enumerators the same number of times without
            // checking the result of MoveNext.
            if (collection1.Count != collection2.Count)
            {
                return false;
            }

            IEnumerator enumerator1 = collection1.GetEnumerator();
            IEnumerator enumerator2 = collection2.GetEnumerator();

            for (int i = 0; i < collection1.Count; i++)
            {
                enumerator1.MoveNext();
                enumerator2.MoveNext();

                object obj1 = enumerator1.Current;
                object obj2 = enumerator2.Current;

                if (obj1 != null && obj2 != null)
                {
                    if (!CompareCollectionItems(obj1, obj2))
                    {
                        return false;
                    }
                }
                else
                {
                    // Reaching this point with both items null counts as a match at this position.
                    if (obj1 == null && obj2 != null)
                    {
                        return false;
                    }

                    if (obj1 != null && obj2 == null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// After an equal count, lists, arrays, Stack, Queue and their generic forms are compared
        /// in enumeration order, and dictionaries by key lookup. A collection matching none of the
        /// branches throws InvalidOperationException.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800", Justification = "MK: Casting twice is ok here.")]
        private static bool CompareCollections(ICollection collection1, ICollection collection2)
        {
            if (collection1 == null || collection2 == null)
            {
                // This is a reference comparison, so it is true only when both are null.
                return collection1 == collection2;
            }

            if (collection1.Count != collection2.Count)
            {
                return false;
            }

            // Stack enumerates from the top and Queue from the front, so both sides must have been
            // filled in the same order to compare equal.
            if (collection1 is IList || collection1 is Stack || collection1 is Queue || (collection1.GetType().IsGenericType && (collection1.GetType().GetGenericTypeDefinition().Equals(typeof(Stack<>)) || collection1.GetType().GetGenericTypeDefinition().Equals(typeof(Queue<>)))))
            {
                if (!CompareSequencedCollections(collection1, collection2))
                {
                    return false;
                }
            }
            else if (collection1 is IDictionary)
            {
                IDictionary dict1 = (IDictionary)collection1;
                IDictionary dict2 = (IDictionary)collection2;

                // Dictionaries are compared by key, and each key's values by the item rules.
                foreach (object key in dict1.Keys)
                {
                    // The counts are equal and keys are unique, so finding every key of dict1 in
                    // dict2 means both hold the same key set.
                    if (!dict2.Contains(key) || !CompareCollectionItems(dict1[key], dict2[key]))
                    {
                        return false;
                    }
                }
            }
            else if (collection1.GetType().Equals(typeof(HashSet<>)))
            {
                foreach (object obj1 in collection1)
                {
                    bool found = false;

                    foreach (object obj2 in collection2)
                    {
                        if (!CompareCollectionItems(obj1, obj2))
                        {
                            return false;
                        }
                    }

                    if (!found)
                    {
                        return false;
                    }
                }

                foreach (object obj2 in collection2)
                {
                    bool found = false;

                    foreach (object obj1 in collection1)
                    {
                        if (!CompareCollectionItems(obj1, obj2))
                        {
                            return false;
                        }
                    }

                    if (!found)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // this should never happen since we know these cases
                throw new InvalidOperationException(TechnicalMessages.ObjectModelBase_ICollectionTypeNotComparedException);
            }

            return true;
        }

        /// <summary>
        /// Delegates to the Base64 encoding; for example, [1, 2] on a little-endian machine becomes
        /// "AQAAAAIAAAA=".
        /// </summary>
        protected static string BuildStringFromIntList(List<int> intList)
        {
            return BuildBase64StringFromIntList(intList);
        }

        /// <summary>
        /// This is the inverse of BuildStringFromIntList. The given list is cleared and refilled,
        /// so pass the list to fill rather than expecting a new one.
        /// </summary>
        protected void ParseStringToIntList(List<int> intList, string toParse)
        {
            this.ParseBase64StringToIntList(intList, toParse);
        }

        /// <summary>
        /// Each int is written as its four BitConverter bytes in the machine's byte order, so the
        /// text reads back correctly only on a machine with the same endianness. The stream starts
        /// with the exact byte count, Count times 4. An empty list yields an empty string.
        /// </summary>
        private static string BuildBase64StringFromIntList(List<int> intList)
        {
            using (MemoryStream ms = new MemoryStream(intList.Count * sizeof(int)))
            {
                foreach (int intToWrite in intList)
                {
                    byte[] bytesOfInt = BitConverter.GetBytes(intToWrite);
                    ms.Write(bytesOfInt, 0, bytesOfInt.Length);
                }

                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Uses invariant culture, so a negative number keeps a plain '-'; [1, -2, 3] gives
        /// "1;-2;3", and an empty list gives an empty string.
        /// </summary>
        protected static string BuildCsvStringFromIntList(List<int> intList)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;

            foreach (int intToAdd in intList)
            {
                count++;
                // count tracks the position, so the separator is left off after the last item and
                // no trailing ';' appears.
                if (count == intList.Count)
                {
                    sb.Append(intToAdd.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    sb.Append(intToAdd.ToString(CultureInfo.InvariantCulture));
                    sb.Append(CloneBase.XmlSeparator);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Decodes Base64 and reads every four bytes as one int, so "AQAAAAIAAAA=" becomes 8 bytes
        /// and [1, 2] on little-endian. Invalid Base64 throws FormatException. A byte count that is
        /// not a multiple of four makes the last ToInt32 call throw, because fewer than four bytes
        /// remain.
        /// </summary>
        private void ParseBase64StringToIntList(List<int> intList, string toParse)
        {
            const int SizeOfInt = sizeof(int);

            byte[] bytesRead = Convert.FromBase64String(toParse);
            int arraySize = bytesRead.Length / SizeOfInt;

            // Clear has to come before setting Capacity, because a Capacity below the current
            // Count throws ArgumentOutOfRangeException.
            intList.Clear();
            intList.Capacity = arraySize;

            for (int i = 0; i < bytesRead.Length; i += SizeOfInt)
            {
                intList.Add(BitConverter.ToInt32(bytesRead, i));
            }
        }

        /// <summary>
        /// Splits on XmlSeparator and parses each token with invariant culture after clearing the
        /// list. Empty tokens are skipped, so "1;;2;" gives [1, 2] and an empty string gives an
        /// empty list.
        /// </summary>
        protected void ParseCsvStringToIntList(List<int> intList, string toParse)
        {
            intList.Clear();

            string[] idStrings = toParse.Split(new char[] { CloneBase.XmlSeparator });

            foreach (string id in idStrings)
            {
                if (id.Length > 0)
                {
                    try
                    {
                        // The default integer style accepts surrounding whitespace and a leading
                        // sign, so " -5" parses as -5.
                        intList.Add(int.Parse(id, CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        // Any parse failure, whether a non-number or a value too large for int,
                        // becomes an InvalidOperationException naming the token and this object's
                        // type. Items parsed before the bad token stay in the list.
                        string str = StringFormatter.Format(CultureInfo.InvariantCulture, Ralsatra.ApplicationFramework.Foundation.Resources.TechnicalMessages.ObjectModelBase_NonNumericalTokenFoundException, id, this.GetType().FullName);
                        throw new InvalidOperationException(str);
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the Base64 encoding with eight bytes per value; for example, [1] on a
        /// little-endian machine becomes "AQAAAAAAAAA=".
        /// </summary>
        protected static string BuildStringFromLongList(List<long> longList)
        {
            return BuildBase64StringFromLongList(longList);
        }

        protected void ParseStringToLongList(List<long> longList, string toParse)
        {
            this.ParseBase64StringToLongList(longList, toParse);
        }

        /// <summary>
        /// This is the same scheme as the int encoder, but each long takes eight BitConverter bytes
        /// in machine byte order; an empty list yields an empty string.
        /// </summary>
        private static string BuildBase64StringFromLongList(List<long> longList)
        {
            using (MemoryStream ms = new MemoryStream(longList.Count * sizeof(long)))
            {
                foreach (long longToWrite in longList)
                {
                    byte[] bytesOfLong = BitConverter.GetBytes(longToWrite);
                    ms.Write(bytesOfLong, 0, bytesOfLong.Length);
                }

                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Formats like BuildCsvStringFromIntList, so [10, 20] gives "10;20" with no trailing
        /// separator.
        /// </summary>
        private static string BuildCsvStringFromLongList(List<long> longList)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;

            foreach (long longToAdd in longList)
            {
                count++;
                if (count == longList.Count)
                {
                    sb.Append(longToAdd.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    sb.Append(longToAdd.ToString(CultureInfo.InvariantCulture));
                    sb.Append(CloneBase.XmlSeparator);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Decodes Base64 and reads every eight bytes as one long. A byte count that is not a
        /// multiple of eight makes the last ToInt64 call throw.
        /// </summary>
        private void ParseBase64StringToLongList(List<long> longList, string toParse)
        {
            const int SizeOfLong = sizeof(long);

            byte[] bytesRead = Convert.FromBase64String(toParse);
            int arraySize = bytesRead.Length / SizeOfLong;

            // Clear comes before Capacity for the same reason as in the int parser.
            longList.Clear();
            longList.Capacity = arraySize;

            for (int i = 0; i < bytesRead.Length; i += SizeOfLong)
            {
                longList.Add(BitConverter.ToInt64(bytesRead, i));
            }
        }

        /// <summary>
        /// Empty tokens are skipped, so "7;;8" gives [7, 8]. A token that does not parse as a long
        /// throws InvalidOperationException after the earlier values have been added.
        /// </summary>
        private void ParseCsvStringToLongList(List<long> longList, string toParse)
        {
            longList.Clear();

            string[] idStrings = toParse.Split(new char[] { CloneBase.XmlSeparator });

            foreach (string id in idStrings)
            {
                if (id.Length > 0)
                {
                    try
                    {
                        longList.Add(long.Parse(id, CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        string str = StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.ObjectModelBase_NonNumericalTokenFoundException, id, this.GetType().FullName);
                        throw new InvalidOperationException(str);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one character per item, so [true, false, true] gives "101"; the builder is sized
        /// to exactly Count characters.
        /// </summary>
        protected static string BuildStringFromBoolList(List<bool> boolList)
        {
            StringBuilder stringBuilder = new StringBuilder(boolList.Count);

            foreach (bool boolean in boolList)
            {
                if (boolean)
                {
                    stringBuilder.Append('1');
                }
                else
                {
                    stringBuilder.Append('0');
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Accepts only '0' and '1', one list entry per character, so "101" gives [true, false,
        /// true] and an empty string gives an empty list.
        /// </summary>
        protected void ParseStringToBoolList(List<bool> booleanList, string toParse)
        {
            booleanList.Clear();
            // Capacity is set after Clear, so it never falls below Count.
            booleanList.Capacity = toParse.Length;

            foreach (char c in toParse)
            {
                if (c == '1')
                {
                    booleanList.Add(true);
                }
                else if (c == '0')
                {
                    booleanList.Add(false);
                }
                else
                {
                    // Any other character, including whitespace or ';', throws
                    // InvalidOperationException naming the character; entries already parsed stay
                    // in the list.
                    string str = StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.ObjectModelBase_NonBooleanTokenFoundException, c, this.GetType().FullName);
                    throw new InvalidOperationException(str);
                }
            }
        }
    }
}

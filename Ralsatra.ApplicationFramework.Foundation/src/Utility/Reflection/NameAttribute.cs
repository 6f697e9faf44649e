namespace Ralsatra.ApplicationFramework.Foundation.Utility.Reflection
{
    using System;

    /// <summary>
    /// Gives a class a name that callers read back through reflection.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class NameAttribute : Attribute
    {
        public NameAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}

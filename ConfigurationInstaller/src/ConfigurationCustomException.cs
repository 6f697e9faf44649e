/*
 * A plain Exception subclass, built empty or with a message passed to the base.
 */
using System;

namespace ConfigurationInstaller
{
    public class ConfigurationCustomException : Exception
    {
        public ConfigurationCustomException()
        {
        }

        public ConfigurationCustomException(string Message)
            : base(Message)
        {
        }
    }
}

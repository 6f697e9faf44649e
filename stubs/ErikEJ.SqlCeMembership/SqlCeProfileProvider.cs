// Stand-in for the SQL Server Compact profile provider (ErikEJ.SqlCeMembership): a user's profile
// properties in the Profiles table, one row each, as text (the property's own serialization;
// provider-specific ones as their invariant text).
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Web.Profile;

namespace ErikEJ.SqlCeMembership
{
    public class SqlCeProfileProvider : ProfileProvider
    {
        private MembershipDatabase database;

        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            this.database = new MembershipDatabase(config);
            this.ApplicationName = config["applicationName"];
        }

        /// <summary>The stored values; a property with none keeps its default.</summary>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var stored = this.database.Query("SELECT PropertyName, PropertyValue FROM Profiles WHERE UserName = @p0", (string)context["UserName"])
                .ToDictionary(row => (string)row[0], row => (string)row[1], StringComparer.OrdinalIgnoreCase);
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                string text;
                if (stored.TryGetValue(property.Name, out text))
                {
                    if (property.SerializeAs == SettingsSerializeAs.ProviderSpecific)
                    {
                        value.PropertyValue = Convert.ChangeType(text, property.PropertyType, CultureInfo.InvariantCulture);
                        value.IsDirty = false;
                    }
                    else
                    {
                        value.SerializedValue = text;
                        value.Deserialized = false;
                    }
                }
                values.Add(value);
            }
            return values;
        }

        /// <summary>Stores the changed values.</summary>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            string userName = (string)context["UserName"];
            foreach (SettingsPropertyValue value in collection.Cast<SettingsPropertyValue>().Where(v => v.IsDirty))
            {
                object text = value.PropertyValue == null ? null
                    : value.Property.SerializeAs == SettingsSerializeAs.ProviderSpecific ? Convert.ToString(value.PropertyValue, CultureInfo.InvariantCulture)
                    : value.SerializedValue;
                this.database.Execute("DELETE FROM Profiles WHERE UserName = @p0 AND PropertyName = @p1", userName, value.Name);
                if (text != null)
                {
                    this.database.Execute("INSERT INTO Profiles (UserName, PropertyName, PropertyValue) VALUES (@p0, @p1, @p2)", userName, value.Name, text);
                }
            }
        }

        /// <summary>
        /// This stub throws NotSupportedException from every profile search, count and delete
        /// method, unlike the ErikEJ provider, which carries out these operations against its
        /// database.
        /// </summary>
        public override int DeleteInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate)
        {
            throw new NotSupportedException();
        }

        public override int DeleteProfiles(ProfileInfoCollection profiles)
        {
            throw new NotSupportedException();
        }

        public override int DeleteProfiles(string[] usernames)
        {
            throw new NotSupportedException();
        }

        public override ProfileInfoCollection FindInactiveProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords)
        {
            throw new NotSupportedException();
        }

        public override ProfileInfoCollection FindProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            throw new NotSupportedException();
        }

        public override ProfileInfoCollection GetAllInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords)
        {
            throw new NotSupportedException();
        }

        public override ProfileInfoCollection GetAllProfiles(ProfileAuthenticationOption authenticationOption, int pageIndex, int pageSize, out int totalRecords)
        {
            throw new NotSupportedException();
        }

        public override int GetNumberOfInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate)
        {
            throw new NotSupportedException();
        }
    }
}

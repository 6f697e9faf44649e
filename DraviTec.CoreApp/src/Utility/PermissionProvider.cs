/*
 * Reads role-to-permission assignments once, in the constructor, from an XML resource embedded in
 * this assembly, and answers permission queries from the parsed object. GetPermissions matches
 * requested role names against stored roles regardless of case and returns each granted permission
 * name once. IsEmailMandatory looks only at the given roles and ignores the loaded assignments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.CoreApp.Resources;
using static DraviTec.CoreApp.Resources.ErrorMessages;

namespace DraviTec.CoreApp.Utility
{
    public class PermissionProvider : ServiceBase, IPermissionProvider
    {
        /// <summary>
        /// Namespace-qualified manifest resource name, also passed into the file-related error
        /// messages.
        /// </summary>
        private const string Permissionassignments = "DraviTec.CoreApp.Resources.PermissionAssignment.xml";
        private readonly PermissionAssignment permissionAssignment;

        public PermissionProvider(IEventAggregator eventAggregator,
        IRalsatraLoggerFacade logger)
        : base(eventAggregator, logger)
        {
            Stream permissionsFile;
            // Each lookup failure is logged as critical and rethrown as RalsatraException with its
            // own message key, so callers handle one exception type.
            try
            {
                // GetExecutingAssembly is the assembly holding this class, so the XML must be
                // embedded there under exactly this name.
                permissionsFile = Assembly.GetExecutingAssembly().GetManifestResourceStream(Permissionassignments);
            }
            catch (ArgumentNullException e)
            {
                Logger.Log(RalsatraLogCategory.Critical, e, true);
                // Argument failures reuse the schema-validation message key and, unlike the file
                // cases below, pass no resource name.
                var message = new RalsatraMessage(MessageKeys.PermissionProvider_SchemaValidationFailed);
                throw new RalsatraException(message);
            }
            catch (ArgumentException e)
            {
                Logger.Log(RalsatraLogCategory.Critical, e, true);
                var message = new RalsatraMessage(MessageKeys.PermissionProvider_SchemaValidationFailed);
                throw new RalsatraException(message);
            }
            catch (FileLoadException e)
            {
                Logger.Log(RalsatraLogCategory.Critical, e, true);
                var message = new RalsatraMessage(MessageKeys.PermissionProvider_FailedReadingFile, Permissionassignments);
                throw new RalsatraException(message);
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(RalsatraLogCategory.Critical, e, true);
                var message = new RalsatraMessage(MessageKeys.PermissionProvider_FileNotFound, Permissionassignments);
                throw new RalsatraException(message);
            }

            // Deserialization sits outside the try, so XML errors here reach the caller as they
            // are, not as RalsatraException.
            var xmlSerializer = new XmlSerializer(typeof(PermissionAssignment));
            permissionAssignment = (PermissionAssignment)xmlSerializer.Deserialize(permissionsFile);
        }

        #region Permission count

        /// <summary>
        /// Pairs every stored role with every requested role, keeps pairs whose names match after
        /// ToUpperInvariant, and flattens their permissions in stored-role order. Example: with
        /// Administrator stored before Operator, requested roles "admin" and "Operator", both
        /// granting Edit and Operator also View, the result is Edit then View.
        /// </summary>
        public IEnumerable<string> GetPermissions(IEnumerable<string> roles)
        {
            var permissions = new List<string>();
            // The duplicate filter reads the list the loop below fills; it works because the query
            // is lazy and each name is added before the next is tested, so materialising the query
            // first would let duplicates through.
            var permissionsResult = permissionAssignment.Items.SelectMany(permissionAssignmentRole => roles, (permissionAssignmentRole, role) => new { permissionAssignmentRole, role }).Where(c => c.permissionAssignmentRole.RoleName.ToUpperInvariant() == c.role.ToUpperInvariant())
                                       .SelectMany(c => c.permissionAssignmentRole.Permissions, (c, permission) => new { c, permission }).Where(c => !permissions.Contains(c.permission.PermissionName))
                                       .Select(c => c.permission.PermissionName);
            foreach (var permissionName in permissionsResult)
            {
                permissions.Add(permissionName);
            }
            return permissions;
        }

        public bool IsEmailMandatory(IEnumerable<string> roles)
        {
            // Exact, case-sensitive comparison, unlike GetPermissions; an empty role list gives
            // false.
            return roles.Any(s => s.Equals("Administrator"));
        }

        public bool CurrentUserHasPermission()
        {
            return true;
        }
        
        #endregion

    }
}

/*
 * Sends run, event, user and host-PC data to a remote broker web service, only when the global
 * settings enable it. Each public operation returns at once when disabled, and otherwise wraps its
 * service call in an unstarted task. QueueAction attaches a fault-logging continuation and hands
 * the task to an ActionSerializer, so broker calls run one after another in call order. userDbId
 * and systemId are fixed at construction. The heartbeat interval stays 0 until its queued request
 * completes.
 */
using System;
using System.Linq;

using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Resources;
using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
using Ralsatra.GalteLin.Services;
using BrokerInterface;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Net;
using System.Net.Sockets;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Controllers
{
    public class RemoteStateMonitorController : IRemoteStateMonitorController
    {
        /// <summary>
        /// Appended directly to the configured broker address to form the endpoint URL in
        /// GetClient.
        /// </summary>
        private const string BrokerPath = "/BrokerService/runprovider";
        /// <summary>
        /// Kept when no IPv4 address is found or the lookup throws, so systemId then begins with
        /// this placeholder.
        /// </summary>
        private const string DefaultIpAddress = "?";
        private readonly ActionSerializer actionSerializer = new ActionSerializer();
        private readonly IRalsatraLoggerFacade logger;
        private readonly IUserManagementService userManagementService;
        private readonly string userDbId;
        private readonly string systemId;

        private readonly bool enabled;
        /// <summary>
        /// Written on the worker thread by the queued request and read by GetHeartbeatInterval; it
        /// stays 0 if that request faults, since the assignment never runs.
        /// </summary>
        private int heartbeatInterval;

        public RemoteStateMonitorController(IRalsatraLoggerFacade loggerFacade, IUserManagementService userManagementService)
        {
            logger = loggerFacade;
            this.userManagementService = userManagementService;

            // The prefix setting and the machine name joined by a space identify this PC's user
            // database on the broker.
            userDbId = GlobalApplicationSettings.RsmUserDbIdPrefix + " " + Environment.MachineName;
            // Needs logger to be set already, because GetLocalIpAddress logs lookup failures.
            systemId = GetLocalIpAddress() + " " + Environment.MachineName;
            enabled = GlobalApplicationSettings.RsmEnabled;
            heartbeatInterval = 0;

            if (IsEnabled)
            {
                // Queued at construction, so this request runs ahead of every call made on the new
                // instance.
                InitializeHeartbeatIntervalAsync();
            }
        }

        #region IRemoteStateMonitorController Members

        public bool IsEnabled
        {
            get { return enabled; }
        }

        public void StartRun(InstrumentRunType newRun, string[] observerIds)
        {
            if (!IsEnabled)
            {
                return;
            }

            QueueAction(() =>
            {
                // Sets the id on the caller's object when the task runs, not when StartRun is
                // called.
                newRun.HostPcId = systemId;
                var response = GetClient().AddRun(newRun, userDbId, observerIds);
                // A false reply is only logged as a warning; exceptions from the call reach
                // HandleException through the continuation.
                if (!response)
                {
                    logger.Log(RalsatraLogLevel.Warning, RalsatraLogCategory.Other, new FixedValueRalsatraMessage(TechnicalMessages.RemoteStateMonitorController_StartRunReturnedNull));
                }
            });
        }

        public void SendHeartbeat(string runId)
        {
            if (!IsEnabled)
            {
                return;
            }

            // The broker's reply to a heartbeat is not checked.
            QueueAction(() => GetClient().HeartbeatRun(runId));
        }

        public int GetHeartbeatInterval()
        {
            return heartbeatInterval;
        }

        public void PublishEvent(string runId, RunEventType runEvent)
        {
            if (!IsEnabled)
            {
                return;
            }

            QueueAction(() => 
            {
                var response = GetClient().AddEvent(runId, runEvent);
                if (!response)
                {
                    logger.Log(RalsatraLogLevel.Warning, RalsatraLogCategory.Other, new FixedValueRalsatraMessage(TechnicalMessages.RemoteStateMonitorController_AddEventReturnedNull));
                }
            });
        }

        public void FinishRun(string runId)
        {
            if (!IsEnabled)
            {
                return;
            }

            QueueAction(() =>
                            {
                                var response = GetClient().FinishRun(runId);
                                if (!response)
                                {
                                    logger.Log(RalsatraLogLevel.Warning, RalsatraLogCategory.Other, new FixedValueRalsatraMessage(TechnicalMessages.RemoteStateMonitorController_AddEventReturnedNull));
                                }
                            });
        }

        public void UpdateUsers(UserType[] users)
        {
            if (!IsEnabled)
            {
                return;
            }

            QueueAction(() => GetClient().UpdateUserDb(userDbId, users));
        }

        public void UpdateUsersFromLocalUserManagement()
        {
            if (!IsEnabled)
            {
                return;
            }

            // The user list is read now, on the calling thread, while the broker call happens
            // later in the queue.
            var users = userManagementService.AllUsers;
            
            var usersArr = users.ToArray();

            // Sized from the user count, so every slot is filled by the loop.
            var userTypeArr = new UserType[usersArr.Count()];

            var count = 0;
            
            foreach (var user in usersArr)
            {
                var username = user.UserName;
                var name = user.FirstName + " " + user.LastName;
                var passwordHash = string.Empty;
                var salt = string.Empty;

                // Get the most recent password in the pasword history
                var numOfElements = user.PasswordHistory.Passwords.Count;
                if (numOfElements > 0)
                {
                    // The last entry is the most recent password; a user with an empty history is
                    // sent with empty hash and salt.
                    passwordHash = user.PasswordHistory.Passwords[numOfElements - 1].Password;
                    salt = user.PasswordHistory.Passwords[numOfElements - 1].Salt;
                }
                var userType = new UserType { Id = username, Name = name, PasswordHash = passwordHash, Salt = salt };
                userTypeArr[count++] = userType;
            }

            // Goes through UpdateUsers, which checks IsEnabled again and queues the upload.
            UpdateUsers(userTypeArr);
        }

        public void RemoveUsers()
        {
            if (!IsEnabled)
            {
                return;
            }

            QueueAction(() => GetClient().RemoveUserDb(userDbId));
        }

        public void UpdateSystemInformation(HostPCType hostPc)
        {
            if (!IsEnabled)
            {
                return;
            }

            QueueAction(() =>
                        {
                            // Like StartRun, stamps the caller's object with this PC's ids only
                            // when the queued task runs.
                            hostPc.HostId = systemId;
                            hostPc.UserDbId = userDbId;
                            GetClient().UpdateSystemInformation(hostPc);
                        });
        }

        public void RemoveSystemInformation()
        {
            if (!IsEnabled)
            {
                return;
            }

            QueueAction(() => GetClient().RemoveSystemInformation(systemId));
        }

        public HostPCType GetDefaultHostInformation()
        {

            // Does not check IsEnabled and makes no broker call; HostIp comes from a fresh address
            // lookup rather than from systemId.
            var hostInfo = new HostPCType
            {
                HostName = Environment.MachineName,
                HostIp = GetLocalIpAddress(),
                HostOs = Environment.OSVersion.VersionString,
                HostOsVersion = Environment.OSVersion.Version.ToString()
            };

            return hostInfo;
        }

        #endregion

        #region Private members

        private BrokerRunProviderClient GetClient()
        {
            // A new client is built for each queued call, and the broker address setting is read
            // each time.
            Binding binding = new BasicHttpBinding();

            string url = GlobalApplicationSettings.RsmBrokerAddress + BrokerPath;
            var endpointAddress = new EndpointAddress(url);
            var client = new BrokerRunProviderClient(binding, endpointAddress);

            return client;
        }

        private string GetLocalIpAddress()
        {
            string ipAddress = DefaultIpAddress;
            try
            {
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());

                // The loop does not stop at the first match, so the last IPv4 address in the list
                // is used; IPv6 addresses are skipped.
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily.ToString() == AddressFamily.InterNetwork.ToString())
                    {
                        ipAddress = ip.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // The failure is logged and the placeholder is returned instead of the exception
                // propagating.
                logger.Log(RalsatraLogCategory.Other, e);
            }

            return ipAddress;
        }

        private void InitializeHeartbeatIntervalAsync()
        {
            // The assignment runs on the worker thread, after every action queued before it.
            QueueAction(() => heartbeatInterval = GetClient().GetHeartbeatInterval());
        }

        private void QueueAction(Action action)
        {
            // Invoke the actions asyncronously
            var task = new System.Threading.Tasks.Task(action, System.Threading.Tasks.TaskCreationOptions.None);
            // Runs only for faulted tasks; the task's AggregateException is unwrapped to its first
            // inner exception. ActionSerializer discards exceptions, so this is where broker
            // errors get logged.
            task.ContinueWith(t =>
            {
                if (t.Exception != null)
                {
                    HandleException(t.Exception.InnerException);
                }
            }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);

            // Left unstarted here because the serializer calls Start itself; a started task would
            // fail there.
            actionSerializer.Schedule(task);
        }

        private void HandleException(Exception e)
        {
            // Typed faults are tested before the plain FaultException they derive from, so their
            // Detail message is logged instead of the generic one.
            var dataFault = e as FaultException<InvalidDataFault>;
            if (dataFault != null)
            {
                logger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.Other, new FixedValueRalsatraMessage(dataFault.Detail.Message));
                return;
            }

            var invalidOpFault = e as FaultException<InvalidOperationFault>;
            if (invalidOpFault != null)
            {
                logger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.Other, new FixedValueRalsatraMessage(invalidOpFault.Detail.Message));
                return;
            }

            var fault = e as FaultException;
            if (fault != null)
            {
                logger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.Other, new FixedValueRalsatraMessage(fault.Message));
                return;
            }

            // Anything that is not a service fault is logged with the full exception.
            logger.Log(RalsatraLogCategory.Other, e);
        }
        #endregion Private members
    }
}

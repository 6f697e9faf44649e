/*
 * Stores audit trail messages through the NHibernate session inherited from RepositoryBase, and
 * reads them back. Saves run under one shared lock, and each save stores a new copy of the given
 * message.
 */
using NHibernate;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.AuditTrail;
using System;
using System.Collections.Generic;
using Unity;
using CommonServiceLocator;

namespace DraviTec.CoreEngine.Infrastructure.Utility
{
    public class AuditTrailProxy : RepositoryBase<AuditTrailMessage, int>, IAuditTrailProxy, IAuditTrailRepository
    {
        private IUnityContainer container;

        /// <summary>
        /// This lock is static, so saves are serialized across every instance of the proxy, not
        /// just within one.
        /// </summary>
        private static Object thisLock = new Object();

        public AuditTrailProxy(ISessionFactory sessionFactory) : base(sessionFactory)
        {
            container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        }

        public IList<AuditTrailMessage> FetchAuditTrailMessage(AuditTrailFilterOption filter)
        {
            // The query has no restrictions, so it loads every stored message in one list.
            return Session.QueryOver<AuditTrailMessage>().List();
        }

        public void SaveAuditTrailMessage(AuditTrailMessage auditTrailMessage)
        {
            lock (thisLock)
            {
                // Save receives this new object built from five fields of the argument, so the
                // caller's object is not itself attached to the session.
                var atTrailMessage = new AuditTrailMessage();
                atTrailMessage.LogMessage = auditTrailMessage.LogMessage;
                atTrailMessage.LogTime = auditTrailMessage.LogTime;
                atTrailMessage.MessageId = auditTrailMessage.MessageId;
                atTrailMessage.UserId = auditTrailMessage.UserId;
                atTrailMessage.Context = auditTrailMessage.Context;
                Session.Save(atTrailMessage);
            }
        }
    }
}

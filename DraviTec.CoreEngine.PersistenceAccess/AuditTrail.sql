-- The audit trail database as installed (AuditTrail.sdf, the AuditTrailDatabase connection string):
-- the audit trail table of DraviTec.CoreEngine.ObjectModel's mapping, which the application (DraviTec.CoreApp.PersistenceAccess's mapping of the same columns)
-- and the configuration installer (ConfigurationInstaller, with plain SQL) write to. The build makes it with sqlite3
-- into DraviTec.CoreEngine.Service's AuditTrail.sdf and DraviTec.CoreApp's.
CREATE TABLE AuditTrailMessage (Id  integer primary key autoincrement, LogMessage TEXT, LogTime TEXT, MessageId INTEGER, UserId TEXT, Context INTEGER);

-- The audit trail database as installed (AuditTrail.sdf, the AuditTrailDatabase connection string):
-- the audit trail table of 029's mapping, which the application (038's mapping of the same columns)
-- and the configuration installer (001, with plain SQL) write to. The build makes it with sqlite3
-- into 022's AuditTrail.sdf and 002's.
CREATE TABLE AuditTrailMessage (Id  integer primary key autoincrement, LogMessage TEXT, LogTime TEXT, MessageId INTEGER, UserId TEXT, Context INTEGER);

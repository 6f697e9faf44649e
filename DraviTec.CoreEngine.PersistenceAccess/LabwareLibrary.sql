-- The labware library the engine is installed with: the engine's database (LabwareLibrary.sdf) and
-- the installer's input ..\LL\PLE-LL.sdf are made from this text by the build (sqlite3; the SQL
-- Server Compact stand-in opens the file as SQLite). The schema is the one NHibernate's hbm2ddl
-- makes from DraviTec.CoreEngine.ObjectModel's mappings (hibernate.cfg.xml keeps it up to date on start), plus the installer's
-- VersionInfo table, which it reads with plain SQL.
--
-- What it holds: the instrument the engine's configuration names (TalriTro, type 2) with the
-- worktable sockets (each its own socket definition) A1, A2 (tip racks), B1, B2, B3, C1, C2 (plates), M1 (the mixing block,
-- socket id MixShaker) and R1 (the reagent block, socket id ReagentBlockPosition); the plates P96
-- and P384 with their well layouts; the 1.5 ml tube T1500; the mixing-block and reagent-block
-- adapters MB and RB (one segment of four T1500 positions each); the tips TIP50 and TIP200 with
-- their racks TR50 (socket A1) and TR200 (socket A2); all of it available. And the simulated
-- instrument as the engine finds it calibrated: serial number 5092 (the robot simulator's) with
-- its counters and service dates, its ejector position, and the time one loss-of-steps check
-- takes (LossOfStepsAxis, 460 per operation).
BEGIN TRANSACTION;
CREATE TABLE VersionInfo (CurrentVersion TEXT, URL TEXT, LastChangedDate TEXT, LastChangedRevision TEXT, LastChangedBy TEXT);
CREATE TABLE Accessory (Id  integer primary key autoincrement, AccessoryId TEXT, Name TEXT, PartNo TEXT, ManufacturerId INTEGER, ImageId INTEGER, Description TEXT, Height REAL, constraint FK_B932131E foreign key (ManufacturerId) references Manufacturer, constraint FK_ED92C5BD foreign key (ImageId) references InstrumentImage);
CREATE TABLE AccessoryAdapterMapping (Id  integer primary key autoincrement, AccessoryId INTEGER, AdapterId INTEGER, constraint FK_E03192D9 foreign key (AccessoryId) references Accessory, constraint FK_3E9F2E44 foreign key (AdapterId) references Adapter);
CREATE TABLE AccessoryPlateMapping (Id  integer primary key autoincrement, AccessoryId INTEGER, PlateId INTEGER, constraint FK_53B0C34E foreign key (AccessoryId) references Accessory, constraint FK_DB8D8916 foreign key (PlateId) references Plate);
CREATE TABLE Adapter (Id  integer primary key autoincrement, AdapterId TEXT, Name TEXT, PartNo TEXT, RalsatraMaterialNumber TEXT, OriginX REAL, OriginY REAL, SocketExtensionX REAL, SocketExtensionY REAL, Description TEXT, XYCalibrationPositionId INTEGER, ImageId INTEGER, CategoryId INTEGER, ManufacturerId INTEGER, ShapeId INTEGER, constraint FK_2767B162 foreign key (XYCalibrationPositionId) references AdapterPosition, constraint FK_D9A4AF4F foreign key (ImageId) references InstrumentImage, constraint FK_3D807F11 foreign key (CategoryId) references Category, constraint FK_3DF41BC1 foreign key (ManufacturerId) references Manufacturer, constraint FK_BA77CC36 foreign key (ShapeId) references Shape);
CREATE TABLE AdapterPosition (Id  integer primary key autoincrement, Label TEXT, PosX REAL, PosY REAL, Name TEXT, SegmentId INTEGER, constraint FK_774BFBEE foreign key (SegmentId) references Segment);
CREATE TABLE AdapterXYCalibration (Id  integer primary key autoincrement, CalibratedInstrumentId INTEGER, UserId TEXT, SocketName TEXT, AdapterId TEXT, PosX REAL, PosY REAL, UpdatedOn TEXT, CalibrationDate TEXT, AdapterRef INTEGER, SocketId INTEGER, constraint FK_64CF1103 foreign key (CalibratedInstrumentId) references CalibratedInstrument, constraint FK_8CED7F87 foreign key (AdapterRef) references Adapter, constraint FK_FF1736E1 foreign key (SocketId) references Socket);
CREATE TABLE AdapterZCalibration (Id  integer primary key autoincrement, CalibratedInstrumentId INTEGER, UserId TEXT, PosZ REAL, UpdatedOn TEXT, CalibrationDate TEXT, AdapterId INTEGER, TubeId INTEGER, SegmentId INTEGER, AccessoryId INTEGER, constraint FK_9EE6FA2A foreign key (CalibratedInstrumentId) references CalibratedInstrument, constraint FK_F404782 foreign key (AdapterId) references Adapter, constraint FK_9B1ECC07 foreign key (TubeId) references Tube, constraint FK_32BCCDB6 foreign key (SegmentId) references Segment, constraint FK_ADFB2DDC foreign key (AccessoryId) references Accessory);
CREATE TABLE AuditTrailMessage (Id  integer primary key autoincrement, LogMessage TEXT, LogTime TEXT, MessageId INTEGER, UserId TEXT, Context INTEGER);
CREATE TABLE AvailableAdapter (Id  integer primary key autoincrement, IsAvailable INTEGER, IsCurrentlyAvailable INTEGER, AdapterId INTEGER, constraint FK_B381D1CC foreign key (AdapterId) references Adapter);
CREATE TABLE AvailablePlate (Id  integer primary key autoincrement, IsAvailable INTEGER, IsCurrentlyAvailable INTEGER, PlateDefinitionId INTEGER, PlateId INTEGER, constraint FK_1F527780 foreign key (PlateId) references Plate);
CREATE TABLE AvailableTube (Id  integer primary key autoincrement, IsAvailable INTEGER, IsCurrentlyAvailable INTEGER, TubeId INTEGER, constraint FK_C975F26C foreign key (TubeId) references Tube);
CREATE TABLE CalibratedInstrument (Id  integer primary key autoincrement, Comment1 TEXT, Comment2 TEXT, PipettorHeadId TEXT, UserId TEXT, IsAvailable INTEGER, UpdatedOn TEXT, InsertDateTime TEXT, CalibrationTimeStamp TEXT, WorktableHeightCalibrationOffset REAL, InstrumentId INTEGER, ProductId INTEGER, InstrumentSerialNumberId INTEGER, constraint FK_67B06566 foreign key (InstrumentId) references Instrument, constraint FK_B55E46C6 foreign key (ProductId) references Instrument, constraint FK_D0E4F3E8 foreign key (InstrumentSerialNumberId) references InstrumentSerialNumber);
CREATE TABLE Category (Id  integer primary key autoincrement, Name TEXT, Description TEXT);
CREATE TABLE DefaultPlateZCalibration (Id  integer primary key autoincrement, InstrumentId INTEGER, PlateType TEXT, PosZ REAL);
CREATE TABLE EjectorPosition (Id  integer primary key autoincrement, CalibratedInstrumentId INTEGER, UserId TEXT, PosX REAL, PosY REAL, PosZ REAL, UpdatedOn TEXT, constraint FK_6FDCD81 foreign key (CalibratedInstrumentId) references CalibratedInstrument);
CREATE TABLE ExecutionDuration (Id  integer primary key autoincrement, Duration REAL, FloatingAverage REAL, UpdatedOn TEXT, ExecutionDurationMethodsId INTEGER, constraint FK_1A6EBB24 foreign key (ExecutionDurationMethodsId) references ExecutionDurationMethods);
CREATE TABLE ExecutionDurationMethods (Id  integer primary key autoincrement, MethodName TEXT, NumberOfDataSets INTEGER, InstrumentId INTEGER, constraint FK_22D96E59 foreign key (InstrumentId) references Instrument);
CREATE TABLE Instrument (Id  integer primary key autoincrement, Name TEXT, InstrumentType INTEGER);
CREATE TABLE InstrumentImage (Id  integer primary key autoincrement, ImageName TEXT, "Image" BLOB);
CREATE TABLE InstrumentSerialNumber (Id  integer primary key autoincrement, SerialNumber TEXT, WasteBottleVolume REAL, XCounter INTEGER, YCounter INTEGER, ZCounter INTEGER, PCounter INTEGER, PinchValveCounter INTEGER, HEPAFilterLastService TEXT, VacuumFilterLastService TEXT, PipettorHeadLastService TEXT, PinchValveLastService TEXT, LastConnectedInstrument INTEGER, InstrumentId INTEGER, CalibratedInstrumentId INTEGER, constraint FK_8296CF67 foreign key (InstrumentId) references Instrument, constraint FK_C04A223E foreign key (CalibratedInstrumentId) references CalibratedInstrument);
CREATE TABLE LiquidContainerSpec (Id  integer primary key autoincrement, Capacity REAL, NominalCapacity REAL, DeadVolume REAL, AllowLevelSensing INTEGER, EjectionOnly INTEGER, MaximalTipSize REAL, MaximalAirEjectVolume REAL, AllowOptimalHeightCalibration INTEGER, OptimalDeadVolume REAL, ShapeId INTEGER, ExtendX REAL, ExtendY REAL, ExtendZ REAL, EjectionOffsetOverwriteMM REAL, AbsHeightAt100Percent REAL, AllowAutomaticHeightCalibration INTEGER, constraint FK_43ECBC13 foreign key (ShapeId) references Shape);
CREATE TABLE Manufacturer (Id  integer primary key autoincrement, Name TEXT);
CREATE TABLE PencilTip (Id  integer primary key autoincrement, PencilTipId TEXT, Name TEXT);
CREATE TABLE Plate (Id  integer primary key autoincrement, PlateId TEXT, Name TEXT, PartNo TEXT, RalsatraMaterialNumber TEXT, OriginX REAL, OriginY REAL, NeedsAdapter INTEGER, SocketExtensionX REAL, SocketExtensionY REAL, Description TEXT, XYCalibrationPositionId INTEGER, ImageId INTEGER, CategoryId INTEGER, PlateLayoutId INTEGER, ManufacturerId INTEGER, LiquidContainerSpecId INTEGER, ShapeId INTEGER, AllowHeightCalibration INTEGER, constraint FK_45B6CCF foreign key (XYCalibrationPositionId) references PlatePosition, constraint FK_3087558F foreign key (ImageId) references InstrumentImage, constraint FK_343363EF foreign key (CategoryId) references Category, constraint FK_1E5A86B8 foreign key (PlateLayoutId) references PlateLayout, constraint FK_223E6DBE foreign key (ManufacturerId) references Manufacturer, constraint FK_150228CF foreign key (LiquidContainerSpecId) references LiquidContainerSpec, constraint FK_D8A0345C foreign key (ShapeId) references Shape);
CREATE TABLE PlateLayout (Id  integer primary key autoincrement, Name TEXT, GenericLabellingDescription TEXT);
CREATE TABLE PlatePosition (Id  integer primary key autoincrement, Label TEXT, PosX REAL, PosY REAL, Name TEXT, PlateLayoutId INTEGER, constraint FK_639CC2F3 foreign key (PlateLayoutId) references PlateLayout);
CREATE TABLE PlateXYCalibration (Id  integer primary key autoincrement, CalibratedInstrumentId INTEGER, UserId TEXT, SocketName TEXT, PlateId TEXT, PosX REAL, PosY REAL, UpdatedOn TEXT, CalibrationDate TEXT, PlateRef INTEGER, SocketId INTEGER, constraint FK_A08DC99A foreign key (CalibratedInstrumentId) references CalibratedInstrument, constraint FK_60E73F17 foreign key (PlateRef) references Plate, constraint FK_56F2FC85 foreign key (SocketId) references Socket);
CREATE TABLE PlateZCalibration (Id  integer primary key autoincrement, CalibratedInstrumentId INTEGER, UserId TEXT, SocketName TEXT, PlateId TEXT, PosZ REAL, UpdatedOn TEXT, CalibrationDate TEXT, "Method" TEXT, PlateRef INTEGER, AdapterId INTEGER, AccessoryId INTEGER, constraint FK_E9BF59AE foreign key (CalibratedInstrumentId) references CalibratedInstrument, constraint FK_E5D111BB foreign key (PlateRef) references Plate, constraint FK_2D122A2F foreign key (AdapterId) references Adapter, constraint FK_7DF93DE6 foreign key (AccessoryId) references Accessory);
CREATE TABLE Segment (Id  integer primary key autoincrement, AdapterId INTEGER, constraint FK_2B48CFE2 foreign key (AdapterId) references Adapter);
CREATE TABLE SegmentPlateMapping (Id  integer primary key autoincrement, PlateId INTEGER, SegmentId INTEGER, PosX REAL, PosY REAL, constraint FK_94A6E79A foreign key (PlateId) references Plate, constraint FK_13B84696 foreign key (SegmentId) references Segment);
CREATE TABLE SegmentTipRackMapping (Id  integer primary key autoincrement, SegmentId INTEGER, TipRackId INTEGER, AdapterId INTEGER, constraint FK_479DB8B3 foreign key (SegmentId) references Segment, constraint FK_431FF930 foreign key (TipRackId) references TipRack, constraint FK_AB1E75E0 foreign key (AdapterId) references Adapter);
CREATE TABLE SegmentTubeMapping (Id  integer primary key autoincrement, SegmentId INTEGER, TubeId INTEGER, TargetVolumeInSegment REAL default 0  not null, constraint FK_6DA9B14F foreign key (SegmentId) references Segment, constraint FK_62C659F foreign key (TubeId) references Tube);
CREATE TABLE ServiceHistory (Id  integer primary key autoincrement, Task TEXT, UserID TEXT, "Date" TEXT, ScheduledDueDate TEXT, IsCompleted INTEGER, OperationsSinceLastService INTEGER, Comment TEXT, InstrumentSerialNumberId INTEGER, constraint FK_47AC42AD foreign key (InstrumentSerialNumberId) references InstrumentSerialNumber);
CREATE TABLE Shape (Id  integer primary key autoincrement, Name TEXT);
CREATE TABLE Socket (Id  integer primary key autoincrement, SocketId TEXT, Name TEXT, SocketName TEXT, PosX REAL, PosY REAL, IsSplIF INTEGER, InstrumentId INTEGER, SocketDefinitionId INTEGER, constraint FK_14033B2F foreign key (InstrumentId) references Instrument, constraint FK_739C7574 foreign key (SocketDefinitionId) references SocketDefinition);
CREATE TABLE SocketAccessoryMapping (Id  integer primary key autoincrement, SocketId INTEGER, AccessoryId INTEGER, constraint FK_A8F0170 foreign key (SocketId) references Socket, constraint FK_4A1FA2C1 foreign key (AccessoryId) references Accessory);
CREATE TABLE SocketAdapterMapping (Id  integer primary key autoincrement, SocketId INTEGER, AdapterId INTEGER, constraint FK_3FF4946F foreign key (SocketId) references Socket, constraint FK_1FD62641 foreign key (AdapterId) references Adapter);
CREATE TABLE SocketDefinition (Id  integer primary key autoincrement, SocketDefinitionId TEXT, Name TEXT);
CREATE TABLE SocketPlateMapping (Id  integer primary key autoincrement, SocketId INTEGER, PlateId INTEGER, constraint FK_4B79C3E8 foreign key (SocketId) references Socket, constraint FK_6DFD9175 foreign key (PlateId) references Plate);
CREATE TABLE SocketTipRackMapping (Id  integer primary key autoincrement, SocketId INTEGER, TipRackId INTEGER, constraint FK_BAF36715 foreign key (SocketId) references Socket, constraint FK_702E7F80 foreign key (TipRackId) references TipRack);
CREATE TABLE SocketXYCalibration (Id  integer primary key autoincrement, CalibratedInstrumentId INTEGER, UserId TEXT, SocketName TEXT, PosX REAL, PosY REAL, UpdatedOn TEXT, CalibrationDate TEXT, SocketId INTEGER, constraint FK_ADE8F214 foreign key (CalibratedInstrumentId) references CalibratedInstrument, constraint FK_F706C947 foreign key (SocketId) references Socket);
CREATE TABLE Tip (Id  integer primary key autoincrement, TipId TEXT, Name TEXT, Capacity REAL, Length REAL);
CREATE TABLE TipOffset (Id  integer primary key autoincrement, CalibratedInstrumentId INTEGER, UserId TEXT, OffsetValue REAL, OffsetZ INTEGER, TipLength INTEGER, UpdatedOn TEXT, CalibrationTimeStamp TEXT, TipId INTEGER, constraint FK_D6D5CAE6 foreign key (CalibratedInstrumentId) references CalibratedInstrument, constraint FK_415D9DFE foreign key (TipId) references Tip);
CREATE TABLE TipRack (Id  integer primary key autoincrement, TipRackId TEXT, Name TEXT, OriginX REAL, OriginY REAL, TipId INTEGER, PlateLayoutId INTEGER, constraint FK_13103B4F foreign key (TipId) references Tip, constraint FK_FA2A9EA7 foreign key (PlateLayoutId) references PlateLayout);
CREATE TABLE TipRackXYCalibration (Id  integer primary key autoincrement, CalibratedInstrumentId INTEGER, UserId TEXT, PosX REAL, PosY REAL, UpdatedOn TEXT, "Date" TEXT, TipRackId INTEGER, SocketId INTEGER, AdapterId INTEGER, constraint FK_9248CB47 foreign key (CalibratedInstrumentId) references CalibratedInstrument, constraint FK_853ACC6D foreign key (TipRackId) references TipRack, constraint FK_9582E5BE foreign key (SocketId) references Socket, constraint FK_D6F1610A foreign key (AdapterId) references Adapter);
CREATE TABLE Tube (Id  integer primary key autoincrement, TubeId TEXT, Name TEXT, PartNo TEXT, RalsatraMaterialNumber TEXT, IsTrough INTEGER, Description TEXT, LiquidContainerSpecId INTEGER, ManufacturerId INTEGER, ImageId INTEGER, PositionSpan INTEGER, constraint FK_DDC8BF8F foreign key (LiquidContainerSpecId) references LiquidContainerSpec, constraint FK_30F6C7E4 foreign key (ManufacturerId) references Manufacturer, constraint FK_C16C320F foreign key (ImageId) references InstrumentImage);
CREATE TABLE VolumeCalibration (Id  integer primary key autoincrement, CalibratedInstrumentId INTEGER, UserId TEXT, UpdatedOn TEXT, CalibrationDate TEXT, TipId INTEGER, TubeId INTEGER, constraint FK_34DFAD11 foreign key (CalibratedInstrumentId) references CalibratedInstrument, constraint FK_1671F7D5 foreign key (TipId) references Tip, constraint FK_6AA3E326 foreign key (TubeId) references Tube);
CREATE TABLE VolumeCalibrationValue (Id  integer primary key autoincrement, PValue REAL, TargetVolume INTEGER, VolumeCalibrationId INTEGER, constraint FK_A3743959 foreign key (VolumeCalibrationId) references VolumeCalibration);
CREATE TABLE VolumeProfileBase (Id  integer primary key autoincrement, LiquidContainerSpecId INTEGER, VolumePercent REAL, HeightPercent REAL, IsCalculated INTEGER, constraint FK_3388DA22 foreign key (LiquidContainerSpecId) references LiquidContainerSpec);

INSERT INTO VersionInfo VALUES ('1.0', NULL, NULL, NULL, NULL);

INSERT INTO Instrument (Id, Name, InstrumentType) VALUES (1, 'TalriTro', 2);
INSERT INTO SocketDefinition (Id, SocketDefinitionId, Name) VALUES
  (1, 'A1', 'A1'), (2, 'A2', 'A2'), (3, 'B1', 'B1'), (4, 'B2', 'B2'), (5, 'B3', 'B3'), (6, 'C1', 'C1'), (7, 'C2', 'C2'), (8, 'M1', 'M1'), (9, 'R1', 'R1');
INSERT INTO Socket (Id, SocketId, Name, SocketName, PosX, PosY, IsSplIF, InstrumentId, SocketDefinitionId) VALUES
  (1, 'A1', 'A1', 'A1', 20, 20, 0, 1, 1),
  (2, 'A2', 'A2', 'A2', 160, 20, 0, 1, 2),
  (3, 'B1', 'B1', 'B1', 20, 120, 0, 1, 3),
  (4, 'B2', 'B2', 'B2', 160, 120, 0, 1, 4),
  (5, 'B3', 'B3', 'B3', 300, 220, 0, 1, 5),
  (6, 'C1', 'C1', 'C1', 20, 220, 0, 1, 6),
  (7, 'C2', 'C2', 'C2', 160, 220, 0, 1, 7),
  (8, 'MixShaker', 'M1', 'M1', 300, 20, 0, 1, 8),
  (9, 'ReagentBlockPosition', 'R1', 'R1', 300, 120, 0, 1, 9);

INSERT INTO Manufacturer (Id, Name) VALUES (1, 'Ralsatra');
INSERT INTO Category (Id, Name, Description) VALUES (1, 'Plate', NULL), (2, 'Tube', NULL), (3, 'Adapter', NULL);
INSERT INTO InstrumentImage (Id, ImageName, "Image") VALUES (1, 'Blank', X'');
-- Shapes and linear volume profiles: the installer reads labware with its shapes and a plate with its
-- container's profile (inner joins).
INSERT INTO Shape (Id, Name) VALUES (1, 'Rectangular'), (2, 'Round');

-- Well layouts, column by column (A01, B01, ... H01, A02, ...), positions in mm from the plate's origin.
INSERT INTO PlateLayout (Id, Name, GenericLabellingDescription) VALUES (1, '96 (8 x 12)', NULL), (2, '384 (16 x 24)', NULL);
WITH RECURSIVE col(c) AS (SELECT 1 UNION ALL SELECT c + 1 FROM col WHERE c < 24), row(r) AS (SELECT 1 UNION ALL SELECT r + 1 FROM row WHERE r < 16)
INSERT INTO PlatePosition (Label, PosX, PosY, Name, PlateLayoutId)
  SELECT char(64 + r) || printf('%02d', c), 14.38 + (c - 1) * 9, 11.24 + (r - 1) * 9, char(64 + r) || printf('%02d', c), 1 FROM col, row WHERE c <= 12 AND r <= 8 ORDER BY c, r;
WITH RECURSIVE col(c) AS (SELECT 1 UNION ALL SELECT c + 1 FROM col WHERE c < 24), row(r) AS (SELECT 1 UNION ALL SELECT r + 1 FROM row WHERE r < 16)
INSERT INTO PlatePosition (Label, PosX, PosY, Name, PlateLayoutId)
  SELECT char(64 + r) || printf('%02d', c), 12.13 + (c - 1) * 4.5, 8.99 + (r - 1) * 4.5, char(64 + r) || printf('%02d', c), 2 FROM col, row ORDER BY c, r;

INSERT INTO LiquidContainerSpec (Id, Capacity, NominalCapacity, DeadVolume, AllowLevelSensing, EjectionOnly, MaximalTipSize, MaximalAirEjectVolume, AllowOptimalHeightCalibration, OptimalDeadVolume, ExtendX, ExtendY, ExtendZ, EjectionOffsetOverwriteMM, AbsHeightAt100Percent, AllowAutomaticHeightCalibration, ShapeId) VALUES
  (1, 200, 200, 10, 1, 0, 200, 20, 0, 10, 127.76, 85.48, 15, 0, 14, 0, 2),
  (2, 50, 50, 5, 1, 0, 50, 10, 0, 5, 127.76, 85.48, 11, 0, 10, 0, 2),
  (3, 1500, 1500, 50, 1, 0, 200, 50, 0, 50, 10.8, 10.8, 38, 0, 36, 0, 2);
INSERT INTO VolumeProfileBase (LiquidContainerSpecId, VolumePercent, HeightPercent, IsCalculated) VALUES
  (1, 0, 0, 0), (1, 100, 100, 0), (2, 0, 0, 0), (2, 100, 100, 0), (3, 0, 0, 0), (3, 100, 100, 0);

INSERT INTO Plate (Id, PlateId, Name, PartNo, RalsatraMaterialNumber, OriginX, OriginY, NeedsAdapter, SocketExtensionX, SocketExtensionY, Description, XYCalibrationPositionId, ImageId, CategoryId, PlateLayoutId, ManufacturerId, LiquidContainerSpecId, AllowHeightCalibration, ShapeId) VALUES
  (1, 'P96', 'Plate 96', NULL, NULL, 0, 0, 0, 0, 0, '96-well plate, 200 µl wells', 1, 1, 1, 1, 1, 1, 1, 1),
  (2, 'P384', 'Plate 384', NULL, NULL, 0, 0, 0, 0, 0, '384-well plate, 50 µl wells', 97, 1, 1, 2, 1, 2, 1, 1);
INSERT INTO SocketPlateMapping (SocketId, PlateId) VALUES (3, 1), (4, 1), (5, 1), (6, 1), (7, 1), (6, 2), (7, 2);
INSERT INTO AvailablePlate (IsAvailable, IsCurrentlyAvailable, PlateId) VALUES (1, 1, 1), (1, 1, 2);

INSERT INTO Tube (Id, TubeId, Name, PartNo, RalsatraMaterialNumber, IsTrough, Description, LiquidContainerSpecId, ManufacturerId, ImageId, PositionSpan) VALUES
  (1, 'T1500', 'Tube 1.5 ml', NULL, NULL, 0, '1.5 ml tube', 3, 1, 1, 1);
INSERT INTO AvailableTube (IsAvailable, IsCurrentlyAvailable, TubeId) VALUES (1, 1, 1);

-- The mixing block (socket M1) and the reagent block (socket R1): one segment of four positions
-- each, taking the 1.5 ml tube filled up to 1000 µl.
INSERT INTO Adapter (Id, AdapterId, Name, PartNo, RalsatraMaterialNumber, OriginX, OriginY, SocketExtensionX, SocketExtensionY, Description, XYCalibrationPositionId, ImageId, CategoryId, ManufacturerId, ShapeId) VALUES
  (1, 'MB', 'Mixing block', NULL, NULL, 0, 0, 0, 0, 'Mixing block, 4 x 1.5 ml tubes', 1, 1, 3, 1, 1),
  (2, 'RB', 'Reagent block', NULL, NULL, 0, 0, 0, 0, 'Reagent block, 4 x 1.5 ml tubes', 5, 1, 3, 1, 1);
INSERT INTO Segment (Id, AdapterId) VALUES (1, 1), (2, 2);
INSERT INTO AdapterPosition (Id, Label, PosX, PosY, Name, SegmentId) VALUES
  (1, 'A01', 10, 10, 'A01', 1), (2, 'A02', 30, 10, 'A02', 1), (3, 'A03', 50, 10, 'A03', 1), (4, 'A04', 70, 10, 'A04', 1),
  (5, 'A01', 10, 10, 'A01', 2), (6, 'A02', 30, 10, 'A02', 2), (7, 'A03', 50, 10, 'A03', 2), (8, 'A04', 70, 10, 'A04', 2);
INSERT INTO SegmentTubeMapping (SegmentId, TubeId, TargetVolumeInSegment) VALUES (1, 1, 1000), (2, 1, 1000);
INSERT INTO SocketAdapterMapping (SocketId, AdapterId) VALUES (8, 1), (9, 2);
INSERT INTO AvailableAdapter (IsAvailable, IsCurrentlyAvailable, AdapterId) VALUES (1, 1, 1), (1, 1, 2);

-- The labware the vacuum pressure system check (DraviTec.QCHTCorePlugins.Service) asks for by name: an adapter with one segment
-- that takes its plate (a 96-well plate).
INSERT INTO Plate (PlateId, Name, PartNo, RalsatraMaterialNumber, OriginX, OriginY, NeedsAdapter, SocketExtensionX, SocketExtensionY, Description, XYCalibrationPositionId, ImageId, CategoryId, PlateLayoutId, ManufacturerId, LiquidContainerSpecId, AllowHeightCalibration, ShapeId) VALUES
  ('CHECKVACUUMPRESSURE_PLATE', 'Vacuum pressure check plate', NULL, NULL, 0, 0, 1, 0, 0, 'Plate of the vacuum pressure check', 1, 1, 1, 1, 1, 1, 0, 1);
INSERT INTO Adapter (AdapterId, Name, PartNo, RalsatraMaterialNumber, OriginX, OriginY, SocketExtensionX, SocketExtensionY, Description, XYCalibrationPositionId, ImageId, CategoryId, ManufacturerId, ShapeId) VALUES
  ('CHECKVACUUMPRESSURE_ADAPTER', 'Vacuum pressure check adapter', NULL, NULL, 0, 0, 0, 0, 'Adapter of the vacuum pressure check', NULL, 1, 3, 1, 1);
INSERT INTO Segment (AdapterId) SELECT Id FROM Adapter WHERE AdapterId = 'CHECKVACUUMPRESSURE_ADAPTER';
INSERT INTO SegmentPlateMapping (PlateId, SegmentId, PosX, PosY)
  SELECT Plate.Id, Segment.Id, 0, 0 FROM Plate, Segment JOIN Adapter ON Segment.AdapterId = Adapter.Id
  WHERE Plate.PlateId = 'CHECKVACUUMPRESSURE_PLATE' AND Adapter.AdapterId = 'CHECKVACUUMPRESSURE_ADAPTER';

INSERT INTO Tip (Id, TipId, Name, Capacity, Length) VALUES (1, 'TIP50', 'Tip 50 µl', 50, 31), (2, 'TIP200', 'Tip 200 µl', 200, 51);
INSERT INTO TipRack (Id, TipRackId, Name, OriginX, OriginY, TipId, PlateLayoutId) VALUES (1, 'TR50', 'Tip rack 50 µl', 0, 0, 1, 1), (2, 'TR200', 'Tip rack 200 µl', 0, 0, 2, 1);
INSERT INTO SocketTipRackMapping (SocketId, TipRackId) VALUES (1, 1), (2, 2);

-- The simulated instrument as calibrated (the engine matches it by its serial number and by the
-- type it records in UserId).
INSERT INTO InstrumentSerialNumber (Id, SerialNumber, WasteBottleVolume, XCounter, YCounter, ZCounter, PCounter, PinchValveCounter, HEPAFilterLastService, VacuumFilterLastService, PipettorHeadLastService, PinchValveLastService, LastConnectedInstrument, InstrumentId, CalibratedInstrumentId) VALUES
  (1, '5092', 0, 0, 0, 0, 0, 0, '2024-01-01 00:00:00', '2024-01-01 00:00:00', '2024-01-01 00:00:00', '2024-01-01 00:00:00', 1, 1, 1);
INSERT INTO CalibratedInstrument (Id, PipettorHeadId, UserId, IsAvailable, UpdatedOn, InsertDateTime, CalibrationTimeStamp, WorktableHeightCalibrationOffset, InstrumentId, ProductId, InstrumentSerialNumberId) VALUES
  (1, 'H1', 'TalriTro', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00', '2024-01-01 00:00:00', 0, 1, 1, 1);
INSERT INTO EjectorPosition (CalibratedInstrumentId, UserId, PosX, PosY, PosZ, UpdatedOn) VALUES (1, NULL, 450, 20, 70, '2024-01-01 00:00:00');
INSERT INTO ExecutionDurationMethods (Id, MethodName, NumberOfDataSets, InstrumentId) VALUES (1, 'LossOfStepsAxis', 1, 1);
INSERT INTO ExecutionDuration (Duration, FloatingAverage, UpdatedOn, ExecutionDurationMethodsId) VALUES (460, 460, '2024-01-01 00:00:00', 1);
-- The reagent troughs the experiment wizard plans a kit's buffers in, one buffer a trough
-- (GetAdapterTroughCombinationsForQIAcubeHT): a second segment of the reagent block RB (socket R1)
-- of four 100 ml troughs, each holding a buffer for 96 samples above its dead volume. Ids are
-- taken from the rows just added, so that other blocks may add rows before this one.
INSERT INTO LiquidContainerSpec (Capacity, NominalCapacity, DeadVolume, AllowLevelSensing, EjectionOnly, MaximalTipSize, MaximalAirEjectVolume, AllowOptimalHeightCalibration, OptimalDeadVolume, ExtendX, ExtendY, ExtendZ, EjectionOffsetOverwriteMM, AbsHeightAt100Percent, AllowAutomaticHeightCalibration, ShapeId) VALUES
  (100000, 100000, 5000, 1, 0, 200, 50, 0, 5000, 20, 80, 45, 0, 42, 0, 1);
INSERT INTO VolumeProfileBase (LiquidContainerSpecId, VolumePercent, HeightPercent, IsCalculated)
  SELECT max(Id), 0, 0, 0 FROM LiquidContainerSpec UNION ALL SELECT max(Id), 100, 100, 0 FROM LiquidContainerSpec;
INSERT INTO Tube (TubeId, Name, PartNo, RalsatraMaterialNumber, IsTrough, Description, LiquidContainerSpecId, ManufacturerId, ImageId, PositionSpan)
  SELECT 'TRG100', 'Trough 100 ml', NULL, NULL, 1, 'Reagent trough, 100 ml', max(Id), 1, 1, 1 FROM LiquidContainerSpec;
INSERT INTO AvailableTube (IsAvailable, IsCurrentlyAvailable, TubeId) SELECT 1, 1, Id FROM Tube WHERE TubeId = 'TRG100';
INSERT INTO Segment (AdapterId) SELECT Id FROM Adapter WHERE AdapterId = 'RB';
INSERT INTO AdapterPosition (Label, PosX, PosY, Name, SegmentId) SELECT 'B01', 10, 40, 'B01', max(Id) FROM Segment UNION ALL
  SELECT 'B02', 30, 40, 'B02', max(Id) FROM Segment UNION ALL SELECT 'B03', 50, 40, 'B03', max(Id) FROM Segment UNION ALL SELECT 'B04', 70, 40, 'B04', max(Id) FROM Segment;
INSERT INTO SegmentTubeMapping (SegmentId, TubeId, TargetVolumeInSegment) SELECT max(Segment.Id), Tube.Id, 95000 FROM Segment, Tube WHERE TubeId = 'TRG100';
COMMIT;

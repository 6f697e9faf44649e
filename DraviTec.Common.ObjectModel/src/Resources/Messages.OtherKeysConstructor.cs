/*
 * Creates the MessageKey values held by the nested MessageKeys class, once, inside a C# static
 * constructor. Each assignment passes the same ResourceManager, a string literal that repeats the
 * assigned member's name, and a number. The runtime runs this body before the first access to a
 * static member of MessageKeys, so no caller can read a key before all of them exist. The lines
 * follow no numeric order. Finding the line for a given number, or checking whether a number is
 * already taken, means searching the whole body rather than reading its position.
 */
namespace DraviTec.Common.ObjectModel.Resources
{
	using Ralsatra.ApplicationFramework.Internationalization;

	public partial class Messages
	{

		public partial class MessageKeys
		{
			/// <summary>
			/// As a static constructor this takes no parameters and cannot be called directly; the
			/// runtime calls it at most once per application domain. If any MessageKey construction
			/// below throws, the runtime wraps that exception in a TypeInitializationException.
			/// Every later use of MessageKeys in the same domain then fails again, and that
			/// includes keys assigned on lines before the one that threw. All 468 assignments, from
			/// this first one to Message100000 at the end, run together even when a caller needs
			/// only one key.
			/// </summary>
			static MessageKeys()
			{
				// Every line has the same shape, shown here: the member
				// EmbedCommunicationResourceShortCannotBeNull receives a key built from
				// ResourceManager, the literal "EmbedCommunicationResourceShortCannotBeNull" and
				// 100190. The string is a literal, so renaming the member with a refactoring tool
				// leaves the string unchanged. Edit both together to keep the name and string
				// equal, as they are on every line here.
				EmbedCommunicationResourceShortCannotBeNull = new MessageKey(ResourceManager, "EmbedCommunicationResourceShortCannotBeNull", 100190);
				// This line passes 100194, the next passes 100192 and the one after that 100193,
				// so line order and numeric order already differ within the first few keys. A new
				// key can therefore go on any line without disturbing the others. Nothing in this
				// constructor compares a number with another line's, so any check for a repeated
				// number has to be done by hand.
				StrainResourceShortCannotBeNull = new MessageKey(ResourceManager, "StrainResourceShortCannotBeNull", 100194);
				TopologyResourceShortCannotBeNull = new MessageKey(ResourceManager, "TopologyResourceShortCannotBeNull", 100192);
				ProtocolResourceShortCannotBeNull = new MessageKey(ResourceManager, "ProtocolResourceShortCannotBeNull", 100193);
				AssayResourceShortCannotBeNull = new MessageKey(ResourceManager, "AssayResourceShortCannotBeNull", 100185);
				ResourceTokenLongCannotBeNull = new MessageKey(ResourceManager, "ResourceTokenLongCannotBeNull", 100195);
				ComponentGuidCannotBeNull = new MessageKey(ResourceManager, "ComponentGuidCannotBeNull", 100187);
				ComponentSerialNumberCannotBeNull = new MessageKey(ResourceManager, "ComponentSerialNumberCannotBeNull", 100186);
				ApplicationLike = new MessageKey(ResourceManager, "ApplicationLike", 100196);
				ProductName = new MessageKey(ResourceManager, "ProductName", 100189);
				// ProtocolGuid and ProtocolNotSelected pass 100290 and 100291. These fit with none
				// of the nearby lines, whose numbers fall between 100185 and 100196 above and
				// 100244 and 100245 just below.
				ProtocolGuid = new MessageKey(ResourceManager, "ProtocolGuid", 100290);
				ProtocolNotSelected = new MessageKey(ResourceManager, "ProtocolNotSelected", 100291);
				ExperimentHint = new MessageKey(ResourceManager, "ExperimentHint", 100245);
				ExperimentTitleHint = new MessageKey(ResourceManager, "ExperimentTitleHint", 100244);
				ProtocolLabel_Experiment = new MessageKey(ResourceManager, "ProtocolLabel_Experiment", 100150);
				ProtocolListHint_Experiment = new MessageKey(ResourceManager, "ProtocolListHint_Experiment", 100151);
				NoPhasesDefined_Experiment = new MessageKey(ResourceManager, "NoPhasesDefined_Experiment", 100152);
				NoSamplesDefined_Experiment = new MessageKey(ResourceManager, "NoSamplesDefined_Experiment", 100153);
				SampleDefinitionError_Experiment = new MessageKey(ResourceManager, "SampleDefinitionError_Experiment", 100154);
				Cancelled_Experiment = new MessageKey(ResourceManager, "Cancelled_Experiment", 100132);
				// ExperimentNameId, ExperimentResourceParseError and InvalidExperimentRun pass
				// 100002, 100003 and 100001, small numbers placed among much larger ones. Among
				// all the numbers here, only Message100000 on the last line is smaller.
				ExperimentNameId = new MessageKey(ResourceManager, "ExperimentNameId", 100002);
				ExperimentResourceParseError = new MessageKey(ResourceManager, "ExperimentResourceParseError", 100003);
				InvalidExperimentRun = new MessageKey(ResourceManager, "InvalidExperimentRun", 100001);
				EnsureExperimentRun = new MessageKey(ResourceManager, "EnsureExperimentRun", 100159);
				ExpirationDateExpired = new MessageKey(ResourceManager, "ExpirationDateExpired", 100088);
				GenericError = new MessageKey(ResourceManager, "GenericError", 100004);
				UnhandledException = new MessageKey(ResourceManager, "UnhandledException", 100005);
				UnhandledExceptionPrimaryRootCause = new MessageKey(ResourceManager, "UnhandledExceptionPrimaryRootCause", 100006);
				UnhandledExceptionSwitchToTrial = new MessageKey(ResourceManager, "UnhandledExceptionSwitchToTrial", 100007);
				UnhandledExceptionImpactOnQuality = new MessageKey(ResourceManager, "UnhandledExceptionImpactOnQuality", 100008);
				ConfigurationResourceNotFound = new MessageKey(ResourceManager, "ConfigurationResourceNotFound", 100102);
				UnhandledExceptionRecoveryRequired = new MessageKey(ResourceManager, "UnhandledExceptionRecoveryRequired", 100009);
				Authentication = new MessageKey(ResourceManager, "Authentication", 100010);
				ImpactOnQualityNone = new MessageKey(ResourceManager, "ImpactOnQualityNone", 100011);
				SourceGuid = new MessageKey(ResourceManager, "SourceGuid", 100103);
				SourceAssemblyFile = new MessageKey(ResourceManager, "SourceAssemblyFile", 100104);
				ImpactOnQualityPossible = new MessageKey(ResourceManager, "ImpactOnQualityPossible", 100012);
				ImpactOnQualityMinor = new MessageKey(ResourceManager, "ImpactOnQualityMinor", 100013);
				ImpactOnQualityMajor = new MessageKey(ResourceManager, "ImpactOnQualityMajor", 100014);
				LoggedTimeStamp = new MessageKey(ResourceManager, "LoggedTimeStamp", 100015);
				SourceAssemblyFilePath = new MessageKey(ResourceManager, "SourceAssemblyFilePath", 100016);
				Dismiss = new MessageKey(ResourceManager, "Dismiss", 100017);
				SourceComponent = new MessageKey(ResourceManager, "SourceComponent", 100271);
				SourceSerialNumber = new MessageKey(ResourceManager, "SourceSerialNumber", 100214);
				Retry = new MessageKey(ResourceManager, "Retry", 100018);
				Abort = new MessageKey(ResourceManager, "Abort", 100019);
				RecoveryOption = new MessageKey(ResourceManager, "RecoveryOption", 100020);
				Incident = new MessageKey(ResourceManager, "Incident", 100272);
				// For members named Message followed by digits, the digits equal the number
				// passed: Message100273 gets 100273, and the same holds for every such line down
				// to Message100000. When adding one, keep the digits and the argument equal.
				// Otherwise the member name would show one number while the key carries another.
				Message100273 = new MessageKey(ResourceManager, "Message100273", 100273);
				IncidentRecovery = new MessageKey(ResourceManager, "IncidentRecovery", 100444);
				// Message100455 and Message100456 sit right after IncidentRecovery, which passes
				// 100444, even though their numbers are close to ComponentServiceFailure (100453)
				// and Message100454 near the end. Grouping by number is not kept anywhere in this
				// body.
				Message100455 = new MessageKey(ResourceManager, "Message100455", 100455);
				Message100456 = new MessageKey(ResourceManager, "Message100456", 100456);
				AccessTheServerBaseAddressValueIsNull = new MessageKey(ResourceManager, "AccessTheServerBaseAddressValueIsNull", 100274);
				UnableToGetSimulationDashboardStatus = new MessageKey(ResourceManager, "UnableToGetSimulationDashboardStatus", 100165);
				UnableToSetSimulationDashboardStatus = new MessageKey(ResourceManager, "UnableToSetSimulationDashboardStatus", 100166);
				UnableToStopSimulationDashboard = new MessageKey(ResourceManager, "UnableToStopSimulationDashboard", 100167);
				ExpirationSoonerSoftwareEndOfLifeDate = new MessageKey(ResourceManager, "ExpirationSoonerSoftwareEndOfLifeDate", 100168);
				SupportPackValidationFailed = new MessageKey(ResourceManager, "SupportPackValidationFailed", 100169);
				SoftwareExpired = new MessageKey(ResourceManager, "SoftwareExpired", 100170);
				DirectoryExistsWithOtherFiles = new MessageKey(ResourceManager, "DirectoryExistsWithOtherFiles", 100155);
				DeletingExcessDirectoriesMessage = new MessageKey(ResourceManager, "DeletingExcessDirectoriesMessage", 100157);
				NotEnoughSpaceToExport = new MessageKey(ResourceManager, "NotEnoughSpaceToExport", 100158);
				MethodTokenIsNotSignedByUsingValueOfTheAccessToken = new MessageKey(ResourceManager, "MethodTokenIsNotSignedByUsingValueOfTheAccessToken", 100292);
				OperationFailedDuringTheTransferOperation = new MessageKey(ResourceManager, "OperationFailedDuringTheTransferOperation", 100293);
				NoInformation = new MessageKey(ResourceManager, "NoInformation", 100294);
				FileExistsWithExtension = new MessageKey(ResourceManager, "FileExistsWithExtension", 100156);
				SimulationControlPanelVisibilityError = new MessageKey(ResourceManager, "SimulationControlPanelVisibilityError", 100163);
				UnableToStartSimulationDashboard = new MessageKey(ResourceManager, "UnableToStartSimulationDashboard", 100164);
				CanNotCreateUserSessionLogFile = new MessageKey(ResourceManager, "CanNotCreateUserSessionLogFile", 100295);
				UnexpectedlyThisApplicationLogUsesSessionLogType = new MessageKey(ResourceManager, "UnexpectedlyThisApplicationLogUsesSessionLogType", 100296);
				FluoSetupIOError = new MessageKey(ResourceManager, "FluoSetupIOError", 100297);
				// Message100463 passes 100463 and is followed by Error with 100275. Neighbouring
				// lines can be hundreds of numbers apart, so reading in line order gives no hint
				// of which numbers are in use.
				Message100463 = new MessageKey(ResourceManager, "Message100463", 100463);
				Error = new MessageKey(ResourceManager, "Error", 100275);
				NoRegionBeenSelectedWarningReportGenerationAborted = new MessageKey(ResourceManager, "NoRegionBeenSelectedWarningReportGenerationAborted", 100276);
				CanNotCreateUserSessionLogDirectory = new MessageKey(ResourceManager, "CanNotCreateUserSessionLogDirectory", 100277);
				CanNotInitializeApplicationLogger = new MessageKey(ResourceManager, "CanNotInitializeApplicationLogger", 100278);
				// Message100423, Message100021 and Message100457 each keep the rule that the
				// digits equal the argument. Message100021 has the only number below 100100 among
				// the Message-digit members, yet it sits between two that are above 100400.
				Message100423 = new MessageKey(ResourceManager, "Message100423", 100423);
				Message100021 = new MessageKey(ResourceManager, "Message100021", 100021);
				InstallationValidationError = new MessageKey(ResourceManager, "InstallationValidationError", 100022);
				Message100457 = new MessageKey(ResourceManager, "Message100457", 100457);
				ConfigurationKeyError = new MessageKey(ResourceManager, "ConfigurationKeyError", 100136);
				AssemblyNotFound = new MessageKey(ResourceManager, "AssemblyNotFound", 100023);
				InvalidInputParameter = new MessageKey(ResourceManager, "InvalidInputParameter", 100024);
				InvalidInput = new MessageKey(ResourceManager, "InvalidInput", 100025);
				OperationCouldNotBeSkipped = new MessageKey(ResourceManager, "OperationCouldNotBeSkipped", 100235);
				RalsatraAuthenticationRefreshTokenRequired = new MessageKey(ResourceManager, "RalsatraAuthenticationRefreshTokenRequired", 100112);
				RalsatraAuthenticationMissingEndpointError = new MessageKey(ResourceManager, "RalsatraAuthenticationMissingEndpointError", 100113);
				AuthenticationAgainstTheLdapServerFailed = new MessageKey(ResourceManager, "AuthenticationAgainstTheLdapServerFailed", 100286);
				RequiredInputMissing = new MessageKey(ResourceManager, "RequiredInputMissing", 100026);
				RalsatraAuthenticationTokenRefreshTimeout = new MessageKey(ResourceManager, "RalsatraAuthenticationTokenRefreshTimeout", 100114);
				Message100430 = new MessageKey(ResourceManager, "Message100430", 100430);
				InvalidOutputParameter = new MessageKey(ResourceManager, "InvalidOutputParameter", 100027);
				MaterialGuid = new MessageKey(ResourceManager, "MaterialGuid", 100445);
				InvalidOutput = new MessageKey(ResourceManager, "InvalidOutput", 100028);
				Message100431 = new MessageKey(ResourceManager, "Message100431", 100431);
				InternalError = new MessageKey(ResourceManager, "InternalError", 100029);
				SessionLogWriteException = new MessageKey(ResourceManager, "SessionLogWriteException", 100279);
				AnalyticAssemblyMismatch = new MessageKey(ResourceManager, "AnalyticAssemblyMismatch", 100030);
				InvalidCommandLine = new MessageKey(ResourceManager, "InvalidCommandLine", 100031);
				InsufficientSystemMemory = new MessageKey(ResourceManager, "InsufficientSystemMemory", 100032);
				ServerCertificateContainsThePublicKeyMultipleTimes = new MessageKey(ResourceManager, "ServerCertificateContainsThePublicKeyMultipleTimes", 100215);
				SoftwareExpiredWarning = new MessageKey(ResourceManager, "SoftwareExpiredWarning", 100172);
				PasswordChangeRequiredWarning = new MessageKey(ResourceManager, "PasswordChangeRequiredWarning", 100173);
				CompanyNameNotInitialized = new MessageKey(ResourceManager, "CompanyNameNotInitialized", 100174);
				// None is an ordinary member here that receives a new MessageKey with the string
				// "None" and 100298. It is not a null reference or an empty value, so code that
				// tests a key against None compares it with this object.
				None = new MessageKey(ResourceManager, "None", 100298);
				SelectAll = new MessageKey(ResourceManager, "SelectAll", 100299);
				AssayTypeIsNone = new MessageKey(ResourceManager, "AssayTypeIsNone", 100300);
				LogDirectoryNameInvalidCharacters = new MessageKey(ResourceManager, "LogDirectoryNameInvalidCharacters", 100178);
				GridError = new MessageKey(ResourceManager, "GridError", 100033);
				ChecksumError = new MessageKey(ResourceManager, "ChecksumError", 100034);
				ValidationError = new MessageKey(ResourceManager, "ValidationError", 100035);
				SourceAssemblyVersion = new MessageKey(ResourceManager, "SourceAssemblyVersion", 100105);
				ExportError = new MessageKey(ResourceManager, "ExportError", 100036);
				Aliquoting = new MessageKey(ResourceManager, "Aliquoting", 100301);
				Extraction = new MessageKey(ResourceManager, "Extraction", 100302);
				Decoding = new MessageKey(ResourceManager, "Decoding", 100303);
				AnalysisGeneralInformationException = new MessageKey(ResourceManager, "AnalysisGeneralInformationException", 100265);
				InvalidResponse = new MessageKey(ResourceManager, "InvalidResponse", 100234);
				ApplicationClosed = new MessageKey(ResourceManager, "ApplicationClosed", 100450);
				UserNameNotDefined = new MessageKey(ResourceManager, "UserNameNotDefined", 100179);
				UserNameTooLong = new MessageKey(ResourceManager, "UserNameTooLong", 100180);
				UserNameInvalidCharacters = new MessageKey(ResourceManager, "UserNameInvalidCharacters", 100181);
				LogDirectorysForUserExceed = new MessageKey(ResourceManager, "LogDirectorysForUserExceed", 100182);
				Files = new MessageKey(ResourceManager, "Files", 100183);
				CriteriaNotMet = new MessageKey(ResourceManager, "CriteriaNotMet", 100037);
				Validation = new MessageKey(ResourceManager, "Validation", 100304);
				PCRReady = new MessageKey(ResourceManager, "PCRReady", 100306);
				Setup = new MessageKey(ResourceManager, "Setup", 100307);
				PCR = new MessageKey(ResourceManager, "PCR", 100308);
				PCRReady1 = new MessageKey(ResourceManager, "PCRReady1", 100309);
				Load = new MessageKey(ResourceManager, "Load", 100305);
				Message100435 = new MessageKey(ResourceManager, "Message100435", 100435);
				Message100436 = new MessageKey(ResourceManager, "Message100436", 100436);
				Message100437 = new MessageKey(ResourceManager, "Message100437", 100437);
				FileCorrupt = new MessageKey(ResourceManager, "FileCorrupt", 100038);
				FileIncomplete = new MessageKey(ResourceManager, "FileIncomplete", 100039);
				NotActivate = new MessageKey(ResourceManager, "NotActivate", 100310);
				FailedToExportData = new MessageKey(ResourceManager, "FailedToExportData", 100311);
				LaneSize = new MessageKey(ResourceManager, "LaneSize", 100312);
				FileException = new MessageKey(ResourceManager, "FileException", 100040);
				SimulationModeUpdate = new MessageKey(ResourceManager, "SimulationModeUpdate", 100162);
				Message100424 = new MessageKey(ResourceManager, "Message100424", 100424);
				Message100425 = new MessageKey(ResourceManager, "Message100425", 100425);
				Message100426 = new MessageKey(ResourceManager, "Message100426", 100426);
				InvalidOutputResultsFileType = new MessageKey(ResourceManager, "InvalidOutputResultsFileType", 100250);
				CouldNotFindInstrumentDataPath = new MessageKey(ResourceManager, "CouldNotFindInstrumentDataPath", 100226);
				Message100428 = new MessageKey(ResourceManager, "Message100428", 100428);
				Message100433 = new MessageKey(ResourceManager, "Message100433", 100433);
				Message100429 = new MessageKey(ResourceManager, "Message100429", 100429);
				Message100427 = new MessageKey(ResourceManager, "Message100427", 100427);
				InvalidFolderName = new MessageKey(ResourceManager, "InvalidFolderName", 100248);
				CouldNotUploadExperimentDataFile = new MessageKey(ResourceManager, "CouldNotUploadExperimentDataFile", 100227);
				ReferTokenNotSameAsAccessToken = new MessageKey(ResourceManager, "ReferTokenNotSameAsAccessToken", 100144);
				KidValueNotMatch = new MessageKey(ResourceManager, "KidValueNotMatch", 100145);
				GenericFileException = new MessageKey(ResourceManager, "GenericFileException", 100041);
				CriteriaIndexOutOfRange = new MessageKey(ResourceManager, "CriteriaIndexOutOfRange", 100137);
				TMEList = new MessageKey(ResourceManager, "TMEList", 100138);
				FileIsCorrupt = new MessageKey(ResourceManager, "FileIsCorrupt", 100224);
				MaxiumValue = new MessageKey(ResourceManager, "MaxiumValue", 100139);
				MinimumValueMoreMaximumValue = new MessageKey(ResourceManager, "MinimumValueMoreMaximumValue", 100140);
				NoPermissionToWriteFailedPDFReport = new MessageKey(ResourceManager, "NoPermissionToWriteFailedPDFReport", 100202);
				OpenDataFileError = new MessageKey(ResourceManager, "OpenDataFileError", 100115);
				KeyError = new MessageKey(ResourceManager, "KeyError", 100118);
				CopyingDataError = new MessageKey(ResourceManager, "CopyingDataError", 100225);
				FileAlreadyOpen = new MessageKey(ResourceManager, "FileAlreadyOpen", 100042);
				FileInUse = new MessageKey(ResourceManager, "FileInUse", 100043);
				IndexOutOfRange = new MessageKey(ResourceManager, "IndexOutOfRange", 100120);
				InvalidArraylRFUColorMap = new MessageKey(ResourceManager, "InvalidArraylRFUColorMap", 100206);
				UnableToFindPackageConfigurationPath = new MessageKey(ResourceManager, "UnableToFindPackageConfigurationPath", 100228);
				CanNotUploadDataToTheBackend = new MessageKey(ResourceManager, "CanNotUploadDataToTheBackend", 100199);
				RemoteServerDidNotRespondToRequestInR = new MessageKey(ResourceManager, "RemoteServerDidNotRespondToRequestInR", 100232);
				RemoteServerBadRequest = new MessageKey(ResourceManager, "RemoteServerBadRequest", 100229);
				RemoteServerUnauthorized = new MessageKey(ResourceManager, "RemoteServerUnauthorized", 100230);
				RemoteServerInternalServerError = new MessageKey(ResourceManager, "RemoteServerInternalServerError", 100231);
				AccessDenied = new MessageKey(ResourceManager, "AccessDenied", 100044);
				// This name and the one on the next line differ only in that the second repeats
				// the word Product, giving two distinct strings with 100216 and 100217. When
				// searching for either one, match the full literal, because each name is a
				// prefix-sharing near copy of the other.
				ServerCertificateHasAnInvalidCertificateNameValidatedByTheStrongStoreProductNameExtension = new MessageKey(ResourceManager, "ServerCertificateHasAnInvalidCertificateNameValidatedByTheStrongStoreProductNameExtension", 100216);
				ServerCertificateHasAnInvalidCertificateNameValidatedByTheStrongStoreProductProductNameExtension = new MessageKey(ResourceManager, "ServerCertificateHasAnInvalidCertificateNameValidatedByTheStrongStoreProductProductNameExtension", 100217);
				DirectoryNotFound = new MessageKey(ResourceManager, "DirectoryNotFound", 100123);
				FluorescentDataNotContainsInitialFL = new MessageKey(ResourceManager, "FluorescentDataNotContainsInitialFL", 100130);
				// LowerRFU and LowerRFU1 pass 100313 and 100314. The same trailing-digit pattern
				// appears in ExportToReportDirectory and ExportToReportDirectory1 (100317, 100318)
				// and in FailedToLoadReport and FailedToLoadReport1 (100350, 100351). Each pair
				// gives two separate keys.
				LowerRFU = new MessageKey(ResourceManager, "LowerRFU", 100313);
				LowerRFU1 = new MessageKey(ResourceManager, "LowerRFU1", 100314);
				DropoutIncrement = new MessageKey(ResourceManager, "DropoutIncrement", 100315);
				BlankSignalRatio = new MessageKey(ResourceManager, "BlankSignalRatio", 100316);
				ExportToReportDirectory = new MessageKey(ResourceManager, "ExportToReportDirectory", 100317);
				ExportToReportDirectory1 = new MessageKey(ResourceManager, "ExportToReportDirectory1", 100318);
				ExportToUserFolder = new MessageKey(ResourceManager, "ExportToUserFolder", 100319);
				FolderPathIsRequired = new MessageKey(ResourceManager, "FolderPathIsRequired", 100320);
				Authentication1 = new MessageKey(ResourceManager, "Authentication1", 100321);
				UseWindowsAuthentication = new MessageKey(ResourceManager, "UseWindowsAuthentication", 100322);
				UseSmartcardAuthentication = new MessageKey(ResourceManager, "UseSmartcardAuthentication", 100323);
				AnonymousAuthentication = new MessageKey(ResourceManager, "AnonymousAuthentication", 100324);
				FilePermissionError = new MessageKey(ResourceManager, "FilePermissionError", 100045);
				AccessUrl = new MessageKey(ResourceManager, "AccessUrl", 100325);
				AccessUrlRequired = new MessageKey(ResourceManager, "AccessUrlRequired", 100326);
				AssayParametersUpdated = new MessageKey(ResourceManager, "AssayParametersUpdated", 100327);
				// AnyFormTwoOrMoreCharacters passes 100328 and Any on the next line passes 100329.
				// Their strings share a prefix but are different values, so each member gets its
				// own key.
				AnyFormTwoOrMoreCharacters = new MessageKey(ResourceManager, "AnyFormTwoOrMoreCharacters", 100328);
				Any = new MessageKey(ResourceManager, "Any", 100329);
				LimsApplicationIntegration = new MessageKey(ResourceManager, "LimsApplicationIntegration", 100330);
				LimsAdapterInstallPath = new MessageKey(ResourceManager, "LimsAdapterInstallPath", 100331);
				NoIndividualDropoutRFUFalglGenotypingQCMatched = new MessageKey(ResourceManager, "NoIndividualDropoutRFUFalglGenotypingQCMatched", 100332);
				SuccessCriteriaError = new MessageKey(ResourceManager, "SuccessCriteriaError", 100333);
				NoOverallDropoutQCMatched = new MessageKey(ResourceManager, "NoOverallDropoutQCMatched", 100334);
				TheSkipTableIncludesMoreThanOne = new MessageKey(ResourceManager, "TheSkipTableIncludesMoreThanOne", 100335);
				LanguageResourceNotFound = new MessageKey(ResourceManager, "LanguageResourceNotFound", 100336);
				NoOperationStepsMatchToCriteria = new MessageKey(ResourceManager, "NoOperationStepsMatchToCriteria", 100337);
				PreparingDatabaseFile = new MessageKey(ResourceManager, "PreparingDatabaseFile", 100338);
				CleaningDatabaseFile = new MessageKey(ResourceManager, "CleaningDatabaseFile", 100339);
				CommandInvocationFailed = new MessageKey(ResourceManager, "CommandInvocationFailed", 100340);
				CouldNotTransferIndividualFile = new MessageKey(ResourceManager, "CouldNotTransferIndividualFile", 100341);
				FileTransferErrors = new MessageKey(ResourceManager, "FileTransferErrors", 100342);
				UnableToMergeFlPlate = new MessageKey(ResourceManager, "UnableToMergeFlPlate", 100343);
				EranEvaluatorDllNotFound = new MessageKey(ResourceManager, "EranEvaluatorDllNotFound", 100344);
				General = new MessageKey(ResourceManager, "General", 100345);
				AnalysisStarted = new MessageKey(ResourceManager, "AnalysisStarted", 100346);
				AnalysisEnded = new MessageKey(ResourceManager, "AnalysisEnded", 100347);
				FailedToSaveAnalysisReport = new MessageKey(ResourceManager, "FailedToSaveAnalysisReport", 100348);
				FailedToExportAnalysisReport = new MessageKey(ResourceManager, "FailedToExportAnalysisReport", 100349);
				FailedToLoadReport = new MessageKey(ResourceManager, "FailedToLoadReport", 100350);
				FailedToLoadReport1 = new MessageKey(ResourceManager, "FailedToLoadReport1", 100351);
				DatabaseName = new MessageKey(ResourceManager, "DatabaseName", 100352);
				// Message100356 and Message100357 come before Owner, SubmittedDate and
				// ExperimentSize, which pass 100353 to 100355. The Message-digit members are
				// placed wherever they fall, not in numeric order.
				Message100356 = new MessageKey(ResourceManager, "Message100356", 100356);
				Message100357 = new MessageKey(ResourceManager, "Message100357", 100357);
				Owner = new MessageKey(ResourceManager, "Owner", 100353);
				SubmittedDate = new MessageKey(ResourceManager, "SubmittedDate", 100354);
				ExperimentSize = new MessageKey(ResourceManager, "ExperimentSize", 100355);
				MissingDependencies = new MessageKey(ResourceManager, "MissingDependencies", 100046);
				ReinitializationRequired = new MessageKey(ResourceManager, "ReinitializationRequired", 100446);
				UnsupportedFunction = new MessageKey(ResourceManager, "UnsupportedFunction", 100047);
				Message100432 = new MessageKey(ResourceManager, "Message100432", 100432);
				MaterialError = new MessageKey(ResourceManager, "MaterialError", 100048);
				MaterialNotFound = new MessageKey(ResourceManager, "MaterialNotFound", 100049);
				NoInputMaterial = new MessageKey(ResourceManager, "NoInputMaterial", 100050);
				ServerCertificateContainsAnInvalidCertificateNameValidatedByTheStrongStoreProductEncryptionExtension = new MessageKey(ResourceManager, "ServerCertificateContainsAnInvalidCertificateNameValidatedByTheStrongStoreProductEncryptionExtension", 100218);
				ParameterIsInvalid = new MessageKey(ResourceManager, "ParameterIsInvalid", 100236);
				ExportGenotypeDataAs = new MessageKey(ResourceManager, "ExportGenotypeDataAs", 100358);
				CevaLogFiles = new MessageKey(ResourceManager, "CevaLogFiles", 100359);
				CevaOutFiles = new MessageKey(ResourceManager, "CevaOutFiles", 100360);
				HxeDatabaseFiles = new MessageKey(ResourceManager, "HxeDatabaseFiles", 100361);
				AnalysisInformation = new MessageKey(ResourceManager, "AnalysisInformation", 100362);
				PleaseSelectPermission = new MessageKey(ResourceManager, "PleaseSelectPermission", 100363);
				ServerCertificateContainsAnInvalidCertificateNameValidatedByTheStrongStoreProductProtocolExtension = new MessageKey(ResourceManager, "ServerCertificateContainsAnInvalidCertificateNameValidatedByTheStrongStoreProductProtocolExtension", 100219);
				DoesNotExist = new MessageKey(ResourceManager, "DoesNotExist", 100233);
				InvalidDataType = new MessageKey(ResourceManager, "InvalidDataType", 100124);
				PcrReady = new MessageKey(ResourceManager, "PcrReady", 100364);
				ExperimentName = new MessageKey(ResourceManager, "ExperimentName", 100365);
				UserDefinedPath = new MessageKey(ResourceManager, "UserDefinedPath", 100366);
				PdfReportsException = new MessageKey(ResourceManager, "PdfReportsException", 100203);
				InputMaterialDepleted = new MessageKey(ResourceManager, "InputMaterialDepleted", 100051);
				ExportAnalysis = new MessageKey(ResourceManager, "ExportAnalysis", 100367);
				AndReported = new MessageKey(ResourceManager, "AndReported", 100371);
				TotalSamplesWithinPrefixing = new MessageKey(ResourceManager, "TotalSamplesWithinPrefixing", 100372);
				Trial = new MessageKey(ResourceManager, "Trial", 100368);
				Run = new MessageKey(ResourceManager, "Run", 100369);
				AndState = new MessageKey(ResourceManager, "AndState", 100370);
				TileId = new MessageKey(ResourceManager, "TileId", 100373);
				ExportLocationNotFound = new MessageKey(ResourceManager, "ExportLocationNotFound", 100374);
				ExportLocationNotFound1 = new MessageKey(ResourceManager, "ExportLocationNotFound1", 100375);
				ServerCertificateContainsAnInvalidCertificateNameValidatedByTheStrongStoreProductCertificateTypeExtension = new MessageKey(ResourceManager, "ServerCertificateContainsAnInvalidCertificateNameValidatedByTheStrongStoreProductCertificateTypeExtension", 100220);
				UnknownServerCertificate = new MessageKey(ResourceManager, "UnknownServerCertificate", 100211);
				IllegalCertificate = new MessageKey(ResourceManager, "IllegalCertificate", 100212);
				SourceFile = new MessageKey(ResourceManager, "SourceFile", 100106);
				SourceLineNumber = new MessageKey(ResourceManager, "SourceLineNumber", 100107);
				MaterialManipulationError = new MessageKey(ResourceManager, "MaterialManipulationError", 100052);
				MaterialLoadRequired = new MessageKey(ResourceManager, "MaterialLoadRequired", 100053);
				MaterialUnloadRequired = new MessageKey(ResourceManager, "MaterialUnloadRequired", 100054);
				ComponentConfigurationError = new MessageKey(ResourceManager, "ComponentConfigurationError", 100055);
				DataFileInUse = new MessageKey(ResourceManager, "DataFileInUse", 100056);
				InvalidReportName = new MessageKey(ResourceManager, "InvalidReportName", 100376);
				SampleName = new MessageKey(ResourceManager, "SampleName", 100377);
				WellAssignment = new MessageKey(ResourceManager, "WellAssignment", 100378);
				DirectoryCantCreate = new MessageKey(ResourceManager, "DirectoryCantCreate", 100149);
				EnableToCreateProtocolFile = new MessageKey(ResourceManager, "EnableToCreateProtocolFile", 100237);
				InvalidExperimentRun_Workflow = new MessageKey(ResourceManager, "InvalidExperimentRun_Workflow", 100146);
				Next = new MessageKey(ResourceManager, "Next", 100147);
				Back = new MessageKey(ResourceManager, "Back", 100148);
				MinimumValueLessMaximumValue = new MessageKey(ResourceManager, "MinimumValueLessMaximumValue", 100141);
				ResourceFileInUse = new MessageKey(ResourceManager, "ResourceFileInUse", 100057);
				RefreshTokenEmptyOrInvalid = new MessageKey(ResourceManager, "RefreshTokenEmptyOrInvalid", 100142);
				DataFileAlreadyExists = new MessageKey(ResourceManager, "DataFileAlreadyExists", 100058);
				NewFolder = new MessageKey(ResourceManager, "NewFolder", 100249);
				Message100434 = new MessageKey(ResourceManager, "Message100434", 100434);
				Message100441 = new MessageKey(ResourceManager, "Message100441", 100441);
				Message100442 = new MessageKey(ResourceManager, "Message100442", 100442);
				BadDirectoryPath = new MessageKey(ResourceManager, "BadDirectoryPath", 100184);
				SampleResults = new MessageKey(ResourceManager, "SampleResults", 100379);
				Originals = new MessageKey(ResourceManager, "Originals", 100380);
				FolderNameContainsInvalidCharacter = new MessageKey(ResourceManager, "FolderNameContainsInvalidCharacter", 100381);
				ServerCertificateExpired = new MessageKey(ResourceManager, "ServerCertificateExpired", 100221);
				DiskSpaceExceeded = new MessageKey(ResourceManager, "DiskSpaceExceeded", 100059);
				Message100460 = new MessageKey(ResourceManager, "Message100460", 100460);
				Message100461 = new MessageKey(ResourceManager, "Message100461", 100461);
				InvalidLoadingMode = new MessageKey(ResourceManager, "InvalidLoadingMode", 100121);
				DataFileLocked = new MessageKey(ResourceManager, "DataFileLocked", 100060);
				InvalidFileVersion = new MessageKey(ResourceManager, "InvalidFileVersion", 100126);
				ComponentIOError = new MessageKey(ResourceManager, "ComponentIOError", 100061);
				ComponentHealthError = new MessageKey(ResourceManager, "ComponentHealthError", 100062);
				// This is one of the longest names in the list. As on every line, the literal is
				// the full member name and the number, 100382, is the third argument. Digits
				// inside the name play no part in the number.
				FolderPathIsTooLongReduceTheLengthOfTheLowestLevelNamesBelow260CharactersOr = new MessageKey(ResourceManager, "FolderPathIsTooLongReduceTheLengthOfTheLowestLevelNamesBelow260CharactersOr", 100382);
				ExportSizeExceedsCapacityOfRemovableStorageDevice = new MessageKey(ResourceManager, "ExportSizeExceedsCapacityOfRemovableStorageDevice", 100383);
				CevaLogFileIsMissing = new MessageKey(ResourceManager, "CevaLogFileIsMissing", 100384);
				ComponentStateError = new MessageKey(ResourceManager, "ComponentStateError", 100063);
				ComponentWarningError = new MessageKey(ResourceManager, "ComponentWarningError", 100064);
				InvalidSortOrder = new MessageKey(ResourceManager, "InvalidSortOrder", 100127);
				InvalidTracesForDzR = new MessageKey(ResourceManager, "InvalidTracesForDzR", 100128);
				ComponentDeviceDetected = new MessageKey(ResourceManager, "ComponentDeviceDetected", 100065);
				InvalidArgument = new MessageKey(ResourceManager, "InvalidArgument", 100125);
				FluorescentDataNotBeSet = new MessageKey(ResourceManager, "FluorescentDataNotBeSet", 100129);
				ComponentDeviceMoving = new MessageKey(ResourceManager, "ComponentDeviceMoving", 100066);
				ComponentHardwareError = new MessageKey(ResourceManager, "ComponentHardwareError", 100067);
				ComponentInitializationError = new MessageKey(ResourceManager, "ComponentInitializationError", 100068);
				CevaOutputFileIsMissing = new MessageKey(ResourceManager, "CevaOutputFileIsMissing", 100385);
				ListOfIndividualDropouts = new MessageKey(ResourceManager, "ListOfIndividualDropouts", 100386);
				ComponentIssuesFound = new MessageKey(ResourceManager, "ComponentIssuesFound", 100069);
				ComponentResetFailed = new MessageKey(ResourceManager, "ComponentResetFailed", 100070);
				Files1 = new MessageKey(ResourceManager, "Files1", 100243);
				ComponentHardStopFailed = new MessageKey(ResourceManager, "ComponentHardStopFailed", 100071);
				ComponentOpenError = new MessageKey(ResourceManager, "ComponentOpenError", 100072);
				ComponentIdle = new MessageKey(ResourceManager, "ComponentIdle", 100073);
				UnknownServerAddress = new MessageKey(ResourceManager, "UnknownServerAddress", 100284);
				UnknownCustomError = new MessageKey(ResourceManager, "UnknownCustomError", 100288);
				Message100458 = new MessageKey(ResourceManager, "Message100458", 100458);
				ProtocolFileExport = new MessageKey(ResourceManager, "ProtocolFileExport", 100238);
				ListOfOverallDropouts = new MessageKey(ResourceManager, "ListOfOverallDropouts", 100387);
				ListOfIndividualDropouts1 = new MessageKey(ResourceManager, "ListOfIndividualDropouts1", 100388);
				ListOfOverallDropouts1 = new MessageKey(ResourceManager, "ListOfOverallDropouts1", 100389);
				InValidFILName = new MessageKey(ResourceManager, "InValidFILName", 100246);
				ComponentNotControlled = new MessageKey(ResourceManager, "ComponentNotControlled", 100074);
				ComponentResponseError = new MessageKey(ResourceManager, "ComponentResponseError", 100075);
				LaneCanNotBeCounted = new MessageKey(ResourceManager, "LaneCanNotBeCounted", 100131);
				SendingDataToBackendFailed = new MessageKey(ResourceManager, "SendingDataToBackendFailed", 100200);
				CouldNotDetermineTheStatusOfCertificate = new MessageKey(ResourceManager, "CouldNotDetermineTheStatusOfCertificate", 100222);
				InvalidCertificateEitherBecauseItIsExpiredOrItIsNotATrustedCertificateAtThisTimeForAccessToTheServer1 = new MessageKey(ResourceManager, "InvalidCertificateEitherBecauseItIsExpiredOrItIsNotATrustedCertificateAtThisTimeForAccessToTheServer1", 100223);
				Exceptions = new MessageKey(ResourceManager, "Exceptions", 100440);
				Message100438 = new MessageKey(ResourceManager, "Message100438", 100438);
				Message100439 = new MessageKey(ResourceManager, "Message100439", 100439);
				DecryptionFailed = new MessageKey(ResourceManager, "DecryptionFailed", 100263);
				NoProtocolFieldFoundInCurrentExperiment = new MessageKey(ResourceManager, "NoProtocolFieldFoundInCurrentExperiment", 100239);
				Failed = new MessageKey(ResourceManager, "Failed", 100240);
				IncludeInstrumentData = new MessageKey(ResourceManager, "IncludeInstrumentData", 100251);
				ReportDoesNotExistAt = new MessageKey(ResourceManager, "ReportDoesNotExistAt", 100252);
				PublicationOfPresentationApplicationFailed = new MessageKey(ResourceManager, "PublicationOfPresentationApplicationFailed", 100253);
				AnalysisInformationException = new MessageKey(ResourceManager, "AnalysisInformationException", 100266);
				DataFileOpen = new MessageKey(ResourceManager, "DataFileOpen", 100134);
				AnOperationMemoryOccurred = new MessageKey(ResourceManager, "AnOperationMemoryOccurred", 100204);
				ComponentSelfTestFailed = new MessageKey(ResourceManager, "ComponentSelfTestFailed", 100076);
				ComponentCommunicationError = new MessageKey(ResourceManager, "ComponentCommunicationError", 100077);
				SpecifiedOperationFileAndFaildReportsFolderShred = new MessageKey(ResourceManager, "SpecifiedOperationFileAndFaildReportsFolderShred", 100205);
				InvalidComponData = new MessageKey(ResourceManager, "InvalidComponData", 100116);
				FileAlreadyExists = new MessageKey(ResourceManager, "FileAlreadyExists", 100117);
				Message100474 = new MessageKey(ResourceManager, "Message100474", 100474);
				MortarPossible = new MessageKey(ResourceManager, "MortarPossible", 100078);
				ListOfIndividualDropouts2 = new MessageKey(ResourceManager, "ListOfIndividualDropouts2", 100390);
				ListOfOverallDropouts2 = new MessageKey(ResourceManager, "ListOfOverallDropouts2", 100391);
				ListOfIndividualDropouts3 = new MessageKey(ResourceManager, "ListOfIndividualDropouts3", 100392);
				ListOfOverallDropouts3 = new MessageKey(ResourceManager, "ListOfOverallDropouts3", 100393);
				Files2 = new MessageKey(ResourceManager, "Files2", 100394);
				PleaseBackupExportedResultFilesRequiredForRegeneratingReports = new MessageKey(ResourceManager, "PleaseBackupExportedResultFilesRequiredForRegeneratingReports", 100395);
				UnexpectedExceptionPleaseEnsureSpecifiedFolderIsValid = new MessageKey(ResourceManager, "UnexpectedExceptionPleaseEnsureSpecifiedFolderIsValid", 100396);
				FilePath = new MessageKey(ResourceManager, "FilePath", 100397);
				NoEmptyLocation = new MessageKey(ResourceManager, "NoEmptyLocation", 100398);
				Message100462 = new MessageKey(ResourceManager, "Message100462", 100462);
				FilePathIsBadEnterValidBasePath = new MessageKey(ResourceManager, "FilePathIsBadEnterValidBasePath", 100399);
				ExportEverything = new MessageKey(ResourceManager, "ExportEverything", 100400);
				ExportGenotyping = new MessageKey(ResourceManager, "ExportGenotyping", 100401);
				SourceMethodName = new MessageKey(ResourceManager, "SourceMethodName", 100108);
				RalsatraAuthenticationConverToUTCError = new MessageKey(ResourceManager, "RalsatraAuthenticationConverToUTCError", 100109);
				SampleIntegrity = new MessageKey(ResourceManager, "SampleIntegrity", 100079);
				FileManagerCallDataError = new MessageKey(ResourceManager, "FileManagerCallDataError", 100101);
				TimeParseError = new MessageKey(ResourceManager, "TimeParseError", 100122);
				Success = new MessageKey(ResourceManager, "Success", 100241);
				SystemMemoryExceeded = new MessageKey(ResourceManager, "SystemMemoryExceeded", 100080);
				SystemIdle = new MessageKey(ResourceManager, "SystemIdle", 100081);
				Message100459 = new MessageKey(ResourceManager, "Message100459", 100459);
				RefreshTokenDosenotMatch = new MessageKey(ResourceManager, "RefreshTokenDosenotMatch", 100143);
				Unexpected = new MessageKey(ResourceManager, "Unexpected", 100086);
				StartTimeMustNotNull = new MessageKey(ResourceManager, "StartTimeMustNotNull", 100135);
				ProtocolDefinitionError = new MessageKey(ResourceManager, "ProtocolDefinitionError", 100082);
				TestConnection = new MessageKey(ResourceManager, "TestConnection", 100242);
				UnexpectedError = new MessageKey(ResourceManager, "UnexpectedError", 100083);
				UnableToDisplay = new MessageKey(ResourceManager, "UnableToDisplay", 100084);
				CloseError = new MessageKey(ResourceManager, "CloseError", 100085);
				RalsatraAuthenticationTokenScopesExpiredError = new MessageKey(ResourceManager, "RalsatraAuthenticationTokenScopesExpiredError", 100110);
				RalsatraAuthenticationTokenClaimVerifyError = new MessageKey(ResourceManager, "RalsatraAuthenticationTokenClaimVerifyError", 100111);
				EulaRejected = new MessageKey(ResourceManager, "EulaRejected", 100280);
				LoginFailed1 = new MessageKey(ResourceManager, "LoginFailed1", 100281);
				CertificateVerification = new MessageKey(ResourceManager, "CertificateVerification", 100287);
				InvalidDataLevelKey = new MessageKey(ResourceManager, "InvalidDataLevelKey", 100207);
				UnknownException = new MessageKey(ResourceManager, "UnknownException", 100208);
				InvalidCertificateEitherBecauseItIsExpiredOrItIsNotATrustedCertificateAtThisTimeForAccessToTheServer = new MessageKey(ResourceManager, "InvalidCertificateEitherBecauseItIsExpiredOrItIsNotATrustedCertificateAtThisTimeForAccessToTheServer", 100209);
				ServerCertificateRevoked = new MessageKey(ResourceManager, "ServerCertificateRevoked", 100213);
				CertificateRevocationListCouldNotBeReachedSoTheStatusOfTheCertificateCan = new MessageKey(ResourceManager, "CertificateRevocationListCouldNotBeReachedSoTheStatusOfTheCertificateCan", 100210);
				PdfReportsFolderException = new MessageKey(ResourceManager, "PdfReportsFolderException", 100201);
				AdapterClassMismatch = new MessageKey(ResourceManager, "AdapterClassMismatch", 100402);
				Connected = new MessageKey(ResourceManager, "Connected", 100403);
				// Message100404 to Message100413 and Message100443 form a block whose order is
				// 100404, 100405, 100409, 100410, 100406, 100407, 100408, 100411, 100412, 100413,
				// 100443. Each member still matches its own digits, so any change of order inside
				// the block leaves every key as it is.
				Message100404 = new MessageKey(ResourceManager, "Message100404", 100404);
				Message100405 = new MessageKey(ResourceManager, "Message100405", 100405);
				Message100409 = new MessageKey(ResourceManager, "Message100409", 100409);
				Message100410 = new MessageKey(ResourceManager, "Message100410", 100410);
				Message100406 = new MessageKey(ResourceManager, "Message100406", 100406);
				Message100407 = new MessageKey(ResourceManager, "Message100407", 100407);
				Message100408 = new MessageKey(ResourceManager, "Message100408", 100408);
				Message100411 = new MessageKey(ResourceManager, "Message100411", 100411);
				Message100412 = new MessageKey(ResourceManager, "Message100412", 100412);
				Message100413 = new MessageKey(ResourceManager, "Message100413", 100413);
				Message100443 = new MessageKey(ResourceManager, "Message100443", 100443);
				DecryptionFailure = new MessageKey(ResourceManager, "DecryptionFailure", 100175);
				LogDirectoryNameRequired = new MessageKey(ResourceManager, "LogDirectoryNameRequired", 100176);
				LogDirectoryNameTooLong = new MessageKey(ResourceManager, "LogDirectoryNameTooLong", 100177);
				LoginSucceeded = new MessageKey(ResourceManager, "LoginSucceeded", 100282);
				UserNotExisted = new MessageKey(ResourceManager, "UserNotExisted", 100283);
				ExperimentExportError = new MessageKey(ResourceManager, "ExperimentExportError", 100087);
				CloseRootNodeFailed = new MessageKey(ResourceManager, "CloseRootNodeFailed", 100268);
				ApplicationLicenseIdIsNull = new MessageKey(ResourceManager, "ApplicationLicenseIdIsNull", 100269);
				ExceptionReadingRootNode = new MessageKey(ResourceManager, "ExceptionReadingRootNode", 100270);
				// Message100414 through Message100422 are the one stretch of nine consecutive
				// numbers in consecutive lines among the Message-digit members. Each member gets
				// the key whose number matches its own digits.
				Message100414 = new MessageKey(ResourceManager, "Message100414", 100414);
				Message100415 = new MessageKey(ResourceManager, "Message100415", 100415);
				Message100416 = new MessageKey(ResourceManager, "Message100416", 100416);
				Message100417 = new MessageKey(ResourceManager, "Message100417", 100417);
				Message100418 = new MessageKey(ResourceManager, "Message100418", 100418);
				Message100419 = new MessageKey(ResourceManager, "Message100419", 100419);
				Message100420 = new MessageKey(ResourceManager, "Message100420", 100420);
				Message100421 = new MessageKey(ResourceManager, "Message100421", 100421);
				Message100422 = new MessageKey(ResourceManager, "Message100422", 100422);
				OperationCanceled = new MessageKey(ResourceManager, "OperationCanceled", 100133);
				Message100478 = new MessageKey(ResourceManager, "Message100478", 100478);
				Message100480 = new MessageKey(ResourceManager, "Message100480", 100480);
				Message100477 = new MessageKey(ResourceManager, "Message100477", 100477);
				RfuRangeError = new MessageKey(ResourceManager, "RfuRangeError", 100089);
				HostnameForCertificateNotMatching = new MessageKey(ResourceManager, "HostnameForCertificateNotMatching", 100191);
				DefaultSetProtocolJsonError = new MessageKey(ResourceManager, "DefaultSetProtocolJsonError", 100090);
				DefaultGetProtocolJsonError = new MessageKey(ResourceManager, "DefaultGetProtocolJsonError", 100091);
				DefaultAddProtocolJsonError = new MessageKey(ResourceManager, "DefaultAddProtocolJsonError", 100092);
				UnableToLoadReportForThisResultDataFile = new MessageKey(ResourceManager, "UnableToLoadReportForThisResultDataFile", 100255);
				UnableToSaveAndLoadTheReportFileCausedByAnUnknownReason = new MessageKey(ResourceManager, "UnableToSaveAndLoadTheReportFileCausedByAnUnknownReason", 100256);
				ExceptionOccurredWhileExecutingASQLAdministrationCommand = new MessageKey(ResourceManager, "ExceptionOccurredWhileExecutingASQLAdministrationCommand", 100257);
				OutOfMemory = new MessageKey(ResourceManager, "OutOfMemory", 100258);
				ExceptionOccurredWhileExecuting = new MessageKey(ResourceManager, "ExceptionOccurredWhileExecuting", 100259);
				NoSuchField = new MessageKey(ResourceManager, "NoSuchField", 100260);
				ForActiveXControlsInstancesEventHandlerCausingTheCrashing = new MessageKey(ResourceManager, "ForActiveXControlsInstancesEventHandlerCausingTheCrashing", 100254);
				SpecialResponseValueMustBeAssignedFormerServerSelector = new MessageKey(ResourceManager, "SpecialResponseValueMustBeAssignedFormerServerSelector", 100261);
				AuditTrailIntegrityFail = new MessageKey(ResourceManager, "AuditTrailIntegrityFail", 100262);
				DefaultDeleteProtocolJsonError = new MessageKey(ResourceManager, "DefaultDeleteProtocolJsonError", 100093);
				Title = new MessageKey(ResourceManager, "Title", 100247);
				EnsureSimulatorRunningWarning = new MessageKey(ResourceManager, "EnsureSimulatorRunningWarning", 100160);
				ExceptionOccurredWhileSettingTheBindingDNForLdapAuthentication = new MessageKey(ResourceManager, "ExceptionOccurredWhileSettingTheBindingDNForLdapAuthentication", 100198);
				CouldNotFindMaterial = new MessageKey(ResourceManager, "CouldNotFindMaterial", 100161);
				SoftwareNotYetLicensed = new MessageKey(ResourceManager, "SoftwareNotYetLicensed", 100171);
				Message100479 = new MessageKey(ResourceManager, "Message100479", 100479);
				Message100475 = new MessageKey(ResourceManager, "Message100475", 100475);
				Message100476 = new MessageKey(ResourceManager, "Message100476", 100476);
				RalsatraFileManagerConnectionError = new MessageKey(ResourceManager, "RalsatraFileManagerConnectionError", 100094);
				DefaultGetProtocolListJsonError = new MessageKey(ResourceManager, "DefaultGetProtocolListJsonError", 100095);
				DuringUploadOfTheAuditTrailDataExceptionWhereThrown = new MessageKey(ResourceManager, "DuringUploadOfTheAuditTrailDataExceptionWhereThrown", 100267);
				UnexpectedResponseType = new MessageKey(ResourceManager, "UnexpectedResponseType", 100289);
				DefaultGetPartitionListJsonError = new MessageKey(ResourceManager, "DefaultGetPartitionListJsonError", 100098);
				FileManagerDisconnectedError = new MessageKey(ResourceManager, "FileManagerDisconnectedError", 100099);
				FileManagerSendDataError = new MessageKey(ResourceManager, "FileManagerSendDataError", 100100);
				NoPermissionRequestForAcquision = new MessageKey(ResourceManager, "NoPermissionRequestForAcquision", 100264);
				InvalidColorMap = new MessageKey(ResourceManager, "InvalidColorMap", 100119);
				DefaultDeleteProtocolError = new MessageKey(ResourceManager, "DefaultDeleteProtocolError", 100096);
				CouldNotRestoreUserTheFallbackAction = new MessageKey(ResourceManager, "CouldNotRestoreUserTheFallbackAction", 100197);
				ErrorCollection = new MessageKey(ResourceManager, "ErrorCollection", 100188);
				InvalidLdapServerUrl = new MessageKey(ResourceManager, "InvalidLdapServerUrl", 100285);
				DefaultTestConnectionError = new MessageKey(ResourceManager, "DefaultTestConnectionError", 100097);
				NoneOfExperimentSamplesMatchedByWorklist = new MessageKey(ResourceManager, "NoneOfExperimentSamplesMatchedByWorklist", 100466);
				Message100464 = new MessageKey(ResourceManager, "Message100464", 100464);
				ComponentServiceFailure = new MessageKey(ResourceManager, "ComponentServiceFailure", 100453);
				Message100454 = new MessageKey(ResourceManager, "Message100454", 100454);
				// Message100000 is the last assignment and passes 100000. Every number in this
				// list is a six-digit value beginning 100, so none can be smaller. Being last
				// makes no difference to callers: the static constructor returns only after this
				// line, and no key is visible before then.
				Message100000 = new MessageKey(ResourceManager, "Message100000", 100000);
			}
		}
	}
}

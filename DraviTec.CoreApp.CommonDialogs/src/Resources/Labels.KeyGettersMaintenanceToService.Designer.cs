namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    /// <summary>
    ///  A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Labels
    {
        #region MessagesKeys ...

        public partial class MessageKeys
        {
            /// <summary>
            ///   At least one user role must be assigned.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Maintenance_UserRoles_lbl
            {
                get
                {

                    return _Maintenance_UserRoles_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to P:{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_PAxis_lbl
            {
                get
                {

                    return _Movement_PAxis_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Run action configuration file
            ///  not found within the following configuration file folder.
            ///
            ///{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton1_Details_lbl
            {
                get
                {

                    return _Movement_RadioButton1_Details_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Run.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton1_lbl
            {
                get
                {

                    return _Movement_RadioButton1_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Set Bay Light Off.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton10_lbl
            {
                get
                {

                    return _Movement_RadioButton10_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Hood Unlocking action configuration file
            ///  not found within the following configuration file folder.
            ///
            ///{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton2_Details_lbl
            {
                get
                {

                    return _Movement_RadioButton2_Details_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Hood Unlocking.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton2_lbl
            {
                get
                {

                    return _Movement_RadioButton2_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Syringe Homing action configuration file
            ///  not found within the following configuration file folder.
            ///
            ///{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton3_Details_lbl
            {
                get
                {

                    return _Movement_RadioButton3_Details_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Syringe Homing.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton3_lbl
            {
                get
                {

                    return _Movement_RadioButton3_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Mount Pipettor Head action configuration file
            ///  not found within the following configuration file folder.
            ///
            ///{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton4_Details_lbl
            {
                get
                {

                    return _Movement_RadioButton4_Details_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Mount Pipettor Head.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton4_lbl
            {
                get
                {

                    return _Movement_RadioButton4_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start UnMount Pipettor Head action configuration file
            ///  not found within the following configuration file folder.
            ///
            ///{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton5_Details_lbl
            {
                get
                {

                    return _Movement_RadioButton5_Details_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start UnMount Pipettor Head.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton5_lbl
            {
                get
                {

                    return _Movement_RadioButton5_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Pipettor Movement action configuration file
            ///  not found within the following configuration file folder.
            ///
            ///{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton6_Details_lbl
            {
                get
                {

                    return _Movement_RadioButton6_Details_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Pipettor Movement.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton6_lbl
            {
                get
                {

                    return _Movement_RadioButton6_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Bay Pipettor Movement action configuration file
            ///  not found within the following configuration file folder.
            ///
            ///{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton7_Details_lbl
            {
                get
                {

                    return _Movement_RadioButton7_Details_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Bay Pipettor Movement.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton7_lbl
            {
                get
                {

                    return _Movement_RadioButton7_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Home Z Axis action configuration file
            ///  not found within the following configuration file folder.
            ///
            ///{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton8_Details_lbl
            {
                get
                {

                    return _Movement_RadioButton8_Details_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start Home Z Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton8_lbl
            {
                get
                {

                    return _Movement_RadioButton8_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Set Bay Light On.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_RadioButton9_lbl
            {
                get
                {

                    return _Movement_RadioButton9_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to X:{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_XAxis_lbl
            {
                get
                {

                    return _Movement_XAxis_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Y:{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_YAxis_lbl
            {
                get
                {

                    return _Movement_YAxis_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Z:{0}.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Movement_ZAxis_lbl
            {
                get
                {

                    return _Movement_ZAxis_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to OK.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Ok_btn
            {
                get
                {

                    return _Ok_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Pipettor Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PAxis_lbl
            {
                get
                {

                    return _PAxis_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to 3. End step - Remove pipettor head.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Pipettor_Head_StepLabel
            {
                get
                {

                    return _Pipettor_Head_StepLabel;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to 1. Step - Define end position for tip removal.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Pipettor_Position_Lbl
            {
                get
                {

                    return _Pipettor_Position_Lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Regular Schedule.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RegularSchedule_StepLabel
            {
                get
                {

                    return _RegularSchedule_StepLabel;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Reset.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ResetButton_lbl
            {
                get
                {

                    return _ResetButton_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Cancel.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Reuse_CancelButton
            {
                get
                {

                    return _Reuse_CancelButton;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Done.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Reuse_DoneButton
            {
                get
                {

                    return _Reuse_DoneButton;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Completion Time.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_Completiontime_lbl
            {
                get
                {

                    return _RunProgress_Completiontime_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Estimated Time :.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_estimated_lbl
            {
                get
                {

                    return _RunProgress_estimated_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Estimated Run Time.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_EstimatedRunTime_lbl
            {
                get
                {

                    return _RunProgress_EstimatedRunTime_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Progress.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_lbl
            {
                get
                {

                    return _RunProgress_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Overall  Progress.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_OverallProgress_lbl
            {
                get
                {

                    return _RunProgress_OverallProgress_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Run Progress.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_Progress_lbl
            {
                get
                {

                    return _RunProgress_Progress_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Progress Time.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_ProgressTime_lbl
            {
                get
                {

                    return _RunProgress_ProgressTime_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Time:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_Stime_lbl
            {
                get
                {

                    return _RunProgress_Stime_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Step:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_Task_lbl
            {
                get
                {

                    return _RunProgress_Task_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Alignment.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Alignment_Header_lbl
            {
                get
                {

                    return _Service_Alignment_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to All users.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_AllUsers_lbl
            {
                get
                {

                    return _Service_AuditTrail_AllUsers_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Apply Filter.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_ApplyFilter_btn
            {
                get
                {

                    return _Service_AuditTrail_ApplyFilter_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Date.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_Date_lbl
            {
                get
                {

                    return _Service_AuditTrail_Date_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Date From.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_DateFrom_lbl
            {
                get
                {

                    return _Service_AuditTrail_DateFrom_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Date &amp; Time.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_DateTime_lbl
            {
                get
                {

                    return _Service_AuditTrail_DateTime_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Date To.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_DateTo_lbl
            {
                get
                {

                    return _Service_AuditTrail_DateTo_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Filter Options.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_FilterOptions_lbl
            {
                get
                {

                    return _Service_AuditTrail_FilterOptions_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Description.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_Message_lbl
            {
                get
                {

                    return _Service_AuditTrail_Message_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Print.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_Print_btn
            {
                get
                {

                    return _Service_AuditTrail_Print_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Reset Filter.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_ResetFilter_btn
            {
                get
                {

                    return _Service_AuditTrail_ResetFilter_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Results Table.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_ResultsTable_lbl
            {
                get
                {

                    return _Service_AuditTrail_ResultsTable_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to XML Files (*.xml)|*.xml|All Files (*.*)|*.*.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_SaveReport_Dialog
            {
                get
                {

                    return _Service_AuditTrail_SaveReport_Dialog;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Specific.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_Specific_lbl
            {
                get
                {

                    return _Service_AuditTrail_Specific_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to This User only.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_ThisUser_lbl
            {
                get
                {

                    return _Service_AuditTrail_ThisUser_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Time From.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_TimeFrom_lbl
            {
                get
                {

                    return _Service_AuditTrail_TimeFrom_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Time To.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_TimeTo_lbl
            {
                get
                {

                    return _Service_AuditTrail_TimeTo_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to User.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_User_lbl
            {
                get
                {

                    return _Service_AuditTrail_User_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to User Name.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_UserName_lbl
            {
                get
                {

                    return _Service_AuditTrail_UserName_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to ViewModel.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_AuditTrail_ViewModel_lbl
            {
                get
                {

                    return _Service_AuditTrail_ViewModel_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Fan State:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_CurrentFanState_lbl
            {
                get
                {

                    return _Service_General_CurrentFanState_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Lamp State:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_CurrentLampState_lbl
            {
                get
                {

                    return _Service_General_CurrentLampState_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Lid State:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_CurrentLidStatus_lbl
            {
                get
                {

                    return _Service_General_CurrentLidStatus_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_DG_Axis_Header_lbl
            {
                get
                {

                    return _Service_General_DG_Axis_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Counter.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_DG_Counter_Header_lbl
            {
                get
                {

                    return _Service_General_DG_Counter_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to T Counter.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_DG_T_Counter_Header_lbl
            {
                get
                {

                    return _Service_General_DG_T_Counter_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to HEPA Filter.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_HEPAFilter_Header_lbl
            {
                get
                {

                    return _Service_General_HEPAFilter_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Home - All Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_HomeAllAxis_btn
            {
                get
                {

                    return _Service_General_HomeAllAxis_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Ignore Lid Switch.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_IgnoreLidSwitch_Header_lbl
            {
                get
                {

                    return _Service_General_IgnoreLidSwitch_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Lid Switch.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_LidSwitch_Header_lbl
            {
                get
                {

                    return _Service_General_LidSwitch_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Refresh.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_Refresh_btn
            {
                get
                {

                    return _Service_General_Refresh_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Reset.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_Reset_btn
            {
                get
                {

                    return _Service_General_Reset_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Turn Off.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_TurnOff_btn
            {
                get
                {

                    return _Service_General_TurnOff_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Turn On.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_TurnOn_btn
            {
                get
                {

                    return _Service_General_TurnOn_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Unjam - Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_Unjam_Axis_lbl
            {
                get
                {

                    return _Service_General_Unjam_Axis_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Unjam.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_Unjam_btn
            {
                get
                {

                    return _Service_General_Unjam_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to UV Lamp.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_General_UVLamp_Header_lbl
            {
                get
                {

                    return _Service_General_UVLamp_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Maintenance.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_Acknowledge_Header_title
            {
                get
                {

                    return _Service_Maintenance_Acknowledge_Header_title;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to By:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AcknowledgeBY_lbl
            {
                get
                {

                    return _Service_Maintenance_AcknowledgeBY_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Acknowledge.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_Acknowledge_btn
            {
                get
                {

                    return _Service_Maintenance_AckView_Acknowledge_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Due Date:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_DueDate_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_DueDate_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Instrument:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_Instrument_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_Instrument_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Operations Between Service:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_OperationBetweenService_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_OperationBetweenService_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Operations Hour Since Last Service:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_Operations_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_Operations_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Period Between Service:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_Period_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_Period_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Service Task:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_ServiceTask_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_ServiceTask_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Acknowledged By:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_ServiceTaskAcknowledgeBy_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_ServiceTaskAcknowledgeBy_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Acknowledged Date:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_ServiceTaskAcknowledgeDate_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_ServiceTaskAcknowledgeDate_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Comments:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_ServiceTaskComment_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_ServiceTaskComment_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to YES.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_ServiceTaskCompleted_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_ServiceTaskCompleted_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to NO.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckView_ServiceTaskNotCompleted_lbl
            {
                get
                {

                    return _Service_Maintenance_AckView_ServiceTaskNotCompleted_lbl;
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Last Service Task(s):.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_LastServicetask_lbl
            {
                get
                {

                    return _Service_Maintenance_LastServicetask_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Comments.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_LastServiceTasks_CommentsColumn_lbl
            {
                get
                {

                    return _Service_Maintenance_LastServiceTasks_CommentsColumn_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Date.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_LastServiceTasks_DateColumn_lbl
            {
                get
                {

                    return _Service_Maintenance_LastServiceTasks_DateColumn_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Task.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_LastServiceTasks_TaskColumn_lbl
            {
                get
                {

                    return _Service_Maintenance_LastServiceTasks_TaskColumn_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to User.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_LastServiceTasks_UserColumn_lbl
            {
                get
                {

                    return _Service_Maintenance_LastServiceTasks_UserColumn_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Regular Schedule.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_RegularSchedule_Header
            {
                get
                {

                    return _Service_Maintenance_RegularSchedule_Header;
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to DueDate.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_ScheduledServiceTasks_DueDateColumn_lbl
            {
                get
                {

                    return _Service_Maintenance_ScheduledServiceTasks_DueDateColumn_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Last Service.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_ScheduledServiceTasks_LastServiceColumn_lbl
            {
                get
                {

                    return _Service_Maintenance_ScheduledServiceTasks_LastServiceColumn_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Scheduled Service Task(s):.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_ScheduledServiceTasks_lbl
            {
                get
                {

                    return _Service_Maintenance_ScheduledServiceTasks_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Status.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_ScheduledServiceTasks_StatusColumn_lbl
            {
                get
                {

                    return _Service_Maintenance_ScheduledServiceTasks_StatusColumn_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Task.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_ScheduledServiceTasks_TaskColumn_lbl
            {
                get
                {

                    return _Service_Maintenance_ScheduledServiceTasks_TaskColumn_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Maintenance.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_View_Header_title
            {
                get
                {

                    return _Service_Maintenance_View_Header_title;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_Axis_btn
            {
                get
                {

                    return _Service_Movement_Axis_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Enable Temp. Controller.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_Enable_chk
            {
                get
                {

                    return _Service_Movement_Enable_chk;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Get Tip.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_GetTip_btn
            {
                get
                {

                    return _Service_Movement_GetTip_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Home - All Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_HomeAllAxis_btn
            {
                get
                {

                    return _Service_Movement_HomeAllAxis_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to P Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_P_Axis_lbl
            {
                get
                {

                    return _Service_Movement_P_Axis_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to P Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_PAxis_Header_lbl
            {
                get
                {

                    return _Service_Movement_PAxis_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Perform General Test.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_PerformTest_btn
            {
                get
                {

                    return _Service_Movement_PerformTest_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Pipettor Position.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_PipettorPosition_Header_lbl
            {
                get
                {

                    return _Service_Movement_PipettorPosition_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Result:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_Result_lbl
            {
                get
                {

                    return _Service_Movement_Result_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to X Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_XAxis_Header_lbl
            {
                get
                {

                    return _Service_Movement_XAxis_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to X Y Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_XY_Axis_lbl
            {
                get
                {

                    return _Service_Movement_XY_Axis_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Y Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_YAxis_Header_lbl
            {
                get
                {

                    return _Service_Movement_YAxis_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Z Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_Z_Axis_lbl
            {
                get
                {

                    return _Service_Movement_Z_Axis_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Z Axis.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Movement_ZAxis_Header_lbl
            {
                get
                {

                    return _Service_Movement_ZAxis_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to With Lamp.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Service_AuditTrail_Time_lbl
            {
                get
                {

                    return _Service_Service_AuditTrail_Time_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Reuse_Cancel_btn_StepState.
            ///
            ///.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StateMachine_Reuse_Cancel_btn
            {
                get
                {

                    return _Service_StateMachine_Reuse_Cancel_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Reuse_Done_btn_StepState.
            ///
            ///.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StateMachine_Reuse_Done_btn
            {
                get
                {

                    return _Service_StateMachine_Reuse_Done_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Reuse_Restart_btn_StepState.
            ///
            ///.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StateMachine_Reuse_Restart_btn
            {
                get
                {

                    return _Service_StateMachine_Reuse_Restart_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Reuse_Start_btn_StepState.
            ///
            ///.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StateMachine_Reuse_Start_btn
            {
                get
                {

                    return _Service_StateMachine_Reuse_Start_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Reuse_Stop_btn_StepState.
            ///
            ///.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StateMachine_Reuse_Stop_btn
            {
                get
                {

                    return _Service_StateMachine_Reuse_Stop_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Current Iteration:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StressTest_CurrentIteration_lbl
            {
                get
                {

                    return _Service_StressTest_CurrentIteration_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Stress Test.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StressTest_Header_lbl
            {
                get
                {

                    return _Service_StressTest_Header_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Number of Iterations:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StressTest_Iterations_lbl
            {
                get
                {

                    return _Service_StressTest_Iterations_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Start.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StressTest_Start_btn
            {
                get
                {

                    return _Service_StressTest_Start_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Stop.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StressTest_Stop_btn
            {
                get
                {

                    return _Service_StressTest_Stop_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Test Details:.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_StressTest_TestDetails_lbl
            {
                get
                {

                    return _Service_StressTest_TestDetails_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Apply Filter.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_SupportPackage_ApplyFilter_btn
            {
                get
                {

                    return _Service_SupportPackage_ApplyFilter_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to End Date.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_SupportPackage_EndDate_lbl
            {
                get
                {

                    return _Service_SupportPackage_EndDate_lbl;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Export Package.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_SupportPackage_ExportSelectedPackage_btn
            {
                get
                {

                    return _Service_SupportPackage_ExportSelectedPackage_btn;
                }
            }
            /// <summary>
            ///   Looks up a localized string similar to Filter Option.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_SupportPackage_FilterOption_lbl
            {
                get
                {

                    return _Service_SupportPackage_FilterOption_lbl;
                }
            }
        }
        #endregion
    }
}

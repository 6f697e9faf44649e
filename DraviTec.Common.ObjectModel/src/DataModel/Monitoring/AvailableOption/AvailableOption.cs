/*
 * Defines five option types that each hold one nullable yes/no flag and implement
 * IAvailableOption, so code holding options through that interface can tell them apart by type or
 * by ToString. Each flag is exposed as a data member under a fixed name. A null flag means it is
 * unset, which is different from an explicit false. No type checks its flag or ties it to another
 * option.
 */
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption
{
    using System;
    using System.Runtime.Serialization;
    using DraviTec.Common.ObjectModel.Interfaces;

    #region CloseImmediatelyOption

    [Serializable]
    public class CloseImmediatelyOption : IAvailableOption
    {
        #region Fields

        /// <summary>
        /// Starts as null, so a new instance reports no choice until a caller sets true or false.
        /// </summary>
        private bool? closeImmediately;
        #endregion

        #region Properties

        /// <summary>
        /// The serialized name is fixed here, so renaming the property does not change the name on
        /// the wire.
        /// </summary>
        [DataMember(Name = "CloseImmediately")]
        public bool? CloseImmediately
        {
            get { return this.closeImmediately; }
            set { this.closeImmediately = value; }
        }
        #endregion

        public override string ToString()
        {
            // Returns the type name as a constant. The flag's value never shows in the text, so
            // instances with null, true or false print alike.
            return "CloseImmediatelyOption";
        }
    }
    #endregion

    #region MoveToSafetyPositionOption

    [Serializable]
    [DataContract]
    public class MoveToSafetyPositionOption : IAvailableOption
    {
        #region Fields

        private bool? moveToSafetyPosition;
        #endregion

        #region Properties

        [DataMember(Name = "MoveToSafetyPosition")]
        public bool? MoveToSafetyPosition
        {
            get { return this.moveToSafetyPosition; }
            set { this.moveToSafetyPosition = value; }
        }
        #endregion

        public override string ToString()
        {
            return "MoveToSafetyPositionOption";
        }
    }
    #endregion

    #region ProceedOption

    [Serializable]
    [DataContract]
    public class ProceedOption : IAvailableOption
    {
        #region Fields

        private bool? proceed;
        #endregion

        #region Properties

        [DataMember(Name = "Proceed")]
        public bool? Proceed
        {
            get { return this.proceed; }
            set { this.proceed = value; }
        }
        #endregion

        public override string ToString()
        {
            return "ProceedOption";
        }
    }
    #endregion

    #region StopVacuumOption

    [Serializable]
    [DataContract]
    public class StopVacuumOption : IAvailableOption
    {
        #region Fields

        private bool? stopVacuum;
        #endregion

        #region Properties

        /// <summary>
        /// Like the other options, the setter stores the value unchanged, null included, with no
        /// check.
        /// </summary>
        [DataMember(Name = "StopVacuum")] 
        public bool? StopVacuum
        {
            get { return this.stopVacuum; }
            set { this.stopVacuum = value; }
        }
        #endregion

        public override string ToString()
        {
            return "StopVacuumOption";
        }
    }
    #endregion

    #region RedoVacuumOption

    [Serializable]
    [DataContract]
    public class RedoVacuumOption : IAvailableOption
    {
        #region Fields

        private bool? redoVacuum;
        #endregion

        #region Properties

        [DataMember(Name = "RedoVacuum")]
        public bool? RedoVacuum
        {
            get { return this.redoVacuum; }
            set { this.redoVacuum = value; }
        }
        #endregion

        public override string ToString()
        {
            return "RedoVacuumOption";
        }
    }
    #endregion
}

/*
 * Each constant's value is spelled exactly like its own name, so a constant can be checked against
 * nameof of the property it stands for. A change notification matches bindings only by this exact,
 * case-sensitive text, so a property renamed without updating its constant raises a name that no
 * binding listens to and the view stays stale.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Resources
{
    /// <summary>
    /// The names of the properties the plug-in raises change notifications for.
    /// </summary>
    public static class StringLiterals
    {
        public const string Description = "Description";

        public const string InputPlateFile = "InputPlateFile";

        public const string InputPlateFileName = "InputPlateFileName";

        public const string IsAssigned = "IsAssigned";

        /// <summary>
        /// IsAutoDefineSamples and IsAutoDefineSamplesEnabled, like the other pairs with an Enabled
        /// suffix below, are separate names; raising one does not refresh bindings on the other, so
        /// a change that affects both must raise both.
        /// </summary>
        public const string IsAutoDefineSamples = "IsAutoDefineSamples";

        public const string IsAutoDefineSamplesEnabled = "IsAutoDefineSamplesEnabled";

        public const string IsExistingOutputPlateSelected = "IsExistingOutputPlateSelected";

        public const string IsFileSelected = "IsFileSelected";

        public const string IsInputDefineSamplesEnabled = "IsInputDefineSamplesEnabled";

        public const string IsInputLoadSampleEnabled = "IsInputLoadSampleEnabled";

        /// <summary>
        /// IsInputLoadSampleSelected and IsInputNewSampleSelected are separate notifications, just
        /// like IsExistingOutputPlateSelected and IsNewOutputPlateSelected; switching from one
        /// choice to the other needs each of the pair raised.
        /// </summary>
        public const string IsInputLoadSampleSelected = "IsInputLoadSampleSelected";

        public const string IsInputNewSampleSelected = "IsInputNewSampleSelected";

        public const string IsInputPlateTypeEnabled = "IsInputPlateTypeEnabled";

        public const string IsInputSampleChecked = "IsInputSampleChecked";

        public const string IsInputUseCoolingBlock = "IsInputUseCoolingBlock";

        public const string IsInputUseCoolingBlockEnabled = "IsInputUseCoolingBlockEnabled";

        public const string IsLoadOutputPlateEnabled = "IsLoadOutputPlateEnabled";

        public const string IsNewOutputPlateSelected = "IsNewOutputPlateSelected";

        public const string IsOutputPlateTypeEnabled = "IsOutputPlateTypeEnabled";

        public const string IsOutputUseCoolingBlock = "IsOutputUseCoolingBlock";

        public const string IsOutputUseCoolingBlockEnabled = "IsOutputUseCoolingBlockEnabled";

        public const string IsSampleSelected = "IsSampleSelected";

        public const string IsSelectedOutputPlate = "IsSelectedOutputPlate";

        public const string IsValidationRequired = "IsValidationRequired";

        public const string Name = "Name";

        public const string OutputPlateFile = "OutputPlateFile";

        public const string SelectedInputPlate = "SelectedInputPlate";

        public const string WellPosition = "WellPosition";
    }
}

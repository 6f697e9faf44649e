using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// Represents the type of an adapter socket.
    /// </summary>
    [Serializable,
    DataContract]
    public enum SocketType
    {
        /// <summary>
        /// None (for future extensions)
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// An adapter socket where reagent tubes can be placed in.
        /// </summary>
        [EnumMember]
        Input,

        /// <summary>
        /// An adapter socket where new tips will be placed in.
        /// </summary>
        [EnumMember]
        Output,

        /// <summary>
        /// An adapter socket to be filled with a filter.
        /// </summary>
        [EnumMember]
        Filter,

        /// <summary>
        /// An adapter socket to be filled with a reagent plate.
        /// </summary>
        [EnumMember]
        Reagent,

        /// <summary>
        /// An adapter socket to be filled with a tip rack.
        /// </summary>
        [EnumMember]
        TipRack,

        /// <summary>
        /// An adapter socket where tip rack (output) and reagent tubes (input) can be placed in.
        /// </summary>
        [EnumMember]
        InputOutput,

        /// <summary>
        /// An adapter socket where filter (output) can be placed in.
        /// </summary>
        [EnumMember]
        FilterOutput,

        [EnumMember]
        PlateAdaptor,

        [EnumMember]
        FilterHolder,

        [EnumMember]
        InputPlate,

        [EnumMember]
        OutputPlate,

        [EnumMember]
        Waste,

        [EnumMember]
        Shared,

        [EnumMember]
        Tube,

        [EnumMember]
        Tip,

        [EnumMember]
        SampleRack,

        [EnumMember]
        Inout,

        [EnumMember]
        Level2Socket,

        [EnumMember]
        Plate,

        [EnumMember]
        Level1Socket,

        [EnumMember]
        PlateHolder,

        [EnumMember]
        NoType,

        [EnumMember]
        PlateTubeHolder,

        [EnumMember]
        FilterOutputPlate,

        [EnumMember]
        Sa28,

        [EnumMember]
        AfterChillingBlock,

        [EnumMember]
        Adapter,

        [EnumMember]
        Multitube,

        [EnumMember]
        ReagentOrSampleRack,

        [EnumMember]
        PLATE_WASTE_SOCKET,

        [EnumMember]
        ONEWELL_INPUTASSEMBLY_SOCKET,

        [EnumMember]
        ADAPTER_SOCKET_TYPE,

        [EnumMember]
        ReactionStripPlatform,

        [EnumMember]
        Huber,

        [EnumMember]
        SampleAdapterWithTube,

        [EnumMember]
        Default,

        [EnumMember]
        SampleAssay,

        [EnumMember]
        Carriage,

        [EnumMember]
        WashStationLinearPickup,

        [EnumMember]
        EppendorfTubesAdapter,

        [EnumMember]
        PlateContainer0,

        [EnumMember]
        PlateContainer1,

        [EnumMember]
        MixPlate,

        [EnumMember]
        General,

        [EnumMember]
        QT12,

        /// <summary>
        /// No type (not applicable): the name the worktable walk uses for None.
        /// </summary>
        NA = None
    }
}

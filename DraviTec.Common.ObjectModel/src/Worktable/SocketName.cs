/*
 * Names the fixed positions of the instrument, from worktable sockets to detectors, pipettors and
 * the door, as a data contract enum. Each member carries [EnumMember] with no Value, so its
 * serialized form is the member's own name, while its number comes from its place in the list.
 */
namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Under [DataContract], a member without [EnumMember] cannot be serialized, so any new member
    /// needs the attribute too.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum SocketName
    {

        [EnumMember]
        Deck,

        [EnumMember]
        PeSocket1,

        [EnumMember]
        PeSocket2,

        [EnumMember]
        Waste,

        [EnumMember]
        TC,

        [EnumMember]
        M1,

        [EnumMember]
        R1,

        [EnumMember]
        SOCKET_EX,

        [EnumMember]
        A1,

        [EnumMember]
        A2,

        [EnumMember]
        B1,

        [EnumMember]
        B2,

        [EnumMember]
        C1,

        [EnumMember]
        C2,

        [EnumMember]
        SOCKET_1,

        [EnumMember]
        SOCKET_2,

        [EnumMember]
        SOCKET_3,

        [EnumMember]
        SOCKET_6,

        [EnumMember]
        SOCKET_7,

        [EnumMember]
        SOCKET_8,

        [EnumMember]
        SOCKET_9,

        /// <summary>
        /// Numbers count up from Deck as 0 in declaration order, so SOCKET_9 is 20 and SOCKET_5 is
        /// 21. Inserting a member anywhere but after Carrier (54) shifts every later number.
        /// </summary>
        [EnumMember]
        SOCKET_5,

        [EnumMember]
        Socket1,

        [EnumMember]
        Socket4,

        [EnumMember]
        SOCKET_A1,

        [EnumMember]
        SOCKET_A2,

        /// <summary>
        /// MixShaker and ReagentBlockPosition are members apart from M1 and R1; WorktableSetup uses
        /// these two strings as the socket ids of its M1 and R1 sockets.
        /// </summary>
        [EnumMember]
        MixShaker,

        [EnumMember]
        ReagentBlockPosition,

        [EnumMember]
        FormMasterTipRack,

        [EnumMember]
        RefTipRack,

        [EnumMember]
        LiquidWasteBag,

        [EnumMember]
        WasteBottle,

        [EnumMember]
        TipChute,

        [EnumMember]
        OutputReactionStrip,

        [EnumMember]
        OutputBlock,

        [EnumMember]
        Pipettor1,

        [EnumMember]
        Pipettor3,

        [EnumMember]
        LeftOutput,

        [EnumMember]
        M2,

        [EnumMember]
        R2,

        [EnumMember]
        Door,

        [EnumMember]
        Supplier5,

        [EnumMember]
        Supplier6,

        [EnumMember]
        Supplier6Wash,

        [EnumMember]
        WasteTipDetector,

        [EnumMember]
        DiluentTipDetector,

        [EnumMember]
        TipDetectorDiluent,

        [EnumMember]
        TipDetectorWaste,

        [EnumMember]
        S4,

        [EnumMember]
        PCR_BAY_1,

        [EnumMember]
        PCR_BAY_2,

        [EnumMember]
        REF_GRIPPER,

        [EnumMember]
        PorA,

        [EnumMember]
        B3,

        [EnumMember]
        Carrier
    }
}

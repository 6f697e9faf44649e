namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// Each hex value equals the decimal code in its trailing comment, for example 0x096 = 150 and
    /// 0x0FA = 250.
    /// </summary>
    public enum ErrorId
    {
        /// <summary>
        /// Codes are grouped by range: 150s instrument, 200s software, 220s communication, 250s run
        /// execution.
        /// </summary>
        NoError = 0, // No error is represented.
        InstrumentError = 0x096, // Instrument Error 150 [EAC]

        SerialError = 0x097, // Serial Error 151 [EAD]

        /// <summary>
        /// The parameter(s) sent to the instrument are not valid.
        /// </summary>
        InvalidRobotParameter = 0x098, // Invalid robot parameter 152 [EAE]

        /// <summary>
        /// Not enough clearance between the tops of the tips and the adapter when moving to a well target position.
        /// </summary>
        TooFarZDownTravel = 0x099, // Too far ZDown Travel 153 [EAF]

        //Software Errors
        InternalSoftwareError = 0xC8, // Internal software error 200 [DAE]

        /// <summary>
        /// lid is open, must be closed to clear condition
        /// </summary>
        LidOpen = 0xC9, // Lid Open 201 [DAF]

        /// <summary>
        /// Software codes run from 0xC8 = 200 to 0xCE = 206, and the communication codes start
        /// again at 0xDC = 220.
        /// </summary>
        ConnectionLost = 0xCA, // Connection Lost 202 [DB0]

        /// <summary>
        /// wrong instrument, instrument is not QS-48 or QS-96
        /// </summary>
        WrongInstrument = 0xCB, // Wrong Instrument 203 [DB1]

        /// <summary>
        /// wrong firmware, second firmware expected
        /// </summary>
        WrongFirmware = 0xCC, // Wrong Firmware 204 [DB2]

        /// <summary>
        /// accessory missing, accessory 1 or 2 are missing
        /// </summary>
        AccessoryMissing = 0xCD, // Accessory Missing 205 [DB3]

        /// <summary>
        /// 0xCE = 206, the next value after AccessoryMissing = 205.
        /// </summary>
        InstrumentMissing = 0xCE,

        /// <summary>
        /// No HeartBeat.
        /// </summary>
        HeartbeatFails = 0xDC, // No HeartBeat! expected 220 [DBC]
        /// <summary>
        /// No synchronous message during three minutes.
        /// </summary>
        NoSynchronousMessage = 0xDD, // no synchronous message during 3 min 221 [DBD]
        /// <summary>
        /// No asynchronous message during three minutes.
        /// </summary>
        NoAsynchronousMessage = 0xDE, // no asynchronous message during 3 min 222 [DBE]

        //Run Execution Errors
        RunOutOfTips = 0xFA, // Run Out Of Tips 250 [DFA]

        /// <summary>
        /// tip pickup failed. The tip was not picked up. Tip pickup has been attempted 3 times.
        /// </summary>
        TipPickupFailed = 0xFB, // Tip Pickup Failed 251 [DFB]

        /// <summary>
        /// tip ejection failed. No pressure change after tip ejection.
        /// </summary>
        TipEjectionFailed = 0xFC, // Tip Ejection Failed 252 [DFC]

        /// <summary>
        /// 0xFD = 253.
        /// </summary>
        PauseButtonPressed = 0xFD, // Pause Button Pressed 253 [DFD]

        /// <summary>
        /// vacuum not established. Pressure set at 380mmHg did not stabilize during two minutes.
        /// </summary>
        VacuumNotEstablished = 0xFE, // Vacuum not established 254 [DFE]

        /// <summary>
        /// 0xFF = 255, the last value that fits in one byte. VacuumErrorDuringMoveCarriage at 0x100
        /// = 256 needs more than a byte.
        /// </summary>
        VacuumNotReleased = 0xFF, // Vacuum not Released 255 [DFF]

        /// <summary>
        /// Vacuum error has been detected after "move carriage". The movement has been stopped.
        /// </summary>
        VacuumErrorDuringMoveCarriage = 0x100, // Vacuum Pressure during move error 256 [E00]

        /// <summary>
        /// Liquid-level codes run 257 to 260, one apart, and 0x105 and 0x106 are not assigned.
        /// </summary>
        NoLiquid = 0x101, // No Liquid 257 [E01]
        NotEnoughLiquid = 0x102, // NotEnoughLiquid 258 [E02]
        LiquidLevelAboveTube = 0x103, // Liquid Level Above Tube 259 [E03]
        InconsistentLiquidLevel = 0x104, //Inconsistent Liquid Level 260 [E04]

        /// <summary>
        /// 0x107 = 263.
        /// </summary>
        WasteBottleFull = 0x107, //263 [E07]

        /// <summary>
        /// Plate has not been detected.
        /// </summary>
        PlateDetectionFailure = 0x108, // Plate Detection Failure 264 [E08]

        /// <summary>
        /// 0x109 = 265. The Ignored variant is the PlateDetectionFailure code plus one.
        /// </summary>
        PlateDetectionFailureIgnored = 0x109, // Plate Detection Failure Ignored 265 [E09]

        /// <summary>
        /// 0x10B = 267, leaving 0x10A unassigned.
        /// </summary>
        VacuumSafetyOff = 0x10B
    }
}

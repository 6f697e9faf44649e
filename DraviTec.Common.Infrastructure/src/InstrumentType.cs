namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Type of instrument the engine drives. The engine is configured with one of these names,
    /// and the robot reports its type as the number of the member. Names that differ only in
    /// spelling stand for the same instrument.
    /// </summary>
    public enum InstrumentType
    {
        Generic,
        QIAcubeHT,
        TalriTro,
        Qiaxcel,
        NGS,
        InstrumentN8,
        DraviTec,
        DraviTec24,
        DraviTecPro,
        AutoPrep24,
        Elite8,
        PIPETTOR_LIKE,
        QLab,
        Qd,
        Qp,
        SP96,
        Activate,
        Settings,
        UND,
        _18Head,
        QIACubeHT = QIAcubeHT,
        Talritro = TalriTro
    }
}

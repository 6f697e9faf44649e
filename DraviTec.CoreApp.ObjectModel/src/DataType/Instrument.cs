/*
 * Names the instruments a plug-in key can refer to; QIAcubeHT, QIACubeHT and QIACUBEHT are three
 * distinct values.
 */
namespace DraviTec.CoreApp.ObjectModel.DataType
{
    public enum Instrument
    {
        QIAcubeHT,
        QIACubeHT,
        QIACUBEHT,
        QIACube,
        QIAcuity,
        Qd,
        Qp,
        QC_HT,
        EVO,
        DraviTec,
        DraviTecCube
    }
}

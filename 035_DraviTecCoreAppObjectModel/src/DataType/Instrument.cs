namespace DraviTec.CoreApp.ObjectModel.DataType
{
    public enum Instrument
    {
        QIAcubeHT,
        QIACubeHT,
        QIACUBEHT,
        Qd = 5,
        Qp,
        QC_HT,
        EVO,
        DraviTec,
        DraviTecCube,

        // The QIAcube HT's core plug-ins (calibration, settings) declare it under these names too;
        // the tabs find them by its name, which reads "QC_HT" (the InstrumentType app setting).
        QIACube = QC_HT,
        QIAcuity = QC_HT
    }
}

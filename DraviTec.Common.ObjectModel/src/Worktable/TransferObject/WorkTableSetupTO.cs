namespace DraviTec.Common.ObjectModel.Worktable.TransferObject
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The transfer object graph of a worktable setup (the result of
    /// IWorkTableSerializationService.ConvertToTransferObject; nothing reads its members).
    /// </summary>
    [Serializable]
    [DataContract]
    public class WorkTableSetupTO
    {
    }
}

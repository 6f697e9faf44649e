/*
 * Saves an experiment as a template by deep-copying it through a BinaryFormatter round trip in
 * memory, then stripping the copy's QIACubeHT assay down to its samples. The stripped,
 * template-flagged assay is then assigned onto the passed experiment's AssayBase, so the caller's
 * experiment is changed in place. For any other assay type the copy is made and discarded, and the
 * experiment stays unchanged.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
  using System.IO;
  using System.Runtime.Serialization.Formatters.Binary;

  using CommonObjectModel = DraviTec.CoreApp.ObjectModel;
  using QCHTObjectModel = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;

  using Microsoft.Practices.Composite.Events;

  using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
  using Ralsatra.ApplicationFramework.Foundation.Logging;


  public class ConvertToTemplateService : ServiceBase, IConvertToTemplateService
  {
    public ConvertToTemplateService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
      : base(eventAggregator, logger)
    {
    }

    public void SaveAsExperimentTemplate(string path, CommonObjectModel.Experiments.Experiment experiment)
    {
      QCHTObjectModel.QIACubeHTAssay qhtAssay = experiment.AssayBase as QCHTObjectModel.QIACubeHTAssay;
      //Creation of a copy of the experiment
      MemoryStream stream = new MemoryStream();
      BinaryFormatter formatter = new BinaryFormatter();
      // Every object in the experiment graph must be serializable; otherwise Serialize throws
      // SerializationException.
      formatter.Serialize(stream, experiment);
      // The stream must be rewound here, or Deserialize would start reading at its end.
      stream.Position = 0;
      CommonObjectModel.Experiments.Experiment newExperiment = (CommonObjectModel.Experiments.Experiment)formatter.Deserialize(stream);
      stream.Close();
      // Only BrameRen assays are stripped. For other assays nothing is changed.
      if (qhtAssay != null)
      {
        var qhtAssayParent = newExperiment.AssayBase as QCHTObjectModel.QIACubeHTAssay;
        if (qhtAssayParent != null && qhtAssayParent.QGAssay != null)
        {
          qhtAssayParent.IsTemplate = true;
          //delete the Reactions, we need just SampleList with InputSamples in the template
          if (qhtAssayParent.QGAssay.ReactionList != null)
          {
            qhtAssayParent.QGAssay.ReactionList.Clear();
          }
          // SampleList must be non-null here. Only each sample's OutputColumn is emptied, so the
          // input samples remain.
          for (int i = 0; i < qhtAssayParent.QGAssay.SampleList.Count; i++)
          {
            qhtAssayParent.QGAssay.SampleList[i].OutputColumn.Clear();
          }
          
          //Setting a template flag to the current dataset
          experiment.AssayBase = qhtAssayParent;
        }
      }
    }
  }
}

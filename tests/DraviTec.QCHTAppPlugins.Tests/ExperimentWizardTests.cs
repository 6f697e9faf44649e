using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.CoreApp.CommonDialogs.Tests;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Microsoft.Practices.Composite.Events;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Unity;
using Xunit;

namespace DraviTec.QCHTAppPlugins.Tests
{
    /// <summary>
    /// The experiment wizard, its controller and its plate pages. The controller names WPF types
    /// (and so does IQIACubeHTController, which nothing can stand in for under Mono), and the
    /// plug-in module implements IPluginModule: where a path goes through them it is followed
    /// through the plug-in's IL, as the program joins it (the module's registrations, the
    /// wizard's constructor, the fields each path reads and what sets them).
    /// </summary>
    public class ExperimentWizardTests
    {
        private const string Plugin = "DraviTec.QCHTAppPlugins";
        private const string Controller = Plugin + ".QIACubeHT.Services.QIACubeHTController";
        private const string Wizard = Plugin + ".QCHTAppPlugins.Dialogs.ExperimentWizardViewModel";
        private const string Steps = Plugin + ".QIACubeHT.Dialogs.Steps.";

        private static ModuleDefinition module;

        [Fact]
        public void ANewExperimentLoadsAndSavesWithItsOwnUndoManager()
        {
            // Loading an experiment or a template and saving invalidate the controller's undo items.
            Assert.Empty(Unset(Controller, "LoadExperiment", "LoadExperimentFromTemplate", "SaveExperimentToFileSystem"));
            Assert.Contains("Ralsatra.ApplicationFramework.Presentation.Undo.IUndoManager", Resolved(Type(Controller).Methods.Single(m => m.IsConstructor && !m.IsStatic)));
            Assert.Contains("Ralsatra.ApplicationFramework.Presentation.Undo.IUndoManager", Registered());
        }

        [Fact]
        public void TheWizardGivesEachPageItsController()
        {
            MethodDefinition constructor = Type(Wizard).Methods.Single(m => m.IsConstructor && !m.IsStatic);
            var given = constructor.Body.Instructions
                .Where(i => (i.Operand as MethodReference)?.Name == "set_Controller" && (i.Previous.Operand as FieldReference)?.Name == "qcht")
                .Select(i => ((FieldReference)i.Previous.Previous.Previous.Operand).Name);

            Assert.Equal(new[] { "plateAssignmentVM", "plateSelectionVM", "runVM", "setupVM", "workTableVM" }, given.OrderBy(n => n));
        }

        [Fact]
        public void ANewExperimentSetsWhatNextAndStartRead()
        {
            // A wizard constructed, given a new experiment, prepared and activated sets each field
            // that Next (on the plate assignment page among others) and Start read; the navigation
            // flags are set on activation for an experiment in edit mode, where a new one starts.
            MethodDefinition imageState = Type(Wizard).Properties.Single(p => p.Name == "ExperimentImageState").GetMethod;
            FieldReference image = (FieldReference)imageState.Body.Instructions.Single(i => i.OpCode.Code == Code.Ldfld).Operand;
            Assert.Contains(Type(Wizard).Methods.Where(m => m.IsConstructor).SelectMany(m => m.Body.Instructions),
                i => (i.Operand as MethodReference)?.Name == "get_ExperimentInEditMode" && (i.Next.Operand as FieldReference)?.Name == image.Name);
            IEnumerable<FieldDefinition> read = Reads(Wizard, "OnNextCommandCanExecute", "StartCommandCanExecute").Where(f => f.DeclaringType == Type(Wizard));
            ISet<FieldDefinition> written = Writes(Wizard, ".ctor", "LoadExperiment", "OnPrepare", "OnActivate");

            Assert.Empty(read.Where(f => !written.Contains(f)).Select(f => f.Name));
        }

        [Fact]
        public void DefineSamplesTheAddPlateEntriesAndScanInReachTheirDialogs()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            var page = new PlateSelectionViewModel(container);
            page.PlateSelectionTO = new PlateSelectionTO();
            Invoke(page, "SelectInputPlate", new object[] { null });
            Invoke(page, "SelectOutputplate", new object[] { null });

            Assert.NotNull(page.DefineSampleCommand);
            Assert.NotNull(page.ScanInInputPlateFileCommand);
            // The view hands the entry without a labware id that ends each list to the page, which
            // opens the labware browser for the entry it adds plates with.
            object adding = typeof(PlateSelectionViewModel).GetField("addingAdapterInput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            Assert.Same(adding, page.PlateSelectionTO.InputPlate.Last());
            Assert.Same(adding, page.PlateSelectionTO.OutputPlate.Last());
            Assert.Null(page.PlateSelectionTO.OutputPlate.Last().LabwareId);
            // The sample and kit barcode dialogs record their undo steps in an undo manager the
            // plug-in registers; the paths read no field that nothing sets.
            Assert.Contains("Ralsatra.ApplicationFramework.Presentation.Undo.IUndoManager", Registered());
            Assert.Empty(Unset(Steps + "PlateSelection.PlateSelectionViewModel", "OnDefineSampleCommandExecute", "GetOtherLabwareForInput", "GetOtherLabwareForOutput", "OnScanInInputPlateFileCommandExecute", "OnUndoEnd"));
        }

        [Fact]
        public void ARackFileScannedInLeavesNoClosedProxyForTheNextLookUp()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            var proxies = new List<RecordingProxy<ICoreEngineLabwareManagementProxy>>();
            container.RegisterFactory<ICoreEngineLabwareManagementProxy>(c =>
            {
                var proxy = new RecordingProxy<ICoreEngineLabwareManagementProxy>();
                proxy.Answers["GetAvailableLabware"] = new List<LabwareAvailability>();
                proxies.Add(proxy);
                return proxy.Proxy;
            });
            var selection = new PlateSelectionTO { SelectedInputPlate = new LabwareTO { LabwareName = Labels.PlateSelection_SelectInputPlate_lbl } };
            var page = new PlateSelectionViewModel(container) { PlateSelectionTO = selection };
            var plateFile = new PlateFile();
            plateFile.Modifications.Add(new Modification { Parameter = "SAMPLE_OVERAGE_VOLUME" });

            Invoke(page, "IsLoadedInputPlateFileValid", plateFile);
            Invoke(page, "FetchPlateResult");

            Assert.Equal(2, proxies.Count);
            Assert.All(proxies, proxy => Assert.Equal("Close", proxy.Calls.Last()));
        }

        [Fact]
        public void ThePlateAssignmentPageActivatesAndAssigns()
        {
            // The page's activation and Assign, with the controller's methods they call.
            Assert.Empty(Unset(Steps + "PlateAssignment.PlateAssignmentViewModel", "OnActivate", "OnAssignCommand"));
        }

        private static object Invoke(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        private static TypeDefinition Type(string name)
        {
            if (module == null)
            {
                var resolver = new DefaultAssemblyResolver();
                resolver.AddSearchDirectory(AppDomain.CurrentDomain.BaseDirectory);
                module = AssemblyDefinition.ReadAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Plugin + ".dll"), new ReaderParameters { AssemblyResolver = resolver }).MainModule;
            }

            return module.GetType(name);
        }

        /// <summary>The types the plug-in module's Initialize registers (with what it calls of its own).</summary>
        private static ISet<string> Registered()
        {
            return new HashSet<string>(Closure(Type(Plugin + ".QIACubeHT.QIACubeModule"), false, "Initialize")
                .Select(i => i.Operand as GenericInstanceMethod)
                .Where(m => m != null && m.Name == "RegisterType" && m.GenericArguments.Count == 2)
                .Select(m => m.GenericArguments[0].FullName));
        }

        /// <summary>The types a method resolves from its container.</summary>
        private static ISet<string> Resolved(MethodDefinition method)
        {
            return new HashSet<string>(method.Body.Instructions.Select(i => i.Operand as GenericInstanceMethod)
                .Where(m => m != null && m.Name == "Resolve").Select(m => m.GenericArguments[0].FullName));
        }

        /// <summary>
        /// The plug-in's fields that the methods read, following the calls into the plug-in's own
        /// code (the controller's methods where its interface is called), that nothing in the
        /// plug-in sets.
        /// </summary>
        private static IEnumerable<string> Unset(string type, params string[] methods)
        {
            ISet<FieldDefinition> read = Reads(type, methods);
            ISet<FieldDefinition> written = new HashSet<FieldDefinition>(module.Types.SelectMany(AllTypes).SelectMany(t => t.Methods).Where(m => m.HasBody)
                .SelectMany(m => m.Body.Instructions).Where(i => i.OpCode.Code == Code.Stfld || i.OpCode.Code == Code.Stsfld)
                .Select(i => (FieldReference)i.Operand).Where(f => f.DeclaringType.GetElementType().Scope == module).Select(f => f.Resolve()));
            return read.Where(f => !written.Contains(f)).Select(f => f.DeclaringType.Name + "." + f.Name);
        }

        private static ISet<FieldDefinition> Reads(string type, params string[] methods)
        {
            return Fields(Closure(Type(type), true, methods), Code.Ldfld);
        }

        /// <summary>The fields the methods set, with what they call (not the handlers they subscribe).</summary>
        private static ISet<FieldDefinition> Writes(string type, params string[] methods)
        {
            return Fields(Closure(Type(type), false, methods), Code.Stfld);
        }

        private static ISet<FieldDefinition> Fields(IEnumerable<Instruction> instructions, Code code)
        {
            return new HashSet<FieldDefinition>(instructions.Where(i => i.OpCode.Code == code)
                .Select(i => (FieldReference)i.Operand).Where(f => f.DeclaringType.GetElementType().Scope == module)
                .Select(f => f.Resolve()).Where(f => !f.DeclaringType.Name.StartsWith("<")));
        }

        /// <summary>The instructions of the methods and of the plug-in's methods they call (and hand on as delegates).</summary>
        private static IEnumerable<Instruction> Closure(TypeDefinition type, bool delegates, params string[] methods)
        {
            var seen = new HashSet<MethodDefinition>();
            var pending = new Stack<MethodDefinition>(type.Methods.Where(m => methods.Contains(m.Name)));
            while (pending.Count > 0)
            {
                MethodDefinition method = pending.Pop();
                if (!method.HasBody || !seen.Add(method))
                {
                    continue;
                }

                foreach (Instruction instruction in method.Body.Instructions)
                {
                    var reference = delegates || instruction.OpCode.FlowControl == FlowControl.Call ? instruction.Operand as MethodReference : null;
                    MethodDefinition called = reference != null && reference.DeclaringType.GetElementType().Scope == module ? reference.Resolve() : null;
                    if (called != null)
                    {
                        pending.Push(called.DeclaringType.FullName == Plugin + ".QIACubeHT.Services.IQIACubeHTController"
                            ? Type(Controller).Methods.Single(m => m.Name == called.Name && m.Parameters.Count == called.Parameters.Count && m.Parameters.Select(p => p.ParameterType.FullName).SequenceEqual(called.Parameters.Select(p => p.ParameterType.FullName)))
                            : called);
                    }
                }
            }

            return seen.SelectMany(m => m.Body.Instructions);
        }

        private static IEnumerable<TypeDefinition> AllTypes(TypeDefinition type)
        {
            return new[] { type }.Concat(type.NestedTypes.SelectMany(AllTypes));
        }
    }
}

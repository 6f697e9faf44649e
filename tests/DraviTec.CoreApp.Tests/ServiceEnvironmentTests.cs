namespace DraviTec.CoreApp.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using Mono.Cecil;
    using Mono.Cecil.Cil;
    using Xunit;

    /// <summary>
    /// The Service environment's tabs and the cleaning pages, followed through the compiled code of
    /// the plug-ins: a plug-in module implements IPluginModule, which names WPF's ImageSource, so
    /// Mono loads no module and neither the registrations nor the plug-in manager's look-ups run
    /// here. What the tabs and pages ask the plug-in manager for is read from their IL, and what a
    /// module registers from its Initialize, taking the branches the shipped settings take.
    /// </summary>
    public class ServiceEnvironmentTests
    {
        private const string Service = "DraviTec.QCHTCorePlugins.Service";

        private const string CommonDialogs = "DraviTec.CoreApp.CommonDialogs";

        /// <summary>
        /// Under the application's settings (IsBarcodeDisable as app.config leaves it), the service
        /// plug-in registers each wizard the cleaning, maintenance and system-check tabs resolve.
        /// </summary>
        [Fact]
        public void UnderTheShippedSettingsEachServiceTabFindsItsWizard()
        {
            bool isBarcodeDisable = (bool)Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Service + ".dll"))
                .GetType(Service + ".FeatureBundle").GetProperty("IsBarcodeDisable").GetValue(null);
            ISet<string> registered = Registered(Type(Service, Service + ".QCHTServiceModule"), isBarcodeDisable);

            foreach (string tab in new[] { "CleaningProcedure", "Maintenance", "SystemCheck" })
            {
                ISet<string> resolved = Resolved(Type("DraviTec.CoreApp.CommonDialogs", "DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs." + tab + "TabViewModel"));
                Assert.NotEmpty(resolved);
                Assert.Subset(registered, resolved);
            }
        }

        /// <summary>
        /// The UV lamp (its texts and its controller) and daily cleaning pages (their durations) and
        /// the step-loss check (its iterations) look for the plug-in by the name and an environment
        /// the settings plug-in declares, and resolve from it what it registers.
        /// </summary>
        [Theory]
        [InlineData(Service, Service + ".Dialogs.CleaningProcedure.Steps.UVLamp.UVLampViewModel")]
        [InlineData(Service, Service + ".Dialogs.CleaningProcedure.Steps.DailyCleaning.DailyCleaningController")]
        [InlineData(CommonDialogs, CommonDialogs + ".Dialogs.Service.Steps.CheckStepLoss.CheckStepLossController")]
        [InlineData(CommonDialogs, CommonDialogs + ".Dialogs.Service.Steps.UVLamp.UVLampController")]
        public void TheServicePagesTakeTheirSettingsFromTheSettingsPlugin(string assembly, string page)
        {
            TypeDefinition settings = Type("DraviTec.QCHTCorePlugins.Settings", "DraviTec.QCHTCorePlugins.Settings.QCHTSettingsModule");
            string name = (string)settings.Fields.Single(field => field.Name == "PluginName").Constant;
            IEnumerable<string> environments = settings.Methods.Single(method => method.IsConstructor && !method.IsStatic).Body.Instructions
                .Where(instruction => instruction.OpCode.Code == Code.Ldstr && (instruction.Next.Operand as MethodReference)?.Name == "Add")
                .Select(instruction => (string)instruction.Operand);
            ISet<string> strings = new HashSet<string>(Instructions(Type(assembly, page)).Where(instruction => instruction.OpCode.Code == Code.Ldstr).Select(instruction => (string)instruction.Operand));

            Assert.Contains(name, strings);
            Assert.True(strings.Overlaps(environments));
            Assert.Subset(Registered(settings, false), Resolved(Type(assembly, page)));
        }

        internal static TypeDefinition Type(string assembly, string type)
        {
            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // The application is an .exe, named as such; a library is named without its .dll.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly.EndsWith(".exe") ? assembly : assembly + ".dll");
            return AssemblyDefinition.ReadAssembly(path, new ReaderParameters { AssemblyResolver = resolver }).MainModule.GetType(type);
        }

        /// <summary>The instructions of the type's methods and of its nested types' (its lambdas).</summary>
        internal static IEnumerable<Instruction> Instructions(TypeDefinition type)
        {
            return type.Methods.Where(method => method.HasBody).SelectMany(method => method.Body.Instructions)
                .Concat(type.NestedTypes.SelectMany(Instructions));
        }

        /// <summary>The types the code asks the plug-in manager to resolve from a plug-in.</summary>
        private static ISet<string> Resolved(TypeDefinition type)
        {
            return new HashSet<string>(Instructions(type).Select(instruction => instruction.Operand as GenericInstanceMethod)
                .Where(method => method != null && method.Name == "Resolve" && method.DeclaringType.Name == "IPluginManager")
                .Select(method => method.GenericArguments[0].FullName));
        }

        /// <summary>The types the module's Initialize registers, taking the branches IsBarcodeDisable decides.</summary>
        private static ISet<string> Registered(TypeDefinition module, bool isBarcodeDisable)
        {
            var registered = new HashSet<string>();
            Walk(module.Methods.Single(method => method.Name == "Initialize"), isBarcodeDisable, registered);
            return registered;
        }

        private static void Walk(MethodDefinition method, bool isBarcodeDisable, ISet<string> registered)
        {
            bool? flag = null;
            Instruction instruction = method.Body.Instructions[0];
            while (instruction.OpCode.Code != Code.Ret)
            {
                var called = instruction.Operand as MethodReference;
                var generic = called as GenericInstanceMethod;
                if (called != null && called.Name == "get_IsBarcodeDisable")
                {
                    flag = isBarcodeDisable;
                }
                else if (instruction.OpCode.Code == Code.Ceq && flag.HasValue)
                {
                    // The debug build's "!flag": flag == 0.
                    flag = !flag;
                }
                else if (instruction.OpCode.FlowControl == FlowControl.Cond_Branch)
                {
                    bool branchOnTrue = instruction.OpCode.Code == Code.Brtrue || instruction.OpCode.Code == Code.Brtrue_S;
                    bool taken = flag.Value == branchOnTrue;
                    flag = null;
                    instruction = taken ? (Instruction)instruction.Operand : instruction.Next;
                    continue;
                }
                else if (instruction.OpCode.FlowControl == FlowControl.Branch)
                {
                    instruction = (Instruction)instruction.Operand;
                    continue;
                }
                else if (generic != null && generic.Name == "RegisterType" && generic.GenericArguments.Count == 2)
                {
                    registered.Add(generic.GenericArguments[0].FullName);
                }
                else if (called != null && called.DeclaringType.FullName == method.DeclaringType.FullName && called.Resolve().HasBody)
                {
                    Walk(called.Resolve(), isBarcodeDisable, registered);
                }

                instruction = instruction.Next;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// A view model's compiled code, for the paths Mono can't run: a method that names a WPF type
    /// (a dialog's MessageBoxResult, a busy dialog, a plug-in's ImageSource) fails as Mono compiles it.
    /// </summary>
    internal static class CompiledCode
    {
        public static TypeDefinition Type(string assembly, string type)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly + ".dll");
            return ModuleDefinition.ReadModule(path).GetType(type);
        }

        public static MethodDefinition Method(TypeDefinition type, string name)
        {
            return type.Methods.Single(method => method.Name == name);
        }

        /// <summary>
        /// The fields of the method's type that the method reads (or writes), with the methods of
        /// the type it calls (property accessors, other members) and the lambdas it makes.
        /// </summary>
        public static ISet<FieldDefinition> Fields(MethodDefinition method, bool written)
        {
            var fields = new HashSet<FieldDefinition>();
            foreach (Instruction instruction in Reached(method))
            {
                var field = instruction.Operand as FieldDefinition;
                Code code = instruction.OpCode.Code;
                if (field != null && field.DeclaringType == method.DeclaringType && (written ? code == Code.Stfld : code == Code.Ldfld || code == Code.Ldflda))
                {
                    fields.Add(field);
                }
            }

            return fields;
        }

        /// <summary>Asserts that what a step reads is there: some of it, all made by the earlier step.</summary>
        public static void AssertMadeWith(ISet<FieldDefinition> made, IEnumerable<FieldDefinition> read)
        {
            Assert.NotEmpty(read);
            Assert.Empty(read.Where(field => !made.Contains(field)).Select(field => field.Name));
        }

        public static ISet<FieldDefinition> OfType(IEnumerable<FieldDefinition> fields, string typeName)
        {
            return new HashSet<FieldDefinition>(fields.Where(field => field.FieldType.Name == typeName));
        }

        /// <summary>The instructions of the method and of the type's methods it calls or makes lambdas of.</summary>
        public static IEnumerable<Instruction> Reached(MethodDefinition method)
        {
            var seen = new HashSet<MethodDefinition>();
            var pending = new Stack<MethodDefinition>(new[] { method });
            while (pending.Count > 0)
            {
                MethodDefinition next = pending.Pop();
                if (!seen.Add(next) || !next.HasBody)
                {
                    continue;
                }

                foreach (Instruction instruction in next.Body.Instructions)
                {
                    // A method handed on by name (a handler, a command's) runs later, not here.
                    var called = instruction.Operand as MethodDefinition;
                    if (called != null && (called.DeclaringType == method.DeclaringType || called.DeclaringType.DeclaringType == method.DeclaringType)
                        && (instruction.OpCode.Code != Code.Ldftn || called.Name.StartsWith("<", StringComparison.Ordinal)))
                    {
                        pending.Push(called);
                    }

                    yield return instruction;
                }
            }
        }
    }
}

// Stands in for the ReactiveUI.Fody weaver: rewrites the setter of each [Reactive] auto-property of
// a ReactiveUI IReactiveObject to this.RaiseAndSetIfChanged(ref backingField, value, "Name").
using System.Collections.Generic;
using System.Linq;
using Fody;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Mono.Cecil.Rocks;

public class ModuleWeaver : BaseModuleWeaver
{
    private const string AttributeName = "ReactiveUI.Fody.Helpers.ReactiveAttribute";

    public override IEnumerable<string> GetAssembliesForScanning() => new[] { "ReactiveUI", "netstandard", "mscorlib" };

    public override void Execute()
    {
        MethodReference raise = null;
        foreach (var type in ModuleDefinition.GetTypes())
        {
            // Only [Reactive] properties are woven in this stub, whereas ReactiveUI.Fody also
            // rewrites [ObservableAsProperty] properties to read from an
            // ObservableAsPropertyHelper, which stay untouched here.
            foreach (var property in type.Properties.Where(p => p.CustomAttributes.Any(a => a.AttributeType.FullName == AttributeName)))
            {
                var field = property.SetMethod?.Body.Instructions.Where(i => i.OpCode == OpCodes.Stfld).Select(i => i.Operand).OfType<FieldReference>().FirstOrDefault()?.Resolve();
                if (field == null || !field.CustomAttributes.Any(a => a.AttributeType.Name == "CompilerGeneratedAttribute"))
                {
                    WriteError($"[Reactive] on {type.FullName}.{property.Name} needs an auto-property with a setter", property.GetMethod);
                    continue;
                }
                if (!IsReactiveObject(type))
                {
                    WriteError($"[Reactive] on {type.FullName}.{property.Name}: {type.Name} is not an IReactiveObject", property.SetMethod);
                    continue;
                }
                raise = raise ?? ModuleDefinition.ImportReference(FindTypeDefinition("ReactiveUI.IReactiveObjectExtensions").Methods
                    .Single(m => m.Name == "RaiseAndSetIfChanged" && m.Parameters.Count == 4));

                TypeReference self = type;
                FieldReference backingField = field;
                if (type.HasGenericParameters)
                {
                    self = type.MakeGenericInstanceType(type.GenericParameters.ToArray());
                    backingField = new FieldReference(field.Name, field.FieldType, self);
                }
                var call = new GenericInstanceMethod(raise);
                call.GenericArguments.Add(self);
                call.GenericArguments.Add(property.PropertyType);

                var body = property.SetMethod.Body;
                body.Instructions.Clear();
                property.SetMethod.DebugInformation.SequencePoints.Clear();
                var il = body.GetILProcessor();
                il.Emit(OpCodes.Ldarg_0);
                il.Emit(OpCodes.Ldarg_0);
                il.Emit(OpCodes.Ldflda, backingField);
                il.Emit(OpCodes.Ldarg_1);
                il.Emit(OpCodes.Ldstr, property.Name);
                il.Emit(OpCodes.Call, call);
                il.Emit(OpCodes.Pop);
                il.Emit(OpCodes.Ret);
                WriteDebug($"[Reactive] {type.FullName}.{property.Name}");
            }
        }
    }

    private static bool IsReactiveObject(TypeDefinition type)
    {
        for (var t = type; t != null; t = t.BaseType?.Resolve())
            if (t.Interfaces.Any(i => i.InterfaceType.FullName == "ReactiveUI.IReactiveObject"))
                return true;
        return false;
    }
}

// Stand-in for the C++/CLI linker, which bound Module1's imports to native code in the same image.
// Every Module1 method without a body that has a static method of the same name and parameter types in the
// stand-in class Native gets a body that forwards its arguments there. Binding an already bound image changes nothing.
// Mono 6.8 aborts on a pointer to a function pointer (delegate*<void>*) in any signature; the native image held these
// as plain pointers, so they are written as void** here. The calls through them are unchanged.
using System;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

internal static class Program
{
    private static int Main(string[] args)
    {
        using ModuleDefinition module = ModuleDefinition.ReadModule(args[0], new ReaderParameters { ReadWrite = true, ReadSymbols = true });
        TypeDefinition target = module.GetType("Module1");
        TypeDefinition native = module.GetType("Native");
        voidType = module.TypeSystem.Void;
        int bound = 0;
        foreach (MethodDefinition method in target.Methods.Where(m => m.RVA == 0))
        {
            MethodDefinition standIn = native.Methods.FirstOrDefault(m => m.IsStatic && m.Name == method.Name
                && m.Parameters.Select(p => p.ParameterType.FullName).SequenceEqual(method.Parameters.Select(p => p.ParameterType.FullName)));
            if (standIn == null)
            {
                continue;
            }
            method.PInvokeInfo = null;
            method.IsPInvokeImpl = false;
            method.ImplAttributes = MethodImplAttributes.IL | MethodImplAttributes.Managed;
            method.Body = new MethodBody(method);
            ILProcessor il = method.Body.GetILProcessor();
            foreach (ParameterDefinition parameter in method.Parameters)
            {
                il.Emit(OpCodes.Ldarg, parameter);
            }
            il.Emit(OpCodes.Call, standIn);
            il.Emit(OpCodes.Ret);
            bound++;
        }
        foreach (TypeDefinition type in module.GetTypes())
        {
            foreach (FieldDefinition field in type.Fields)
            {
                field.FieldType = Plain(field.FieldType);
            }
            foreach (MethodDefinition method in type.Methods)
            {
                method.ReturnType = Plain(method.ReturnType);
                foreach (ParameterDefinition parameter in method.Parameters)
                {
                    parameter.ParameterType = Plain(parameter.ParameterType);
                }
                if (method.HasBody)
                {
                    foreach (VariableDefinition variable in method.Body.Variables)
                    {
                        variable.VariableType = Plain(variable.VariableType);
                    }
                    foreach (Instruction instruction in method.Body.Instructions)
                    {
                        if (instruction.Operand is TypeReference operand)
                        {
                            instruction.Operand = Plain(operand);
                        }
                    }
                }
            }
        }
        module.Write(new WriterParameters { WriteSymbols = true });
        Console.WriteLine($"Link: {bound} imports of {args[0]} bound to the stand-in");
        return 0;
    }

    private static TypeReference voidType;

    private static TypeReference Plain(TypeReference type)
    {
        if (type is PointerType pointer)
        {
            TypeReference element = (pointer.ElementType is FunctionPointerType) ? new PointerType(voidType) : Plain(pointer.ElementType);
            return (element == pointer.ElementType) ? type : new PointerType(element);
        }
        return type;
    }
}

using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

/// <summary>
/// This class provides functionality for creating delegate types and
/// types that create delegates over dynamic methods.
/// </summary>
internal sealed class DynamicTypeFactory
{
    /// <summary>
    /// The module builder used to create types in this assembly.
    /// </summary>
    private ModuleBuilder moduleBuilder;
    /// <summary>
    /// Easy lookup of created types.
    /// </summary>
    private Hashtable types = new Hashtable();
    /// <summary>
    /// The module of the dynamic assembly.
    /// </summary>
    public Module DynamicModule;

    /// <summary>
    /// Construct a new instance of the delegate factory.  Assemblies will be named with a globally unique identifier.
    /// </summary>
    public DynamicTypeFactory()
    {
        // Create globally unique identifier for this "assembly"
        Guid assemblyGuid = Guid.NewGuid();
        string assemblyName = assemblyGuid.ToString();
        AssemblyName name = new AssemblyName(assemblyName);
        name.Version = new Version(1, 0, 0, 0);
        // Get the current application domain for this thread.
        AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run);
        moduleBuilder = builder.DefineDynamicModule(assemblyName, false);
        Module[] modules = moduleBuilder.Assembly.GetModules();
        DynamicModule = modules[0];
    }

    /// <summary>
    /// Create a new delegate type based on a return type and an array of parameter types.
    /// </summary>
    /// <param name="delegateName">The name of the delegate type.</param>
    /// <param name="returnType">The return type of the delegate.</param>
    /// <param name="parametersTypes">An array of types for the delegate's parameters.</param>
    /// <returns>A type the represents a delegate method definition.</returns>
    private Type CreateDelegateType(string delegateName, Type returnType, Type[] parametersTypes)
    {
        // Create a delegate type in this assembly (dynamically).
        // The delegate needs to be public.
        TypeBuilder tb = moduleBuilder.DefineType(delegateName,
            TypeAttributes.Public | TypeAttributes.Sealed | 
            TypeAttributes.AutoClass,
            typeof(MulticastDelegate));
        MethodBuilder doInvokeMethodBuilder = 
            tb.DefineMethod("Invoke", 
            MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Virtual | 
            MethodAttributes.HideBySig | MethodAttributes.VtableLayoutMask, 
            returnType, parametersTypes);
        doInvokeMethodBuilder.SetImplementationFlags(MethodImplAttributes.CodeTypeMask);
        // Make a constructor that takes an object and an IntPtr
        tb.DefineConstructor(MethodAttributes.FamANDAssem | 
            MethodAttributes.Family | MethodAttributes.HideBySig | 
            MethodAttributes.RTSpecialName, CallingConventions.Standard,
            new Type[2] { typeof(object), typeof(IntPtr) }).
            SetImplementationFlags(MethodImplAttributes.CodeTypeMask);
        // Close the type builder and return the newly created type instance.
        return tb.CreateType();
    }

    /// <summary>
    /// Returns the delegate type for a signature, creating it with the specified name if it does not exist yet.
    /// </summary>
    /// <param name="delegateName">The name of a newly created delegate type.</param>
    /// <param name="returnType">The return type of the delegate.</param>
    /// <param name="parametersTypes">The parameters of the delegate.</param>
    /// <returns>The type of the delegate.</returns>
    internal Type GetOrCreateType(string delegateName, Type returnType, Type[] parametersTypes)
    {
        // Create a name for the delegate type instance in this assembly.
        string keyName = CreateKeyName(returnType, parametersTypes);
        // See if the delegate type instance name already exists.
        Type newDelegateType = (Type)types[keyName];
        if (newDelegateType == null)
        {
            newDelegateType = this.CreateDelegateType(delegateName, returnType, parametersTypes);
            types[keyName] = newDelegateType;
        }
        return newDelegateType;
    }

    /// <summary>
    /// Creates an instance of a generated type that holds a dynamic method and a delegate type.
    /// Its method, named like the dynamic method, creates a delegate bound to the given target.
    /// </summary>
    /// <param name="dynamicMethod">The dynamic method to execute as a delegate method.</param>
    /// <param name="delegateType">The type of the delegates to create.</param>
    /// <returns>The instance of the generated type.</returns>
    internal object CreateForwardingDelegate(DynamicMethod dynamicMethod, Type delegateType)
    {
        Guid typeGuid = Guid.NewGuid();
        string typeName = typeGuid.ToString();
        TypeBuilder tb = moduleBuilder.DefineType(typeName,
            TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.AutoClass,
            typeof(object));

        Type methodFieldType = typeof(DynamicMethod);
        Type delegateTypeFieldType = typeof(Type);
        FieldBuilder methodField = tb.DefineField(typeName.Substring(0, 4), methodFieldType, FieldAttributes.Private);
        FieldBuilder delegateTypeField = tb.DefineField(typeName.Substring(4, 4), delegateTypeFieldType, FieldAttributes.Private);

        // Make a constructor that stores the dynamic method and the delegate type
        ConstructorBuilder constructorBuilder = tb.DefineConstructor(MethodAttributes.FamANDAssem |
            MethodAttributes.Family | MethodAttributes.HideBySig, CallingConventions.Standard,
            new Type[2] { typeof(DynamicMethod), typeof(Type) });
        ConstructorInfo objectConstructor = typeof(object).GetConstructor(
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
            new Type[0], null);
        ILGenerator il = constructorBuilder.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Call, objectConstructor);
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldarg_1);
        il.Emit(OpCodes.Stfld, methodField);
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldarg_2);
        il.Emit(OpCodes.Stfld, delegateTypeField);
        il.Emit(OpCodes.Ret);

        il = tb.DefineMethod(dynamicMethod.Name,
            MethodAttributes.FamANDAssem | MethodAttributes.Family | 
            MethodAttributes.HideBySig, typeof(Delegate),
            new Type[1] { typeof(object) }).GetILGenerator();

        MethodInfo createDelegateMethodInfo = typeof(DynamicMethod).GetMethod("CreateDelegate",
            BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null,
            new Type[2] { typeof(Type), typeof(object) }, null);

        // Call CreateDelegate(delegateType, target) on the stored dynamic method
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldfld, methodField);
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldfld, delegateTypeField);
        il.Emit(OpCodes.Ldarg_1);
        il.Emit(OpCodes.Callvirt, createDelegateMethodInfo);
        il.Emit(OpCodes.Ret);

        return Activator.CreateInstance(tb.CreateType(), new object[] { dynamicMethod, delegateType });
    }

    /// <summary>
    /// Provides a name that is ostensibly unique that describes a method signature.
    /// </summary>
    /// <param name="returnType">The return type of the method.</param>
    /// <param name="parametersTypes">The parameters to the method.</param>
    private static string CreateKeyName(Type returnType, Type[] parametersTypes)
    {
        bool hasParams = (parametersTypes.Length > 0);
        if (!hasParams)
            return returnType.FullName;
        int i;
        StringBuilder sb = new StringBuilder();
        for (i = 0; i < parametersTypes.Length; i++)
        {
            Type parmType = parametersTypes[i];
            if (i == 0)
                sb.Append(returnType.FullName);
            sb.Append(parmType.FullName);

        }
        return sb.ToString();

    }

}

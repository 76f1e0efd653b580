/*
 * Builds types at run time inside one in-memory, run-only dynamic assembly and module that the
 * constructor creates. GetDelegateType emits a delegate type for a given return type and parameter
 * list. It caches that type in a Hashtable keyed by those types, so a repeated signature reuses
 * the first emitted type. CreateInvoker emits a fresh class on each call. That class holds a
 * DynamicMethod and a delegate Type and has a method that turns a target object into a delegate
 * through DynamicMethod.CreateDelegate. NameHolder is a plain mutable wrapper around one string.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Collections;

internal sealed class DynamicTypeFactory
{
    ModuleBuilder moduleBuilder;

    /// <summary>
    /// Maps the signature keys built by GetHashKey to emitted delegate types; this class only adds
    /// entries, so the cache lasts as long as the factory.
    /// </summary>
    Hashtable delegateDictionary = new Hashtable();

    /// <summary>
    /// Taken from the assembly after the module builder is defined, so it refers to the same module
    /// the builders emit into.
    /// </summary>
    public Module DynamicModule;

    public DynamicTypeFactory()
    {
        // A new GUID string names both the assembly and its module, so each factory instance gets
        // its own assembly name.
        Guid guid = Guid.NewGuid();
        string ar = guid.ToString();

        AssemblyName an = new AssemblyName(ar);
        an.Version = new Version(1, 0, 0, 0);
        // Run access means the assembly can be executed but not saved to disk.
        AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(
            an, AssemblyBuilderAccess.Run);

        moduleBuilder = assemblyBuilder.DefineDynamicModule(ar, false);

        var assemblies = moduleBuilder.Assembly.GetModules();
        DynamicModule = assemblies[0];
    }

    /// <summary>
    /// Returns the cached type when the same return type and parameter types were seen before;
    /// otherwise it emits a new type under typeName and caches it. typeName is not part of the key,
    /// so a later call with another name but the same signature gets the type created under the
    /// first name.
    /// </summary>
    internal Type GetDelegateType(string typeName, Type delegateType, Type[] parameterTypesOfDelegate)
    {
        string hashKey = GetHashKey(delegateType, parameterTypesOfDelegate);

        Type valType = (Type)delegateDictionary[hashKey];
        if (valType == null)
        {
            valType = this.createTypeForDelegate(typeName, delegateType, parameterTypesOfDelegate);
            delegateDictionary[hashKey] = valType;
        }

        return valType;
    }

    /// <summary>
    /// Defines a new public sealed class named by a fresh GUID, so invokers are never shared. Its
    /// constructor takes (DynamicMethod, Type), and its one method, named after delegateInfo.Name,
    /// takes a target and returns delegateInfo.CreateDelegate(delegateType, target). The instance
    /// is returned already constructed with both values.
    /// </summary>
    internal object CreateInvoker(DynamicMethod delegateInfo, Type delegateType)
    {
        Guid guid = Guid.NewGuid();
        string typeName = guid.ToString();

        TypeBuilder typeBuilder = moduleBuilder.DefineType(typeName,
                                                           TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.AutoClass,
                                                           typeof(object));

        // Field names are the first four and the next four characters of the GUID type name.
        FieldBuilder delegateInfoField = typeBuilder.DefineField(typeName.Substring(0, 4),
                                                                 typeof(DynamicMethod), FieldAttributes.Private);
        FieldBuilder delegateTypeField = typeBuilder.DefineField(typeName.Substring(4, 4),
                                                                 typeof(Type), FieldAttributes.Private);

        ConstructorBuilder defineConstructor = typeBuilder.DefineConstructor(MethodAttributes.Public |
            MethodAttributes.HideBySig, CallingConventions.Standard, new Type[] { typeof(DynamicMethod), typeof(Type) });

        ConstructorInfo objectConstructor = typeof(object).GetConstructor(BindingFlags.Public |
            BindingFlags.NonPublic | BindingFlags.Instance,
            null, new Type[0], null);

        ILGenerator constructorIL = defineConstructor.GetILGenerator();

        // The emitted constructor first calls object's constructor on this, then stores argument 1
        // in the DynamicMethod field and argument 2 in the Type field.
        constructorIL.Emit(OpCodes.Ldarg_0);
        constructorIL.Emit(OpCodes.Call, objectConstructor);
        constructorIL.Emit(OpCodes.Ldarg_0);
        constructorIL.Emit(OpCodes.Ldarg_1);
        constructorIL.Emit(OpCodes.Stfld, delegateInfoField);
        constructorIL.Emit(OpCodes.Ldarg_0);
        constructorIL.Emit(OpCodes.Ldarg_2);
        constructorIL.Emit(OpCodes.Stfld, delegateTypeField);
        constructorIL.Emit(OpCodes.Ret);

        ILGenerator ilGenerator = typeBuilder.DefineMethod(delegateInfo.Name,
            MethodAttributes.Public | MethodAttributes.HideBySig, typeof(Delegate),
            new Type[] { typeof(object) }).GetILGenerator();

        // Selects the CreateDelegate(Type, object) overload, which binds the new delegate to a
        // target instance.
        MethodInfo createDelegateMethod = typeof(DynamicMethod).GetMethod("CreateDelegate",
            BindingFlags.Public |
            BindingFlags.NonPublic |
            BindingFlags.Instance,
            null,
            new Type[] { typeof(Type), typeof(object) },
            null);

        // Pushes the stored DynamicMethod, the stored Type and the method's object argument, calls
        // CreateDelegate and returns its result.
        ilGenerator.Emit(OpCodes.Ldarg_0);
        ilGenerator.Emit(OpCodes.Ldfld, delegateInfoField);
        ilGenerator.Emit(OpCodes.Ldarg_0);
        ilGenerator.Emit(OpCodes.Ldfld, delegateTypeField);
        ilGenerator.Emit(OpCodes.Ldarg_1);
        ilGenerator.Emit(OpCodes.Callvirt, createDelegateMethod);
        ilGenerator.Emit(OpCodes.Ret);

        // CreateType finalizes the TypeBuilder; Activator then runs the emitted constructor with
        // the two values to store.
        return Activator.CreateInstance(typeBuilder.CreateType(), new object[] { delegateInfo, delegateType });
    }

    /// <summary>
    /// Emits a sealed MulticastDelegate subclass whose (object, IntPtr) constructor and Invoke
    /// method are flagged Runtime and Managed, so the runtime supplies their bodies and no IL is
    /// needed. Invoke returns delegateType and takes parameterTypesOfDelegate.
    /// </summary>
    private Type createTypeForDelegate(string typeName, Type delegateType, Type[] parameterTypesOfDelegate)
    {
        TypeBuilder typeBuilder = moduleBuilder.DefineType(
            typeName,
            TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.AutoClass,
            typeof(MulticastDelegate));

        typeBuilder.DefineConstructor(
           MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.RTSpecialName,
           CallingConventions.Standard,
           new Type[] { typeof(object), typeof(IntPtr) }
           ).SetImplementationFlags(MethodImplAttributes.Managed | MethodImplAttributes.Runtime);

        typeBuilder.DefineMethod(
            "Invoke",
            MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.NewSlot,
            delegateType,
            parameterTypesOfDelegate
            ).SetImplementationFlags(MethodImplAttributes.Managed | MethodImplAttributes.Runtime);

        return typeBuilder.CreateType();
    }

    /// <summary>
    /// Concatenates full names with no separator, and with no parameters the key is just the return
    /// type's full name. For example, a System.Int32 return with one System.String parameter gives
    /// "System.Int32System.String".
    /// </summary>
    private static string GetHashKey(Type delegateType, Type[] parameterTypesOfDelegate)
    {
        string fullName = delegateType.FullName;
        if (parameterTypesOfDelegate.Length > 0)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(delegateType.FullName);
            foreach (Type type in parameterTypesOfDelegate)
            {
                sb.Append(type.FullName);
            }
            fullName = sb.ToString();
        }

        return fullName;
    }
}

internal class NameHolder
{
    private string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public NameHolder(string name)
    {
        this.name = name;
    }
}

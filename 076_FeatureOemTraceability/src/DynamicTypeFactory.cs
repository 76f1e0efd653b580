/*
 * Builds types at run time in a private, in-memory dynamic assembly. It makes two kinds of type:
 * delegate types for a given return type and parameter list, and small invoker classes that turn a
 * DynamicMethod into a bound delegate. The constructor creates the assembly and its single module,
 * and GetOrCreateType and CreateDynamicInvoker both define their types in that module.
 * GetOrCreateType looks up a cache keyed by GetKey and only calls CreateDelegateType on a miss, so
 * each signature yields one delegate type per factory. TextHolder is a plain mutable wrapper
 * around one string.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

/// <summary>
/// Class holding a text value.
/// </summary>
internal class TextHolder
{
    private string _Name;

    /// <summary>
    /// Constructor
    /// </summary>
    public TextHolder(string Name)
    {
        _Name = Name;
    }
    
    /// <summary>
    /// Text held by the instance
    /// </summary>
    public string Text
    {
        get
        {
            return _Name;
        }
        set
        {
            _Name = value;
        }
    }
}


internal sealed class DynamicTypeFactory
{
    private ModuleBuilder _mBldr;

    /// <summary>
    /// Cache of created delegate types, keyed by the string from GetKey; values are stored untyped
    /// and cast back to Type on lookup.
    /// </summary>
    private Hashtable _delegates;

    /// <summary>
    /// Set by the constructor to the module of the dynamic assembly, which is the same module
    /// _mBldr defines types into.
    /// </summary>
    public Module MainModule;

    public DynamicTypeFactory()
    {
        _delegates = new Hashtable();

        //
        // Define Assembly and Get Main Module
        //
         string name;
         AssemblyName assemblyName;
         AssemblyBuilder assemblyBuilder;

        // A fresh GUID names both the assembly and the module, so every factory instance gets its
        // own assembly and its type names cannot clash with another factory's; Run access keeps
        // the assembly in memory only, so it cannot be saved.
        Guid _Guid = Guid.NewGuid();
        name = _Guid.ToString();
        assemblyName = new AssemblyName(name);
        assemblyName.Version = new Version(1, 0, 0, 0);
        
        assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
        _mBldr = assemblyBuilder.DefineDynamicModule(name, false);

        Module[] modules = _mBldr.Assembly.GetModules();

        // The assembly holds only the module defined just above, so the first entry is that
        // module.
        MainModule = modules[0];
    }

    /// <summary>
    /// Create Dynamic Delegate. If already retrieved prevoiusly return from cache.
    /// </summary>
    internal Type GetOrCreateType(string typeName, Type ret, Type[] SigType)
    {
        // The key ignores typeName, so a later request with the same return and parameter types
        // but another name returns the type created under the first name.
        string hashKey = GetKey(ret, SigType);
        Type delType = (Type)_delegates[hashKey];
        if (delType != null)
            return delType;

        delType = CreateDelegateType(typeName, ret, SigType);
        _delegates[hashKey] = delType;

        return delType;
    }

    /// <summary>
    /// Create Invoker Type Instance
    /// </summary>
    internal object CreateDynamicInvoker(
        DynamicMethod dynMethod, Type delegateType)
    {
        // A new GUID string names the proxy type, and its first eight characters also name the two
        // fields: characters 0 to 3 for the method field and 4 to 7 for the type field.
        string typeName = Guid.NewGuid().ToString();

        // Define a sealed public class as a proxy to the given delegateType parameter.
        TypeBuilder tb = _mBldr.DefineType(
            typeName,
            TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.AutoClass,
            typeof(object));

        // Define a private instance field for the dynamic method.
        FieldBuilder fbMth = tb.DefineField(typeName.Substring(0, 4),
            typeof(DynamicMethod), FieldAttributes.Private);

        // Define a private instance field for the delegate type.
        FieldBuilder fbDel = tb.DefineField(typeName.Substring(4, 4),
            typeof(Type), FieldAttributes.Private);

        // The parameterless object constructor, which the emitted constructor calls first so the
        // base part of the instance is initialised before the fields are stored.
        ConstructorInfo Constr = 
            typeof(object).GetConstructor(
            BindingFlags.NonPublic | 
            BindingFlags.Public |
            BindingFlags.Instance,
            null, 
            new Type[0], 
            null);

        // Define a constructor that takes DynamicMethod and Type args
        ConstructorBuilder cb =
            tb.DefineConstructor(MethodAttributes.FamANDAssem |
            MethodAttributes.Family |
            MethodAttributes.HideBySig,
            System.Reflection.CallingConventions.Standard,
            new Type[] { typeof(DynamicMethod), typeof(Type) });

        // Emitted body amounts to: call base(); this.methodField = arg1; this.typeField = arg2;
        // with arg0 being the instance under construction.
        ILGenerator ctorIL = cb.GetILGenerator();
        ctorIL.Emit(OpCodes.Ldarg_0);
        ctorIL.Emit(OpCodes.Call, Constr);
        ctorIL.Emit(OpCodes.Ldarg_0);
        ctorIL.Emit(OpCodes.Ldarg_1);
        ctorIL.Emit(OpCodes.Stfld, fbMth);
        ctorIL.Emit(OpCodes.Ldarg_0);
        ctorIL.Emit(OpCodes.Ldarg_2);
        ctorIL.Emit(OpCodes.Stfld, fbDel);
        ctorIL.Emit(OpCodes.Ret);

        // Get a ILGenerator and emit a body for the InvokeType method.
        ILGenerator invokeIL = tb.DefineMethod(
            dynMethod.Name,
            MethodAttributes.FamANDAssem |
            MethodAttributes.Family |
            MethodAttributes.HideBySig,
            typeof(Delegate),
            new Type[] { typeof(object) }).GetILGenerator();

        // The generated method is public, because FamANDAssem (2) plus Family (4) equals Public
        // (6). It pushes the stored DynamicMethod, the stored delegate Type and its own object
        // argument in the order CreateDelegate expects.
        invokeIL.Emit(OpCodes.Ldarg_0);
        invokeIL.Emit(OpCodes.Ldfld, fbMth);
        invokeIL.Emit(OpCodes.Ldarg_0);
        invokeIL.Emit(OpCodes.Ldfld, fbDel);
        invokeIL.Emit(OpCodes.Ldarg_1);

        // The CreateDelegate(Type, object) overload binds the delegate to the given object as its
        // first argument, so each call returns a new delegate of the stored type closed over that
        // object.
        MethodInfo m = typeof(DynamicMethod).GetMethod("CreateDelegate",
            BindingFlags.NonPublic |  
            BindingFlags.Public | 
            BindingFlags.Instance, null,
            new Type[] { typeof(Type), typeof(object) },
            null);

        invokeIL.Emit(OpCodes.Callvirt, m);
        invokeIL.Emit(OpCodes.Ret);

        // Create the type and return an instance
        return Activator.CreateInstance(tb.CreateType(),
            new object[] { dynMethod, delegateType });
    }


    /// <summary>
    /// Defines a sealed class deriving from MulticastDelegate, with the (object, IntPtr)
    /// constructor and an Invoke method of the requested signature, and gives neither an IL body.
    /// CodeTypeMask has the same value (3) as Runtime, so the runtime supplies both
    /// implementations. VtableLayoutMask has the same value as NewSlot, so Invoke gets a new
    /// virtual slot.
    /// </summary>
    private Type CreateDelegateType(string typeName,
        Type returnType, Type[] sigTypes)
    {
        // Define the type for the delegate.
        TypeBuilder tb = _mBldr.DefineType(
            typeName,
            TypeAttributes.Public | TypeAttributes.Sealed |
            TypeAttributes.AutoClass,
            typeof(MulticastDelegate));

        // Define constructor
        tb.DefineConstructor(
                   MethodAttributes.FamANDAssem | MethodAttributes.Family |
                   MethodAttributes.HideBySig | MethodAttributes.RTSpecialName,
                   CallingConventions.Standard,
                   new Type[] { typeof(object), typeof(IntPtr) }).SetImplementationFlags( MethodImplAttributes.CodeTypeMask );

        // Define methodImplementation
        tb.DefineMethod(
            "Invoke",
            MethodAttributes.FamANDAssem | MethodAttributes.Family |
            MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.VtableLayoutMask,
            returnType, sigTypes).SetImplementationFlags( MethodImplAttributes.CodeTypeMask );

        return tb.CreateType();
    }

    /// <summary>
    /// Concatenates FullName of the return type and then of each parameter type with no separator;
    /// for example int(string) gives "System.Int32System.String". With no parameters the result is
    /// the return type's FullName, exactly what the loop would also produce, and a null sigTypes
    /// throws at the Length check.
    /// </summary>
    private static string GetKey(Type ret, Type[] sigTypes)
    {
        if(sigTypes.Length == 0)
        {
            return ret.FullName;
        }
        StringBuilder str = new StringBuilder();

        //
        // Append Return Type
        //
        str.Append(ret.FullName);

        for (int i = 0; i < sigTypes.Length; ++i )
        {
            Type t = sigTypes[i];
            str.Append(t.FullName);
        }

        return str.ToString();
    }
}

using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

/// <summary>
/// Exposes the functionality to compile dynamic methods.
/// </summary>
internal sealed class DynamicTypeFactory
{
    private ModuleBuilder mb;
    private Hashtable baseTypesHash;

    /// <summary>
    /// Module of the dynamic assembly
    /// </summary>
    public Module DynamicModule;

    /// CTor. Creates the dynamic assembly and its module
    public DynamicTypeFactory()
    {
        AssemblyName asmName = new AssemblyName(Guid.NewGuid().ToString());

        asmName.Version = new Version(1, 0, 0, 0);

        AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(asmName, AssemblyBuilderAccess.Run);

        this.mb = ab.DefineDynamicModule(asmName.Name, false);

        baseTypesHash = new Hashtable(); 

        Module[] modules = ab.GetModules();

        // we need to get the module which will be used for the dynamic creation of the object
        // In the Module[] you have to use the index 0, because it has always a length of 1 (in opposite to Assembly.GetModules())
        this.DynamicModule = modules[0]; 
    }

    internal Type GetOrCreateDelegateType(string fullName, Type returnType, Type[] constructorParameters)
    {
        string normalizedName = NormalizeDelegateName(returnType, constructorParameters);

        //ok, first we check, if we already have a delegate type with this signature
        Type delegateType = (Type)baseTypesHash[normalizedName];

        //if it's null, it doesn't exist yet
        //so now we compile it a tell the baseTypesHash, that we did that already
        if (delegateType == null)
        {
            delegateType = CompileDelegateType(fullName, returnType, constructorParameters);  //here the compilation takes place!!

            // almost done, now we need to fill our HashTable so we know next time that this type already exists
            baseTypesHash[normalizedName] = delegateType; //now it exists! next time it will be found!
        }

        return delegateType;
    }

    /// <summary>
    /// Creates an object holding the dynamic method and the delegate type; its method named after
    /// the dynamic method returns a delegate bound to the given target.
    /// </summary>
    /// <param name="dm"></param>
    /// <param name="methodType"></param>
    /// <returns></returns>
    internal object CreateInvokerInstance(DynamicMethod dm, Type methodType)
    {
        string guidName = Guid.NewGuid().ToString();
        TypeBuilder wrapper = mb.DefineType(guidName, TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.Class | TypeAttributes.AutoClass, typeof(object));

        // Fields receiving the dynamic method and the delegate type
        FieldBuilder methodField = wrapper.DefineField(guidName.Substring(0, 4), typeof(DynamicMethod), FieldAttributes.Private);
        FieldBuilder typeField = wrapper.DefineField(guidName.Substring(4, 4), typeof(Type), FieldAttributes.Private);

        // Constructor storing both arguments
        ConstructorBuilder ctor = wrapper.DefineConstructor(MethodAttributes.Public | MethodAttributes.HideBySig, CallingConventions.Standard, new Type[] { typeof(DynamicMethod), typeof(Type) });
        ConstructorInfo objctor = typeof(object).GetConstructor(
                       BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                       null, new Type[0], null);
        ILGenerator filer = ctor.GetILGenerator();

        filer.Emit(OpCodes.Ldarg_0);
        filer.Emit(OpCodes.Call, objctor);
        filer.Emit(OpCodes.Ldarg_0);
        filer.Emit(OpCodes.Ldarg_1);
        filer.Emit(OpCodes.Stfld, methodField);
        filer.Emit(OpCodes.Ldarg_0);
        filer.Emit(OpCodes.Ldarg_2);
        filer.Emit(OpCodes.Stfld, typeField);
        filer.Emit(OpCodes.Ret);

        // Method creating the delegate for the given target
        ILGenerator method = wrapper.DefineMethod(dm.Name, MethodAttributes.Public | MethodAttributes.HideBySig, typeof(Delegate), new Type[] { typeof(object) }).GetILGenerator();
        MethodInfo callee = typeof(DynamicMethod).GetMethod("CreateDelegate",
                       BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                       null, new Type[] { typeof(Type), typeof(object) }, null);

        method.Emit(OpCodes.Ldarg_0);
        method.Emit(OpCodes.Ldfld, methodField);
        method.Emit(OpCodes.Ldarg_0);
        method.Emit(OpCodes.Ldfld, typeField);
        method.Emit(OpCodes.Ldarg_1);
        method.Emit(OpCodes.Callvirt, callee);
        method.Emit(OpCodes.Ret);

        return Activator.CreateInstance(wrapper.CreateType(), new object[] { dm, methodType });
    }

    private Type CompileDelegateType(string name, Type returnType, Type[] constructorParameters)
    {
        TypeBuilder builder = mb.DefineType(name, TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.Class | TypeAttributes.AutoClass, typeof(MulticastDelegate));

        // ... and now we don't forget to add our two methods
        //
        // we need two methods:
        // 1st: Invoke => this is the method Delegate.DynamicInvoke will call to do the real job
        // 2nd: a Constructor => this is called to create an instance of our for us necessary delegate

        builder.DefineMethod("Invoke", MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.NewSlot | MethodAttributes.Virtual, returnType, constructorParameters).SetImplementationFlags(MethodImplAttributes.Runtime | MethodImplAttributes.Managed);
        builder.DefineConstructor(MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.RTSpecialName, CallingConventions.Standard, new Type[] { typeof(object), typeof(IntPtr) }).SetImplementationFlags(MethodImplAttributes.Runtime | MethodImplAttributes.Managed);


        // we're done - let the TypeBuilder to its job and its result will be our new constructed type inside the assembly
        return builder.CreateType();
    }

    private static string NormalizeDelegateName(Type returnType, Type[] constructorParameters)
    {
        string normalizedName = returnType.FullName;
        if (constructorParameters.Length > 0)
        {
            StringBuilder normalizedNameBuilder = new StringBuilder();
            normalizedNameBuilder.Append(returnType.FullName);

            for (int i = 0; i < constructorParameters.Length; i++)
            {
                normalizedNameBuilder.Append(constructorParameters[i].FullName);
            }
            normalizedName = normalizedNameBuilder.ToString(); //this is our key name in the HashTable
        }

        return normalizedName;
    }
}

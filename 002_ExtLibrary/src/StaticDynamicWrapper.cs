using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;


namespace ExtLibrary
{
/// <summary>
/// DynamicWrapper used within XAML to provide binding to static enum fields
/// </summary>
public class StaticDynamicWrapper : DynamicObject
{
    /// <summary>
    /// FlattenHierarchy lets public static members declared on base types resolve too.
    /// </summary>
    const BindingFlags flags = BindingFlags.Public | BindingFlags.Static |
                               BindingFlags.FlattenHierarchy;
    private readonly Type type;

    /// <summary>
    /// Initializes a new instance of the <see cref="StaticDynamicWrapper"/> class.
    /// </summary>
    /// <param name="type">The type of the items in static fields/properties.</param>
    public StaticDynamicWrapper(Type type)
    {
        this.type = type;
    }

    /// <summary>
    /// Gets the value of a public static field or property of the wrapped type.
    /// </summary>
    /// <param name="binder">Provides the name of the member to get.</param>
    /// <param name="result">The value of the member.</param>
    /// <returns>
    /// true if a matching field or property was found; otherwise, false.
    /// </returns>
    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
        // Methods and events with this name are ignored; only the first property or field found is
        // used.
        MemberInfo member = type.GetMember(binder.Name, flags).Where(
            m => m.MemberType == MemberTypes.Property ||
                 m.MemberType == MemberTypes.Field).FirstOrDefault();

        if (member == null)
        {
            result = null;
            // Returning false hands the failure to the runtime binder, which usually throws for an
            // unknown member.
            return false;
        }

        switch (member.MemberType)
        {
            case MemberTypes.Field:
                // Static members are read with a null target.
                result = ((FieldInfo)member).GetValue(null);
                break;
            case MemberTypes.Property:
                // The null index list means only non-indexed properties can be read.
                result = ((PropertyInfo)member).GetValue(null, null);
                break;
            default:
                result = null;
                break;
        }

        // Returns true even when the member's value is null, so a null result still counts as a
        // successful lookup.
        return true;
    }

    /// <summary>
    /// Provides the implementation for operations that invoke a member. Classes derived from the <see cref="T:System.Dynamic.DynamicObject"/> class can override this method to specify dynamic behavior for operations such as calling a method.
    /// </summary>
    /// <param name="binder">Provides information about the dynamic operation. The binder.Name property provides the name of the member on which the dynamic operation is performed. For example, for the statement sampleObject.SampleMethod(100), where sampleObject is an instance of the class derived from the <see cref="T:System.Dynamic.DynamicObject"/> class, binder.Name returns "SampleMethod". The binder.IgnoreCase property specifies whether the member name is case-sensitive.</param>
    /// <param name="args">The arguments that are passed to the object member during the invoke operation. For example, for the statement sampleObject.SampleMethod(100), where sampleObject is derived from the <see cref="T:System.Dynamic.DynamicObject"/> class, <paramref name="args[0]"/> is equal to 100.</param>
    /// <param name="result">The result of the member invocation.</param>
    /// <returns>
    /// true if the operation is successful; otherwise, false. If this method returns false, the run-time binder of the language determines the behavior. (In most cases, a language-specific run-time exception is thrown).
    /// </returns>
    public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
    {
        // GetMethod by name alone throws AmbiguousMatchException when the type has overloads of
        // that name.
        MethodInfo method = type.GetMethod(binder.Name, flags);

        if (method == null)
        {
            result = null;
            return false;
        }
        // Arguments are passed as given, so their count and types must match the method's
        // parameters. Exceptions thrown by the method arrive wrapped in TargetInvocationException.
        result = method.Invoke(null, args);
        return true;
    }

      }
}

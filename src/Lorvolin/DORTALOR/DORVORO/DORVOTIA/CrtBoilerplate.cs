// The C runtime's start-up and exception machinery that Module1.cs names (C++/CLI module support).
// The application never runs it; these bare declarations only let Module1.cs compile as written.
namespace vc_attributes
{
    /// <summary>
    /// The members take the implicit values 0, 1 and 2, so default(YesNoMaybe) is No.
    /// </summary>
    internal enum YesNoMaybe { No, Yes, Maybe }
    /// <summary>
    /// The implicit values run from 0 to 3, so ReadWrite (3) equals Read | Write only as a number,
    /// because the enum carries no Flags attribute.
    /// </summary>
    internal enum AccessType { NoAccess, Read, Write, ReadWrite }
}

namespace CrtImplementationDetails
{
    /// <summary>
    /// Uninitialized is the only member and has the value 0, so any default-initialized State is
    /// Uninitialized.
    /// </summary>
    internal struct Progress { internal enum State { Uninitialized } }
    internal struct LanguageSupport { }
    internal struct ActivationContext { }
    /// <summary>
    /// ThisModule is a class, unlike the structs around it, so its default value is null rather
    /// than an empty instance.
    /// </summary>
    internal class ThisModule { }
}

namespace a
{
    /// <summary>
    /// The fixed buffer embeds 32 signed bytes inline, so sizeof(dg) is 32 and text can be read
    /// only through a pointer in unsafe code.
    /// </summary>
    internal struct m { } internal struct cm { } internal unsafe struct dg { internal fixed sbyte text[32]; }
    internal struct dk { } internal struct dl { } internal struct dm { } internal struct dn { } internal struct dp { }
    internal struct dq { } internal struct dr { } internal struct ds { } internal struct dt { } internal struct du { }
    internal struct dv { } internal struct dw { } internal struct dx { } internal struct dy { } internal struct dz { }
    internal struct ea { } internal struct eb { } internal struct ec { } internal struct ed { } internal struct ef { }
    internal struct eg { } internal struct eh { } internal struct ei { } internal struct ej { } internal struct ek { }
    internal struct el { } internal struct eq { } internal struct er { }
}

/// <summary>
/// These fieldless structs still take one byte each, so sizeof gives 1 for any of them.
/// </summary>
internal struct GcRoot { }
internal struct _TypeDescriptor { }
internal struct VirtualFunctionTable { }
internal struct type_info { }
internal struct __type_info_node { }
internal struct _tiddata { }
internal struct EHExceptionRecord { }
internal struct FrameInfo { }
internal struct PMD { }
internal struct _s__RTTICompleteObjectLocator { }
internal struct _s__RTTIClassHierarchyDescriptor { }
internal struct _s__RTTIBaseClassDescriptor2 { }

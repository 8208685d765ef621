/*
 * Declares one four-byte struct per wrapper type, each holding a single private int, so each
 * pointer type stays distinct even though all the structs share one layout. Each MoveAssign copies
 * the int into target and then zeroes source.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout with Size = 4 fixes the struct at exactly the size of its one int field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct FormTemplateHandle
{
    private int value;

    public static unsafe void MoveAssign(FormTemplateHandle* target, FormTemplateHandle* source)
    {
        // A null target makes the call do nothing and leaves source untouched. Source is
        // dereferenced without a check, so it must be non-null whenever target is.
        if (target != null)
        {
            target->value = source->value;
            // Because the zeroing runs after the copy, passing the same pointer for both leaves
            // its value at 0. With distinct pointers, a source holding 7 leaves target at 7 and
            // source at 0.
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct DocumentHandle
{
    private int value;

    public static unsafe void MoveAssign(DocumentHandle* target, DocumentHandle* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct SectionHandle
{
    private int value;

    public static unsafe void MoveAssign(SectionHandle* target, SectionHandle* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct CatalogueHandle
{
    private int value;

    public static unsafe void MoveAssign(CatalogueHandle* target, CatalogueHandle* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct OpticalSystemHandle
{
    private int value;

    public static unsafe void MoveAssign(OpticalSystemHandle* target, OpticalSystemHandle* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct OpticalSystemsHandle
{
    private int value;

    public static unsafe void MoveAssign(OpticalSystemsHandle* target, OpticalSystemsHandle* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct DocInsertDialogHandle
{
    private int value;

    public static unsafe void MoveAssign(DocInsertDialogHandle* target, DocInsertDialogHandle* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct ApplicationHandle
{
    private int value;

    public static unsafe void MoveAssign(ApplicationHandle* target, ApplicationHandle* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

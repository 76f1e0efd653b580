/*
 * Builds an array type's name by adding a rank suffix to the element name from the base TypeName.
 * Both FullName and AssemblyQualifiedName use this suffix, and the qualified form then adds
 * further text.
 */
using System.Text;

internal sealed class ArrayTypeName : TypeName
{
    private int rank;

    public int Rank
    {
        get
        {
            return rank;
        }
    }

    public override TypeKind Kind => TypeKind.Array;

    public override string FullName => base.FullName + FormatRank();

    public override string AssemblyQualifiedName => base.FullName + FormatRank() + StringResources.ij("", 58670) + TypeNameFormat.os;

    public ArrayTypeName(ModuleScope scope, int rank)
        : base(scope)
    {
        this.rank = rank;
    }

    private string FormatRank()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(StringResources.ij("", 57849));
        int num = 0;
        while (num < rank)
        {
            // Separators go only between dimensions, so rank 3 adds two separators and rank 1 or 0
            // adds none, between the fixed opening and closing parts.
            if (num < rank - 1)
            {
                stringBuilder.Append(StringResources.ij("", 63338));
            }
            num++;
        }
        stringBuilder.Append(StringResources.ij("", 59256));
        return stringBuilder.ToString();
    }
}

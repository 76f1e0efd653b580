/*
 * Models an array type of a given rank over an element type; Name and FullName both add a
 * rank-dependent suffix to the base name.
 */
using System.Text;

internal sealed class ArrayDimension : TypeSymbol
{
   public override DeviceState Kind
   {
      get => DeviceState.Array;
   }

   public ArrayDimension(ElementType elementType, int rank) : base(elementType)
   {
      this.rank = rank;
   }

   public override string Name
   {
      get => base.Name + BuildSuffix();
   }

   public override string FullName
   {
      // Starts from base.Name, not base.FullName, then appends the suffix, a decoded piece and
      // Markers.Tail.
      get => base.Name + BuildSuffix() + StringTable2.Decode("", 58670) + Markers.Tail;
   }

   private string BuildSuffix()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append(StringTable2.Decode("", 57849));
      for (int index = 0; index < rank; index++)
      {
         // The separator is added rank minus one times, so rank 3 gives two and rank 0 or 1 gives
         // none.
         if (index < rank - 1)
            builder.Append(StringTable2.Decode("", 63338));
      }
      builder.Append(StringTable2.Decode("", 59256));
      return builder.ToString();
   }

   public int Rank => rank;
   private int rank;
}

using WelviTix;

/// <summary>
/// The native core's functions; this part holds the key comparators of the engine's maps.
/// </summary>
internal static unsafe partial class Module1
{
   /// <summary> Orders routing action parameter names: ordinal less-than. </summary>
   internal static bool cyr(string left, string right)
   {
      return string.CompareOrdinal(left, right) < 0;
   }

   /// <summary> The hash traits' int comparator: less-than-or-equal. </summary>
   internal static bool IntLessEqual(int left, int right)
   {
      return left <= right;
   }

   /// <summary> Orders routing caption types by their value. </summary>
   internal static bool less(RoutingCaptionType left, RoutingCaptionType right)
   {
      return left < right;
   }
}

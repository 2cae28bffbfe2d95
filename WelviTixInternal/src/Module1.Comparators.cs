using WelviTix;

/// <summary>
/// The native core's functions; this part holds the key comparators of the engine's maps.
/// </summary>
internal static unsafe partial class Module1
{
   /// <summary> Orders routing action parameter names: ordinal less-than. </summary>
   internal static bool StringOrdinalLess(string left, string right)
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

   /// <summary> The Context hash map's comparator: not less-than, over user, language and session. </summary>
   internal static bool ContextNotLessThan(Context left, Context right)
   {
      int order = left.UserId != right.UserId ? left.UserId.CompareTo(right.UserId)
         : left.LanguageId != right.LanguageId ? left.LanguageId.CompareTo(right.LanguageId)
         : string.CompareOrdinal(left.SessionId, right.SessionId);
      return order >= 0;
   }
}

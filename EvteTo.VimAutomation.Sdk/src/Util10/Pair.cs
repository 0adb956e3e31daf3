/*
 * Holds two values; the constructor sets both, and either can be replaced later through its
 * setter.
 */
namespace EvteTo.VimAutomation.Sdk.Util10
{
   /// <summary>
   /// Two values kept together.
   /// </summary>
   public class Pair<TLeft, TRight>
   {
      public Pair(TLeft left, TRight right)
      {
         Left = left;
         Right = right;
      }

      public TLeft Left { get; set; }

      public TRight Right { get; set; }
   }
}

/*
 * Subtitle entry with an index, a from and to position and its text, fixed once constructed;
 * Length is derived, so from 1500 to 4000 gives 2500.
 */
namespace Sollemex.Utils
{
   public class SubtitleCB
   {
      private static SubtitleCB _blank;
      /// <summary>
      /// Created on first read, after which the same instance is returned each time.
      /// </summary>
      public static SubtitleCB Blank
      {
         get { return _blank ?? (_blank = new SubtitleCB(0, 0, 0, string.Empty)); }
      }

      public int Index { get; private set; }
      public int Length { get; private set; }
      public int From { get; private set; }
      public int To { get; private set; }
      public string Text { get; private set; }
      public SubtitleCB(int index, int from, int to, string text)
      {
         Index = index;
         From = @from;
         To = to;
         Length = to - from;
         Text = text;
      }
   }
}

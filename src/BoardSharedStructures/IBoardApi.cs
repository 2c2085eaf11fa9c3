/*
 * Holds small shared helpers and defaults: a numeric reading of a board data-view value, fixed
 * screen and cart identifiers, default names and item size, and a generator of the first unused
 * numbered name.
 */
using System;
using System.Collections.Generic;

namespace BoardSharedStructures
{
    public static class IBoardDataViewValueExtension
    {
        public static double GetNumericValue(this IBoardDataViewValue boardvalue)
        {
            // Stays 0 when OriginalValue is null; otherwise the text form is parsed, and whatever
            // BoardTryParseNumber writes to ret is returned whether or not it reports success.
            double ret = 0;
            if (boardvalue.OriginalValue != null)
            {               
                boardvalue.OriginalValue.ToString().BoardTryParseNumber(out ret);
            }
            return ret;
        }
    }
    public class ScreenConstants
    {
        public const string DEFAULT_BLACKBOARD_SCREEN_NAME = "PinBoard";
        public static Guid DEFAULT_BLACKBOARD_SCREEN_ID = new Guid("7AC1E357-FAA7-4CFD-ACDA-29E804BCFF57");
    }
    public class CartConstants
    {
        public static Guid DEFAULT_MY_DESKTOPS_ID = new Guid("24E9B671-FA3C-43FB-BA25-516754ECE980");
        public static string DEFAULT_MY_DESKTOPS_NAME = "My PinBoards";
        public static string DEFAULT_MY_DESKTOP_NAME = "My PinBoard";
        public static string DEFAULT_MINISCREEN_NAME = "SmartView";
        public static string DEFAULT_GROUPS_NAME = "Groups";
        public static int DEFAULT_ITEM_WIDTH=600;
        public static int DEFAULT_ITEM_HEIGHT=400;
    }

    public class NextCounterOfWords
    {
        public static string GetNextCount(IList<string> words, string wordToSearch)
        {
            if (words == null || string.IsNullOrEmpty(wordToSearch)) return string.Empty;
            // Counting starts at 1 and stops at the first free name: with words
            // {"Sheet1","Sheet2"} and "Sheet" the result is "Sheet3".
            int counter = 1;
            string ret = string.Empty;
            while (true)
            {
                ret = wordToSearch + counter;
                if (!words.Contains(ret)) return ret;
                counter++;
            }
        }
    }

}

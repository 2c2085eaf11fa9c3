/*
 * Helpers for layout blocks: deciding whether a total is flattened at a given level, turning a
 * zero-based index into lowercase letters, and renaming variables inside an algorithm text while
 * leaving quoted strings and reserved function names untouched. ReplaceAlgorithmVariables relies
 * on IsReserved, which fills the shared static word list on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace BoardSilverlightSharedStructures
{
    public static class LayoutUtils
    {
        private static List<string> _reservedWords;
        public static bool ShouldFlattenTotal(IList<int> byRowIdxs, int flattenLevel, int totalEntityIdx)
        {
            // Level 0 always flattens. Otherwise only the last levelEval+1 row indices are
            // checked, from the end: with byRowIdxs [5,7,9] and flattenLevel 1, index 7 gives true
            // but 5 gives false. An empty list makes levelEval -1, so the loop never runs and the
            // result is false.
            if (flattenLevel == 0) return true;
            int levelEval = Math.Min(flattenLevel, byRowIdxs.Count - 1);
            for (int i = byRowIdxs.Count - 1; i >= 0; i--)
            {
                if (byRowIdxs[i] == totalEntityIdx) return true;
                if (levelEval == 0) return false;
                levelEval--;
            }
            return false;
        }
        
        public static string GetLetter(int value)
        {
            if (value < 0) throw new ArgumentException("(debug) GetLetter: value must be positive");
            // Works like spreadsheet column names: each pass emits one base-26 digit, and
            // letterPower grows to 26, 702 and so on until it covers dValue. For value 26, dValue
            // 27 gives remainder 0 ('A'), then 27 > 26 adds another 'A', giving "aa"; value 0
            // gives "a" and 25 gives "z".
            double dValue=value + 1; 
            int divider = 0;
            double letterPower = 0;
            var ret = new StringBuilder();
            do
            {
                double divisionByPower = (int)((dValue - letterPower - 1) / Math.Pow(26, divider));
                int remainder = (int)(divisionByPower - (int)(divisionByPower / 26) * 26);
                ret.Insert(0, (char)(remainder + 65));
                divider++;
                letterPower = 0;
                for (int i = 0; i < divider; i++)
                {
                    letterPower = (letterPower + 1) * 26;
                }
            } while (dValue > letterPower);
            return ret.ToString().ToLower();
        }
        // This function was to rename columns or rows in a block (depends on levels)
        public static string ReplaceAlgorithmVariables(string lookFor, string replaceWith, string algo, bool viceversa)
        {
            if (algo == null) return algo;

            // Text that already contains the placeholder token is returned with a note appended,
            // since that token could not be told apart from stashed strings.
            if (algo.Contains("#boardstring#"))
            {
                return algo + " --please correct by hand this block";
            }

            var stringsRegex = new Regex(@"""[^""]*""");
            var stringMatches = stringsRegex.Matches(algo);
            // Quoted strings are swapped for the placeholder first so words inside them are never
            // renamed; their matches are kept in order for restoring.
            string algoWithoutStrings = stringsRegex.Replace(algo, "#boardstring#");

            // A name is a run of lowercase ASCII letters, so digits or capitals end it: "a1"
            // yields the name "a".
            var namesRegex = new Regex("[a-z]+");
            var nameMatches = namesRegex.Matches(algoWithoutStrings);

            String[] betweenNames = namesRegex.Split(algoWithoutStrings);

            StringBuilder final = new StringBuilder();

            int piece = 0;
            foreach (Match m in nameMatches)
            {
                final.Append(betweenNames[piece++]);
                // With viceversa the two names swap: "a+b" with lookFor "a" and replaceWith "b"
                // becomes "b+a"; reserved words such as if or max stay as they are.
                if (!IsReserved(m.Value) && m.Value.Equals(lookFor))
                    final.Append(replaceWith);
                else if (!IsReserved(m.Value) && viceversa && m.Value.Equals(replaceWith))
                    final.Append(lookFor);
                else
                    final.Append(m.Value);
            }
            final.Append(betweenNames[piece]);
            var str = final.ToString();
            var replaceStrings = new Regex("#boardstring#");
            foreach (Match m in stringMatches)
            {
                // Each pass restores only the first remaining placeholder, so strings come back in
                // their original order; $ is doubled because Regex.Replace treats it as a
                // substitution marker.
                str = replaceStrings.Replace(str, m.Value.Replace("$", "$$"), 1);                
            }
            return str;
        }

        public static bool IsReserved(string literal)
        {
            if (_reservedWords == null)
            {
                _reservedWords = new List<string>
                                    {
                                        // Add reserved words that wont be replaced 
                                        "if", 
                                        "or",
                                        "ln", 
                                        "pv", 
                                        "abs",
                                        "exp", 
                                        "log", 
                                        "mod",
                                        "int", 
                                        "and", 
                                        "not", 
                                        "irr",
                                        "max", 
                                        "min", 
                                        "npv", 
                                        "odd", 
                                        "pmt",
                                        "sln", 
                                        "syd", 
                                        "var", 
                                        "vdb",
                                        "even",
                                        "rand",
                                        "sign",
                                        "sqrt",
                                        "hour",
                                        "ipmt",
                                        "nper",
                                        "ppmt",
                                        "rate",
                                        "varp",
                                        "floor",
                                        "log10",
                                        "round",                       
                                        "trunc",        
                                        "stdev",
                                        "minute",                       
                                        "stdevp",
                                        "average",
                                        "ceiling",
                                        "today",              
                                        "concatenate"
                                    };
            }
            // Match is exact and case-sensitive against the lowercase list.
            return _reservedWords.Contains(literal);
        }
    }      
}

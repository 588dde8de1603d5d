/*
 * Checks a string against the platform's forbidden file-name characters.
 */
using System;

namespace LANTETIX
{
    public class HelperFunctions
    {
        #region exportimport
        
        public static bool IsValidFileNameOrPath(string path)
        {
            char[] invalids = System.IO.Path.GetInvalidFileNameChars();
            // Separators like '/' are in that set, so strings containing them return false.
            return path.IndexOfAny(invalids) == -1;
        }
        #endregion
    }
}

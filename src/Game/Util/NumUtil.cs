/*
 * Formats numbers as text: large counts in units of ten thousand through caller-set format
 * strings, and other values with two decimals and digit grouping.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityBase;
using UnityBase.Log;


namespace Game.Util
{
    public class NumUtil
    {
        /// <summary>
        /// Both strings must be assigned before NumTextFormatWan formats a value of 10000 or more.
        /// </summary>
        public static string strFormatWan;
        public static string strFormatWan1;

        public static string NumTextFormatWan(double num)
        {
            double temp = Math.Floor(num);
            if (temp < 10000)
            {
                return temp.ToString();
            }
            // The floored value is used only for the range checks; the scaled value keeps num's
            // fraction. Example: 25000 goes to strFormatWan1 as 2.5, and exactly 100000000 still
            // uses strFormatWan1.
            if (temp > 100000000)
            {
                return String.Format(strFormatWan, num / 10000);
            }
            else
            {
                return String.Format(strFormatWan1, num / 10000);
            }
        }

        private static NumberFormatInfo nfi;
        public static string NumTextFormatFloat(double num)
        {
            if (nfi == null)
            {
                nfi = new NumberFormatInfo();
                // The other settings are the invariant defaults, so 1234.5 becomes "1,234.50".
                nfi.NumberDecimalDigits = 2;
            }
            return num.ToString("N", nfi);
        }
    }
}

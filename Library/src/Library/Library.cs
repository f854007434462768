/*
 * String, hashing, timestamp and hex helpers that work independently. The one link between them is
 * Randomize.calHex, which draws a random integer and formats it with UIMath.DecToHex.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Library
{
    public static class UI_String
    {
        public static IEnumerable<string> Split(this string str, int length)
        {
            // Yields str.Length / length whole chunks, so any remainder is dropped: "abcdefg" with
            // length 3 gives "abc" and "def". A length of 0 throws DivideByZeroException.
            return Enumerable.Range(0, str.Length / length).Select(i => str.Substring(i * length, length));
        }

        public static bool IsEmpty(this string str)
        {
            if (str.Length == 0)
                return true;
            return false;
        }

        public static string Reverse(this string str)
        {
            var stra = str.ToCharArray();
            Array.Reverse(stra);
            return new string(stra);
        }
    }

    public class Randomize
    {

        public static string calHex(int Max)
        {
            Random los = new Random();

            // Next's upper bound is exclusive, so h lies in 1..Max-1. For Max = 1000, intPower is
            // 3, and h = 255 becomes "0FF".
            int h = los.Next(1, Max);
            int intPower = Convert.ToInt32(Math.Floor(Math.Log10(Max)));

            string hOutp = UIMath.DecToHex(h, intPower);

            return hOutp;
        }
    }

    public static class UI_MD5
    {
        public static string GetMD5(this string str)
        {
            MD5 md = MD5.Create();
            byte[] h = md.ComputeHash(Encoding.UTF8.GetBytes(str));

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < h.Length; i++)
            {
                // "x2" writes each hash byte as two lowercase hex digits, so the result is 32
                // characters long.
                sb.Append(h[i].ToString("x2"));
            }

            return sb.ToString();
        }
    }

    public class TimeStamp
    {
        private DateTime _dt;

        public TimeStamp(DateTime dt)
        {
            this._dt = dt;
        }

        public TimeStamp(string dateStamp)
        {
            this._dt = Convert.ToDateTime(dateStamp);
        }

        public override string ToString()
        {
            // Produces "yyyy-MM-dd HH:mm:ss" on a 24-hour clock.
            return this.Date() + " " + this.Hour();
        }

        public string Hour()
        {
            return _dt.ToString("HH:mm:ss");
        }

        public string Date()
        {
            return _dt.ToString("yyyy-MM-dd");
        }

        public DateTime AsDate()
        {
            return _dt;
        }
    }

    public class UIMath
    {
        public static string DecToHex(int dec, int digits)
        {
            // digits is a minimum width padded with zeros, and longer values are not cut, so 4095
            // with 2 gives "FFF".
            string strD = "X" + digits.ToString();
            string h = dec.ToString(strD);

            return h;
        }

        public static long HexToDec(string hexval)
        {
            // Takes bare hex with no "0x" prefix, so "FF" gives 255. Sixteen digits with the top
            // bit set come back negative.
            return Int64.Parse(hexval, NumberStyles.HexNumber);
        }
    }
}

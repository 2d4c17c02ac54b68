/*
 * Two string helpers: one tests whether a string ends with any of several suffixes, and the other
 * returns a copy with one character replaced.
 */
using System;
using System.Windows.Forms;
using calmeno;

public static class Extensions
{
    public static bool EndsWith(this String str, String[] array)
    {
        for (int i = 0; i < array.Length; i++)
        {
            if (str.EndsWith(array[i]))
                return true;
        }
        return false;
    }

    public static string ReplaceAt(this string input, int index, char newChar)
    {
        if (input == null)
        {
            throw new ArgumentNullException("input");
        }
        char[] chars = input.ToCharArray();
        // An index outside 0 to Length-1 throws IndexOutOfRangeException here.
        chars[index] = newChar;
        return new string(chars);
    }
}

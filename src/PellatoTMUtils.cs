using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

internal static class PellatoTMUtils {
    private static System.Random _random = new System.Random();
    /// <summary>
    /// Returns a shuffled copy and leaves the input unchanged. Each string gets a random key from
    /// the shared generator and is sorted by it. An empty array gives an empty result.
    /// </summary>
    public static string [] RandomizeStrings(string [] arr)
    {
        List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
        // Add all strings from array
        // Add new random int each time
        foreach (string s in arr)
        {
            list.Add(new KeyValuePair<int, string>(_random.Next(), s));
        }
        // Sort the list by the random number
        var sorted = from item in list orderby item.Key select item;
        // Allocate new string array
        string[] result = new string[arr.Length];
        // Copy values to array
        int index = 0;
        foreach (KeyValuePair<int, string> pair in sorted)
        {
            result[index] = pair.Value;
            index++;
        }
        // Return copied array
        return result;
    }
}

/*
 * Extension methods that log each element of a sequence through Debug.Log, wrapped in a rich-text
 * color tag, with an optional formatter and hex color. Dump passes the elements through lazily and
 * logs each one as it is enumerated, so it can sit inside a LINQ chain. Print enumerates at once
 * and returns nothing. The shorter overloads map null items to "(null)" and forward to the
 * four-argument version.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public static class EnumerableDebugger
{
    private static readonly string defaultColor = "#6b83d1";


	public static IEnumerable<T> Dump<T>(this IEnumerable<T> input)
	{
		return input.Dump( item => item != null ? item.ToString() : "(null)", defaultColor);
	}
	public static IEnumerable<T> Dump<T>(this IEnumerable<T> input, string hexColor)
	{
		return input.Dump( item => item != null ? item.ToString() : "(null)", hexColor);
	}
	public static IEnumerable<T> Dump<T>(this IEnumerable<T> input, Func<T, string> toString)
	{
		return input.Dump( item => item != null ? toString(item) : "(null)", defaultColor);
	}
	
	
	/// <summary>
	/// Being an iterator, this logs nothing until the result is enumerated, and it logs again on
	/// every enumeration.
	/// </summary>
	public static IEnumerable<T> Dump<T>(this IEnumerable<T> input, Func<T, string> toString, string hexColor)
	{
        foreach (var item in input)
        {
            Debug.Log(string.Format("<color=\"{0}\">LINQdump: {1}</color>", hexColor, toString(item)));
            yield return item;
        }
    }

    public static void Print<T>(this IEnumerable<T> input)
    {
        input.Print(item => item != null ? item.ToString() : "(null)", defaultColor);
    }
	
	public static void Print<T>(this IEnumerable<T> input, string hexColor)
	{
		input.Print(item => item != null ? item.ToString() : "(null)", hexColor);
	}

    public static void Print<T>(this IEnumerable<T> input, Func<T, string> toString)
    {
        input.Print(item => item != null ? toString(item) : "(null)", defaultColor);
    }
	
	
	public static void Print<T>(this IEnumerable<T> input, Func<T, string> toString, string hexColor)
	{
        foreach (var item in input)
        {
            Debug.Log(string.Format("<color=\"{0}\">LINQdump: {1}</color>", hexColor, toString(item)));
        }
    }
}

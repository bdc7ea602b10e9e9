/*
 * Builds plain-text dumps of arrays and logic events for debug output. Array overloads append a
 * separator after every element, so the output ends with a trailing separator. Event formatters
 * print the name, the argument count and one line per argument, rendering each argument through
 * GetData.
 */
using UnityEngine;
using System;
using ru.evrevex.logic;

public class DemoDebug
{
	// Debug array
	public static string DebugArray(string[][] resultArray)
	{
		// Every element is followed by ", " and every row by a newline, so {{1,2},{3}} gives "1,
		// 2, " and a newline, then "3, " and a newline.
		string name = string.Empty;
		for (int i = 0; i < resultArray.Length; i++)
		{
			for (int j = 0; j < resultArray[i].Length; j++)
				name += resultArray[i][j] + ", ";
			name += "\n";
		}
		return name;
	}

	public static string DebugArray(int[][] resultArray)
	{
		string name = string.Empty;
		for (int i = 0; i < resultArray.Length; i++)
		{
			for (int j = 0; j < resultArray[i].Length; j++)
				name += resultArray[i][j].ToString() + ", ";
			name += "\n";
		}
		return name;
	}

	public static string DebugArray(float[][] resultArray)
	{
		string name = string.Empty;
		for (int i = 0; i < resultArray.Length; i++)
		{
			for (int j = 0; j < resultArray[i].Length; j++)
				name += resultArray[i][j].ToString() + ", ";
			name += "\n";
		}
		return name;
	}

	public static string DebugArray(string[] resultArray, string separator = ", ")
	{
		string name = string.Empty;
		for (int i = 0; i < resultArray.Length; i++)
			name += resultArray[i] + separator;
		// The separator follows the last item too, and "; " closes the string: {"a","b"} gives "a,
		// b, ; " and an empty array gives "; ".
		return name + "; ";
	}

	public static string DebugArray(int[] resultArray)
	{
		string name = string.Empty;
		for (int i = 0; i < resultArray.Length; i++)
			name += resultArray[i].ToString() + ", ";
		return name + "; ";
	}

	public static string DebugArray(float[] resultArray)
	{
		string name = string.Empty;
		for (int i = 0; i < resultArray.Length; i++)
			name += resultArray[i].ToString() + ", ";
		return name + "; ";
	}

	public static string DebugArray(double[] resultArray)
	{
		string name = string.Empty;
		for (int i = 0; i < resultArray.Length; i++)
			name += resultArray[i].ToString() + ", ";
		return name + "; ";
	}

	public static string DebugArray(object[] resultArray)
	{
		string name = string.Empty;
		// Every element must be non-null, because ToString is called on it.
		for (int i = 0; i < resultArray.Length; i++)
			name += resultArray[i].ToString() + ", ";
		return name + "; ";
	}

	public static string ToStringEventGUI(LogicEventArgs args)
	{
		// The event name is upper-cased and the argument lines are tab-indented for on-screen
		// display.
		return args.EventName.ToUpper() + ": " + ToStringEventGUI(args.Args);
	}

	public static string ToStringEventGUI(object[] args)
	{
		string message = " args.Length: " + args.Length + "\n";
		foreach (object o in args)
			message += "\t" + GetData(o) + "\n";
		return message;
	}

	public static string ToStringEvent(LogicEventArgs args)
	{
		return "=================== OnGlobalEvent: \t" + args.EventName + " \t" + ToStringEvent(args.Args);
	}

	public static string ToStringEvent(object[] args)
	{
		string message = " args.Length: " + args.Length + " ===================\n";
		foreach (object o in args)
			message += GetData(o) + "\n";
		return message;
	}

	static string GetData(object obj)
	{
		if (obj == null) return "Object is null";
		// The exact type is compared, so only these five types print their value; anything else,
		// such as a long or a Vector3, prints its type name.
		if (obj.GetType() == typeof(int) || obj.GetType() == typeof(bool) || obj.GetType() == typeof(float) || obj.GetType() == typeof(string) || obj.GetType() == typeof(double))
			return Convert.ToString(obj);
		return obj.GetType().Name;
	}
}

/*
 * Counts whole seconds from a fixed UTC origin and gives the absolute gap between such counts.
 */
using UnityEngine;
using System;

public static class Epoch
{
	public static int Current()
	{
		var origin = new DateTime(2018, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		return (int)(DateTime.UtcNow - origin).TotalSeconds;
	}

    public static int SecondsElapsed(int t1)
    {
        // The result is absolute, so future timestamps also give positive values.
        return (Mathf.Abs(Current() - t1));
    }

    public static int SecondsElapsed(int t1, int t2)
    {
        return (Mathf.Abs(t1 - t2));
    }
}

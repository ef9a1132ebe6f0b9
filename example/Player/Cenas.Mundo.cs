// The player's scene table, what the map scenes hold of the world (weather, water, signs, GPS, cameras, tiles, scenery, lines): see Cenas.cs.
using System.Collections.Generic;
using UnityEngine;

public static partial class Cenas
{
    static IEnumerable<ObjectSpec> ObjsMundo() => new ObjectSpec[0];
}

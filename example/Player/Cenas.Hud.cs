// The player's scene table, what the map scenes hold of the HUD and screens, and what the bus prefabs hold: see Cenas.cs.
using System.Collections.Generic;
using UnityEngine;

public static partial class Cenas
{
    static IEnumerable<ObjectSpec> ObjsHud() => new ObjectSpec[0];

    // the parts of the bus template and the built-in buses
    static ObjectSpec PecasDoOnibus(ObjectSpec bus) => bus;
}

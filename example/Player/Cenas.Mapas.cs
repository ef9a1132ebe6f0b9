// The player's scene table, the map tiles and the scenes loaded into a map: see Cenas.cs.
using System;
using UnityEngine;

public static partial class Cenas
{
    static void RegistraMapas()
    {
    }
}

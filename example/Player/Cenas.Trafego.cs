// The player's scene table, the traffic, trains and people of the game scene: see Cenas.cs.
using System;
using UnityEngine;

public static partial class Cenas
{
    static void RegistraTrafego()
    {
    }
}

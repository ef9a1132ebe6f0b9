// The player's scene table, the traffic, trains and people of the game scene: see Cenas.cs.
using System;
using UnityEngine;

public static partial class Cenas
{
    static void RegistraTrafego()
    {
        // the people the traffic code loads by name (Resources/pedsAI/...)
        Host.RegisterPrefab("pedsAI/v2/pedestreVazio", new ObjectSpec("pedestreVazio", typeof(Animator), typeof(Rigidbody), typeof(CapsuleCollider), typeof(PedsCYVEVIASegueWayPointSoPedestre)) { tag = "CYVEVIAPeds" });
        for (int i = 0; i < 6; i++)
            Host.RegisterPrefab("pedsAI/ciclistas/ciclista" + i, new ObjectSpec("ciclista" + i, typeof(Animator), typeof(Rigidbody), typeof(PedsCYVEVIASegueWayPointCiclista)) { tag = "CYVEVIAPeds" });
    }
}

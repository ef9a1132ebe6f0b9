// The player's scene table, the game scene, the maps and what loads into them: see Cenas.cs.
using System;
using Cyvevia;
using UnityEngine;

public static partial class Cenas
{
    static void RegistraJogo()
    {
        Host.RegisterScene("saida", 23, Objs());
        Host.RegisterScene("XXPCPRELOAD", 34, new ObjectSpec("cyveviaRootPreload", typeof(cyveviaRootPreload)));
        for (int i = 0; i < 10; i++)
            Host.RegisterScene("anuncioVideoProprio" + i, 24 + i, Objs(typeof(avisoSoParaColaborador)));
    }
}

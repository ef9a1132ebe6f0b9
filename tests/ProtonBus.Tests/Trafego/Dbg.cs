using System.Linq;
using UnityEngine;
using Xunit;
public class DbgTests : TrafegoTeste
{
    [Fact]
    public void Dbg()
    {
        var b = Onibus(V(0, 0, 0));
        Frames(2);
        b.portas.AbreFechaPortaDir1();
        Frames(250);
        System.IO.File.WriteAllText("/tmp/dbg/log.txt", string.Join("\n", Host.Log));
    }
}

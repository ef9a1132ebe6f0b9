using UnityEngine;
using Xunit;

public class CenarioTests : MundoTeste
{
    [Fact] // A7
    public void CenarioPertoAtivaPelaDistanciaDaCamera()
    {
        CenaDeTeste(Obj("Main Camera", g => g.transform.position = new Vector3(150, 0, 0), typeof(Camera)),
            Obj("perto", g => g.GetComponent<CYVEVIAAtivaCenarioPerto>().distanciaPraChecar = 100, typeof(CYVEVIAAtivaCenarioPerto)),
            new ObjectSpec("longe", typeof(AtivaDesativaFilhoLonge)));
        var perto = Ache<CYVEVIAAtivaCenarioPerto>().objPraAtivar;
        var filho = Ache<AtivaDesativaFilhoLonge>().filhoPraDesativar;
        Frames(20);
        Assert.False(perto.activeSelf);
        Camera.main.transform.position = new Vector3(50, 0, 0);
        Frames(15);
        Assert.True(perto.activeSelf);
        Frames(200);
        Assert.True(filho.activeSelf);
        Camera.main.transform.position = new Vector3(5000, 0, 0);
        Frames(200);
        Assert.False(filho.activeSelf);
        Assert.False(perto.activeSelf);
    }
}

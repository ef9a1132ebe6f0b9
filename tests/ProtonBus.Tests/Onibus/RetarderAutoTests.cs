/*
 * Checks on the test mod bus that, with cruise control and the automatic retarder both on, holding
 * Brake puts the retarder input at level 3 and switches cruise control off, and that releasing the
 * pedal returns the retarder input to 0.
 */
using Cyvevia;
using UnityEngine;
using VehiclePhysics;
using Xunit;

// the automatic retarder: the held brake pedal goes to the retarder, which lets go of the cruise control
public class RetarderAutoTests : OnibusTeste
{
    [Fact]
    public void FreioSeguradoAcionaORetarderESoltaOPilotoAutomatico()
    {
        Inicia();
        EscreveModF1();
        EntraNoJogo();
        var vp = Bus.GetComponent<VPVehicleController>();
        vp.data.Set(Channel.Vehicle, VehicleData.Speed, 15000);
        Host.PressButton("Cruise Control");
        Frames(2);
        Host.PressButton("Retarder Auto");
        Frames(2);
        Assert.True(vp.speedControl.cruiseControl && Bus.retarderAuto);
        Host.HoldButton("Brake", true);
        Frames(2);
        // 3 is the same number as levels=3 in the mod's e.ini [retarder] section.
        Assert.Equal(3, vp.data.Get(Channel.Input, InputData.Retarder));
        Assert.False(vp.speedControl.cruiseControl);
        Host.HoldButton("Brake", false);
        Frames(2);
        Assert.Equal(0, vp.data.Get(Channel.Input, InputData.Retarder));
    }
}

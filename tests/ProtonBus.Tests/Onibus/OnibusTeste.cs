// Test helper of the bus tests: writes a small bus mod (ini files, a .3ds, a .wav, a skin) and enters the game scene as the line chooser does.
using System;
using System.IO;
using System.Text;
using Cyvevia;
using UnityEngine;

/// <summary>
/// Base of the bus tests: builds a small mod bus in the mods folder with the inherited Arquivo and
/// Png helpers, loads a map with it through the prefs, and reaches the player's bus with Bus.
/// </summary>
public abstract class OnibusTeste : JogoTeste
{
    /// <summary>
    /// Checked on every access, so a mods folder that does not begin with the test's home throws
    /// InvalidOperationException before anything is written.
    /// </summary>
    protected string Buses => ProtonPaths.pastaModsBuses.StartsWith(home) ? ProtonPaths.pastaModsBuses : throw new InvalidOperationException("mods outside the test's HOME");

    /// <summary>
    /// Every relative path is joined to Buses, so each write passes the home check first.
    /// </summary>
    protected void Escreve(string relativo, string texto) => Arquivo(Path.Combine(Buses, relativo), texto);

    // the test's mod bus: buses/test.ini and the folder buses/t/
    protected void EscreveModF1(string mod = "")
    {
        // The mod argument goes between [mod] and [config], so extra sections such as
        // [posDriverHead] end up in test.ini; each ini name under [config] is written below inside
        // baseDir t.
        Escreve("test.ini", "[mod]\nname=Test\n" + mod + "[config]\nbaseDir=t\nmodels1=m.ini\nengine1auto=e.ini\nengine1manual=em.ini\nwheels1=w.ini\nseats1=st.ini\nsounds1=s.ini\nlights1=l.ini\n" +
            "[air_conditioner]\nenabled=1\n[data]\ntemplate=4x2\nmass1=12000\n[collision1]\nsizeX=2.5\nsizeY=3\nsizeZ=12\n[doors]\nrightdoor1=d1.ini\n");
        Escreve("t/m.ini", "[part1_3ds]\nmodel1=b.3ds\n");
        Escreve("t/e.ini", "[engine]\nidle_rpm=700\n[automatic_gearbox]\nnum_forward_ratios=3\n[retarder]\nlevels=3\n[differential]\ntype=open\n");
        Escreve("t/w.ini", "[leftwheel1]\nradius=0.55\n");
        Escreve("t/st.ini", "[sitting1]\nposX=1\n[standing1]\nposX=2\n");
        Escreve("t/em.ini", "[manual_gearbox]\nnum_forward_ratios=6\n");
        // Every sound section names the same h.wav, so the single file from EscreveWav serves all
        // of them.
        Escreve("t/s.ini", "[sound_manager]\nmax_rpm=2500\n[horn]\nfile=h.wav\n[turnElectricOn]\nfile=h.wav\n[blinkers]\nfile=h.wav\n" +
            "[rightDoor1Open]\nfile=h.wav\n[reverse]\nfile=h.wav\n[parkingBrakeOn]\nfile=h.wav\n[parkingBrakeOff]\nfile=h.wav\n" +
            "[genericButtonOn]\nfile=h.wav\n[airConditioningSlow]\nfile=h.wav\n[turnEngineOn]\nfile=h.wav\n[turnEngineOff]\nfile=h.wav\n[wiper1Start]\nfile=h.wav\n[wiper1End]\nfile=h.wav\n[stopRequest]\nfile=h.wav\n" +
            "[sound1]\nfile=h.wav\nis_idle=1\nv1x=0\nv1y=0.2\nv2x=1\nv2y=1\np1x=0\np1y=0.5\np2x=1\np2y=1.5\n" +
            "[sound2]\nfile=h.wav\nis_retarder_v2=1\nretarderMinVolume=0\nretarderMaxVolume=1\n" +
            "[sound3]\nfile=h.wav\nplayOnlyWhenAccelerating=1\nv1x=0\nv1y=0.4\nv2x=1\nv2y=0.4\n");
        Escreve("t/l.ini", "[lights_settings]\nblinking_speed=0.5\n[right_blinker_1]\nposX=1\n[stop_request_1]\nposX=1\n[stop_request_2]\nposX=2\n");
        Escreve("t/d1.ini", "[rightdoor1]\nanim_rotate_1=90\nisExit=1\n");
        // skin001 in the skin file matches the x_skin001_ object in the .3ds; Png then writes a
        // 4x4 image for it.
        Escreve("t/skins/a.txt", "[skin]\nskin001=p.png\n");
        Png(Path.Combine(Buses, "t/skins/p.png"), 4, 4);
        Escreve3ds(Path.Combine(Buses, "t/b.3ds"), "_steering_wheel_", "_rdoor_1x1_", "x_skin001_", "_wipers1_1", "_wipers1_2", "_wipers1_3", "_wipers1_4",
            "x_anim001_on_", "x_anim001_off_", "_manualgear1_", "_manualgear2_");
        EscreveWav(Path.Combine(Buses, "t/h.wav"));
    }

    // a .3ds with one triangle per named object (chunks main 4D4D > editor 3D3D > object 4000 > mesh 4100 > vertices 4110, faces 4120)
    protected static void Escreve3ds(string caminho, params string[] objetos)
    {
        // Holds the object chunks one after another, and it becomes the body of the 0x3D3D chunk.
        var editor = new MemoryStream();
        foreach (string nome in objetos)
        {
            var v = new MemoryStream(); var w = new BinaryWriter(v);
            // The vertex list is a count of 3 followed by nine floats, which gives the points
            // (0,0,0), (1,0,0) and (0,1,0). BinaryWriter writes little-endian values, and that
            // makes 2 + 36 = 38 bytes.
            w.Write((ushort)3); foreach (float f in new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 }) w.Write(f);
            var fc = new MemoryStream(); var wf = new BinaryWriter(fc);
            // The face list is a count of 1, then indices 0, 1 and 2 and a flags word of 0, which
            // makes 10 bytes.
            wf.Write((ushort)1); wf.Write((ushort)0); wf.Write((ushort)1); wf.Write((ushort)2); wf.Write((ushort)0);
            // Sizes: 0x4110 is 6 + 38 = 44 bytes, 0x4120 is 6 + 10 = 16 bytes, so the mesh is 6 +
            // 44 + 16 = 66 bytes.
            byte[] malha = Chunk(0x4100, Chunk(0x4110, v.ToArray()), Chunk(0x4120, fc.ToArray()));
            // The name is NUL-terminated. For example, "_wipers1_1" gives 6 + 11 + 66 = 83 bytes.
            Grava(editor, Chunk(0x4000, Encoding.ASCII.GetBytes(nome + "\0"), malha));
        }
        File.WriteAllBytes(caminho, Chunk(0x4D4D, Chunk(0x3D3D, editor.ToArray())));
    }

    /// <summary>
    /// Header: a ushort id, then an int length that counts the 6-byte header plus all parts; the
    /// parts follow unchanged in order.
    /// </summary>
    static byte[] Chunk(ushort id, params byte[][] partes)
    {
        var m = new MemoryStream(); var w = new BinaryWriter(m);
        int n = 6; foreach (var p in partes) n += p.Length;
        w.Write(id); w.Write(n); foreach (var p in partes) w.Write(p);
        return m.ToArray();
    }
    /// <summary>
    /// Appends the whole array at the stream's current position.
    /// </summary>
    static void Grava(Stream s, byte[] b) => s.Write(b, 0, b.Length);

    // 0.1 s of 16-bit mono silence
    protected static void EscreveWav(string caminho)
    {
        int amostras = 4410;
        var w = new BinaryWriter(File.Create(caminho));
        // RIFF size = 36 + data bytes = 36 + 8820 = 8856, which is the file length minus the
        // 8-byte RIFF header.
        w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + amostras * 2); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
        // fmt chunk of 16 bytes: PCM (1), one channel, 44100 Hz, byte rate 44100 × 2 = 88200,
        // block align 2, 16 bits.
        w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(44100); w.Write(88200); w.Write((short)2); w.Write((short)16);
        // 4410 samples × 2 bytes = 8820 zero bytes of data.
        w.Write(Encoding.ASCII.GetBytes("data")); w.Write(amostras * 2); w.Write(new byte[amostras * 2]);
        // Close flushes and releases the file before the game opens it.
        w.Close();
    }

    // the prefs the menus write (a free user, in the main menu's "free mode with more ads"), then the line chooser's last step
    // (the mod ban check asks a loopback address: by default one where nothing answers, the check's no-network path)
    protected void EntraNoJogo(string mapa = "Aricanduva", string modBus = "test.ini", string skin = "a.txt", string bus = null, string urlBan = "http://127.0.0.1:9/?mod=")
    {
        // When the main menu is not in the scene, the pattern match fails and the same pref is
        // written directly.
        if (Ache<CYVEVIACanvasStart>() is CYVEVIACanvasStart menu) menu.tgMaisAds.isOn = true;   // saved as the menu goes
        else CyveviaPrefs.SetBool("modoFreeComMaisAnuncios", true);
        CyveviaPrefs.SetString("mapa", mapa);
        // usarModBus is 1 only when no built-in bus is named; for example, bus "pbc" gives 0 and
        // stores "pbc" under "bus".
        CyveviaPrefs.SetInt("usarModBus", bus == null ? 1 : 0);
        CyveviaPrefs.SetString("onibusDaPasta", modBus);
        CyveviaPrefs.SetString("skinDoMod", skin);
        if (bus != null) CyveviaPrefs.SetString("bus", bus);
        // Every pref above is in place before the map load starts.
        ProtonConstantes.CarregaMapaAgora();
        // Polls up to six single frames for ModBanV1; if it never appears, the ban URL is left
        // untouched.
        for (int i = 0; i < 6 && Ache<ModBanV1>() == null; i++) Frames(1);
        if (Ache<ModBanV1>() != null) Ache<ModBanV1>().sURLChecaBanMod = urlBan;
        // Six more frames let the loaded scene run before the test looks at it.
        Frames(6);
    }

    /// <summary>
    /// Null when there is no controls instance or no player bus, through the ?. chain.
    /// </summary>
    protected static CYVEVIAControlesBus Bus => CyveviaMobileControls.instance?.busaoJogador?.GetComponent<CYVEVIAControlesBus>();
}

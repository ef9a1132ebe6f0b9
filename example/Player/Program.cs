// The player: does Unity's part for the game's scripts. Registers the scenes, loads scene 0, runs frames and takes
// typed commands for what a player clicks (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Program drives the game from standard input. Main reads one command per line, Executa dispatches
/// it by its first word, and Mostra then prints only what changed since the last print. The static
/// fields below are Mostra's memory between calls.
/// </summary>
public static class Program
{
    /// <summary>
    /// Most commands are followed by this many frames so the game's Update and coroutines can react
    /// before Mostra prints. type, file, frames and show return early and skip these frames.
    /// </summary>
    const int framesPorComando = 5;
    /// <summary>
    /// Number of Host.OpenedUrls entries already printed; Mostra prints from this index on.
    /// </summary>
    static int urlsVistas;
    /// <summary>
    /// Copy of the boxes that were open at the last Mostra, used to tell new or uncovered boxes
    /// from ones already shown.
    /// </summary>
    static List<EasyMessageBox.Box> caixasVistas = new List<EasyMessageBox.Box>();
    /// <summary>
    /// Scene name last printed. It starts null, so the first Mostra always prints the scene.
    /// </summary>
    static string cenaVista;

    public static int Main(string[] args)
    {
        // Invariant culture on both the default and current thread means culture-less float
        // parsing and formatting in the game's scripts reads "0.5" the same on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // the user's documents folder, where the game keeps its data and mods folders
        Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", "Documents"));
        // Scenes are registered before Host.Start, so the scene table is complete when the host
        // starts.
        Cenas.Registra();
        Host.Start();
        Host.RunFrames(framesPorComando);
        Mostra();
        string linha;
        // The loop ends when the game requests quit, on end of input (ReadLine returns null), or
        // on the line "quit".
        while (!Host.QuitRequested && (linha = Console.ReadLine()) != null)
        {
            linha = linha.Trim();
            // Blank lines and lines starting with # are skipped without running frames or
            // printing.
            if (linha == "" || linha.StartsWith("#")) continue;
            if (linha == "quit") break;
            try { Executa(linha); }
            catch (Exception e) { Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message); }
            Mostra();
        }
        Console.WriteLine("> fim");
        return 0;
    }

    public static void Executa(string linha)
    {
        // Splits off only the command word. For example, "set CYVEVIACanvasStart.jogarANoite true"
        // gives p[0] = "set" and resto = "CYVEVIACanvasStart.jogarANoite true".
        string[] p = linha.Split(' ', 2);
        string resto = p.Length > 1 ? p[1].Trim() : "";
        switch (p[0])
        {
            case "call": Chama(resto); break;
            case "set": Define(resto); break;
            case "key": Host.PressKey(Enum.Parse<KeyCode>(resto, true)); break;
            case "button": Host.PressButton(resto); break;
            case "hold": Segura(resto, true); break;
            case "release": Segura(resto, false); break;
            case "speed": Velocidade(float.Parse(resto, CultureInfo.InvariantCulture)); break;
            // Sets the input text of the most recently opened box. With no box open, the throw
            // expression raises ArgumentException.
            case "type": (EasyMessageBox.OpenBoxes.LastOrDefault() ?? throw new ArgumentException("no message box is open")).InputText = resto; return;
            case "answer": EasyMessageBox.PressButton(int.Parse(resto)); break;
            case "file": OpenFileNameWindowsFuncao.caminhoEscolhido = resto; return;
            // Runs exactly the requested count of frames, without the extra framesPorComando.
            case "frames": Host.RunFrames(int.Parse(resto)); return;
            case "show": Console.WriteLine("= " + Texto(Le(resto))); return;
            default: throw new ArgumentException("unknown command: " + p[0]);
        }
        Host.RunFrames(framesPorComando);
    }

    // a key (KeyCode) or an Input Manager button ("Button Name") held down from the next frame until released
    static void Segura(string s, bool down)
    {
        // "Button " is 7 characters. "hold Button Fire1" holds the Input Manager button "Fire1",
        // while "hold Space" parses as a KeyCode, ignoring case.
        if (s.StartsWith("Button ")) Host.HoldButton(s.Substring(7).Trim(), down);
        else Host.HoldKey(Enum.Parse<KeyCode>(s, true), down);
    }

    // the player's bus speed (km/h) as the physics engine reports it: VPP's Vehicle channel, or EVP's speed and the body's velocity
    static void Velocidade(float kmh)
    {
        // A missing CyveviaMobileControls instance or player bus becomes an ArgumentException.
        var bus = (CyveviaMobileControls.instance?.busaoJogador ?? throw new ArgumentException("no player's bus")).GetComponent<Cyvevia.CYVEVIAControlesBus>();
        // Converts km/h to m/s: 72 km/h becomes 20 m/s, which is written to VPP as the integer
        // 20000.
        float ms = kmh / 3.6f;
        if (bus.scriptCarroTipo == Cyvevia.CYVEVIAControlesBus.tipoControleCarro.VPPRO)
            bus.vpBase.data.Set(VehiclePhysics.Channel.Vehicle, VehiclePhysics.VehicleData.Speed, Mathf.RoundToInt(ms * 1000));
        else
        {
            // EVP gets both the controller's speed and a matching rigidbody velocity along the
            // bus's forward axis.
            bus.GetComponent<EVP.VehicleController>().speed = ms;
            bus.corpoRigido.velocity = bus.transform.forward * ms;
        }
    }

    static Type Tipo(string nome)
    {
        // Searches three assemblies and matches either the short or the full type name. If two
        // types share a short name, the first one found wins.
        Type t = new[] { typeof(CYVEVIACanvasStart).Assembly, typeof(EasyMessageBox).Assembly, typeof(GameObject).Assembly }
            .SelectMany(a => a.GetTypes()).FirstOrDefault(x => x.Name == nome || x.FullName == nome);
        return t ?? throw new ArgumentException("no type " + nome);
    }

    /// <summary>
    /// Splits "Type.member" at the last dot. Only UnityEngine.Object types get a live instance, the
    /// one FindObjectOfType returns, which may be null. Other types give null, so only their static
    /// members can be read.
    /// </summary>
    static (Type tipo, object alvo, string membro) Alvo(string s)
    {
        int i = s.LastIndexOf('.');
        Type t = Tipo(s.Substring(0, i));
        object alvo = typeof(UnityEngine.Object).IsAssignableFrom(t) ? UnityEngine.Object.FindObjectOfType(t) : null;
        return (t, alvo, s.Substring(i + 1));
    }

    static void Chama(string s)
    {
        string[] p = s.Split(' ', 2);
        var (t, alvo, nome) = Alvo(p[0]);
        // what a UI button does: a public method of the live component
        MethodInfo m = t.GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(x => x.Name == nome)
            .OrderBy(x => x.GetParameters().Length == (p.Length > 1 ? 1 : 0) ? 0 : 1).FirstOrDefault()
            ?? throw new ArgumentException("no public method " + p[0]);
        // Checked after the method lookup, so a missing method is reported before a missing
        // instance.
        if (!(alvo is MonoBehaviour)) throw new ArgumentException("no live " + t.Name);
        // Every parameter receives the same argument text converted to its type. With no argument,
        // each gets its default value.
        object[] args = m.GetParameters().Select(x => Converte(p.Length > 1 ? p[1] : null, x.ParameterType)).ToArray();
        object r = m.Invoke(alvo, args);
        // A method returning IEnumerator is started as a coroutine on the component, so it runs
        // over the following frames.
        if (r is IEnumerator co && alvo is MonoBehaviour mb) mb.StartCoroutine(co);
    }

    // what a toggle, slider, dropdown or input field does: the control's value set, its event fired
    static void Define(string s)
    {
        string[] p = s.Split(' ', 2);
        // A missing value becomes "", which empties an input field but fails to parse for the
        // other controls.
        string v = p.Length > 1 ? p[1] : "";
        // Setting these Unity UI properties raises their onValueChanged events, as a player's
        // click would.
        switch (Le(p[0]))
        {
            case Toggle tg: tg.isOn = bool.Parse(v); return;
            case Slider sl: sl.value = float.Parse(v, CultureInfo.InvariantCulture); return;
            case Dropdown dd: dd.value = int.Parse(v); return;
            case InputField inp: inp.text = v; return;
            default: throw new ArgumentException(p[0] + " is not a toggle, slider, dropdown or input field");
        }
    }

    static object Le(string s)
    {
        // When the name has more than one dot, the prefix is first tried as a type. If it is not a
        // type, it is read recursively and the last segment is looked up on the resulting object.
        // For example, "cenaEscolhaMapa.listaEscolhaMapa.captionText" reads the dropdown, then its
        // captionText.
        int i = s.LastIndexOf('.');
        // a path Type.member.member: the member of what the path before it reads
        if (s.IndexOf('.') < i)
            try { Tipo(s.Substring(0, i)); }
            catch (ArgumentException) { object o = Le(s.Substring(0, i)); return Membro(o.GetType(), o, s.Substring(i + 1), s); }
        var (t, alvo, nome) = Alvo(s);
        return Membro(t, alvo, nome, s);
    }

    static object Membro(Type t, object alvo, string nome, string s)
    {
        // member[i]: element i of the array or list the member holds
        int k = nome.IndexOf('[');
        // Indices are applied left to right. "options[1]" takes element 1 of options, and
        // "m[2][0]" takes element 0 of element 2.
        if (k > 0)
            return nome.Substring(k + 1).TrimEnd(']').Split("][").Aggregate(Membro(t, alvo, nome.Substring(0, k), s),
                (o, i) => ((IEnumerable)o).Cast<object>().ElementAt(int.Parse(i)));
        const BindingFlags bf = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        // A field wins over a property of the same name.
        FieldInfo f = t.GetField(nome, bf);
        PropertyInfo pr = f == null ? t.GetProperty(nome, bf) : null;
        // of an object: a child part by name, else its component of that type
        Transform tr = (alvo as GameObject)?.transform ?? (alvo as Component)?.transform;
        // Falls back to the first descendant (inactive ones included, the object itself excluded)
        // with that name. Failing that, it returns a component on the object itself whose type
        // name matches.
        if (f == null && pr == null && tr != null)
            return (object)tr.GetComponentsInChildren<Transform>(true).FirstOrDefault(x => x != tr && x.name == nome)?.gameObject
                ?? tr.GetComponentsInChildren<Component>(true).FirstOrDefault(x => x.transform == tr && x.GetType().Name == nome) ?? throw new ArgumentException("no member " + s);
        if (f == null && pr == null) throw new ArgumentException("no member " + s);
        // Static members are read with a null target, so they work without a live instance.
        bool estatico = f != null ? f.IsStatic : pr.GetMethod.IsStatic;
        if (!estatico && alvo == null) throw new ArgumentException("no live " + t.Name);
        return f != null ? f.GetValue(estatico ? null : alvo) : pr.GetValue(estatico ? null : alvo);
    }

    static object Converte(string v, Type t)
    {
        // With no argument, value types get their default (0, false) and reference types get null.
        if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
        if (t == typeof(string)) return v;
        if (t.IsEnum) return Enum.Parse(t, v, true);
        // Other types go through Convert.ChangeType, so "3" becomes int 3 and "0.5" becomes float
        // 0.5.
        return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
    }

    static string Texto(object o)
    {
        // Order matters. UI controls come before UnityEngine.Object so they show their value
        // rather than their name, and string comes before IEnumerable so text is not split into
        // characters.
        switch (o)
        {
            case null: return "null";
            case Toggle tg: return tg.isOn.ToString();
            case Slider sl: return sl.value.ToString(CultureInfo.InvariantCulture);
            // Shows the index and the option texts, for example "1 [A | B | C]".
            case Dropdown dd: return dd.value + " [" + string.Join(" | ", dd.options.Select(x => x.text)) + "]";
            case InputField inp: return inp.text;
            case Text tx: return tx.text;
            case GameObject go when go.GetComponent<Text>() != null: return go.GetComponent<Text>().text;
            case string st: return st;
            case UnityEngine.Object uo: return uo.name;
            case IEnumerable en: return "[" + string.Join(", ", en.Cast<object>().Select(Texto)) + "]";
            default: return Convert.ToString(o, CultureInfo.InvariantCulture);
        }
    }

    // what a player would see after each command
    static void Mostra()
    {
        string cena = SceneManager.GetActiveScene().name;
        if (cena != cenaVista) Console.WriteLine("> scene: " + cena);
        cenaVista = cena;
        // Prints each URL opened since the last call and advances urlsVistas past it.
        for (; urlsVistas < Host.OpenedUrls.Count; urlsVistas++) Console.WriteLine("> url: " + Host.OpenedUrls[urlsVistas]);
        // each box that opened, else the one a closed box uncovered
        var caixas = EasyMessageBox.OpenBoxes.Where(x => !caixasVistas.Contains(x)).ToList();
        // If nothing new opened but the top box differs from the last one seen, a box closed and
        // uncovered another, which is printed again.
        if (caixas.Count == 0 && EasyMessageBox.OpenBoxes.Count > 0 && EasyMessageBox.OpenBoxes.Last() != caixasVistas.LastOrDefault())
            caixas.Add(EasyMessageBox.OpenBoxes.Last());
        foreach (var b in caixas)
        {
            Console.WriteLine("> box: " + b.Message.Replace("\n", " "));
            for (int i = 0; i < 3; i++) if (b.ButtonLabels[i] != null) Console.WriteLine("    " + (i + 1) + ": " + b.ButtonLabels[i]);
        }
        // A copy is stored, so later changes to OpenBoxes do not alter what was seen.
        caixasVistas = EasyMessageBox.OpenBoxes.ToList();
    }
}

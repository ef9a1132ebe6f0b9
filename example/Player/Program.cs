// The player: does Unity's part for the game's scripts. Registers the scenes, loads scene 0, runs frames and takes
// typed commands for what a player clicks (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const int framesPorComando = 5;
    static int urlsVistas, caixasVistas = -1;
    static string cenaVista;

    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // the user's documents folder, where the game keeps its data and mods folders
        Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", "Documents"));
        Cenas.Registra();
        Host.Start();
        Host.RunFrames(framesPorComando);
        Mostra();
        string linha;
        while (!Host.QuitRequested && (linha = Console.ReadLine()) != null)
        {
            linha = linha.Trim();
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
        string[] p = linha.Split(' ', 2);
        string resto = p.Length > 1 ? p[1].Trim() : "";
        switch (p[0])
        {
            case "call": Chama(resto); break;
            case "set": Define(resto); break;
            case "key": Host.PressKey(Enum.Parse<KeyCode>(resto, true)); break;
            case "button": Host.PressButton(resto); break;
            case "answer": EasyMessageBox.PressButton(int.Parse(resto)); break;
            case "file": OpenFileNameWindowsFuncao.caminhoEscolhido = resto; return;
            case "frames": Host.RunFrames(int.Parse(resto)); return;
            case "show": Console.WriteLine("= " + Texto(Le(resto))); return;
            default: throw new ArgumentException("unknown command: " + p[0]);
        }
        Host.RunFrames(framesPorComando);
    }

    static Type Tipo(string nome)
    {
        Type t = new[] { typeof(CYVEVIACanvasStart).Assembly, typeof(EasyMessageBox).Assembly, typeof(GameObject).Assembly }
            .SelectMany(a => a.GetTypes()).FirstOrDefault(x => x.Name == nome || x.FullName == nome);
        return t ?? throw new ArgumentException("no type " + nome);
    }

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
        if (!(alvo is MonoBehaviour)) throw new ArgumentException("no live " + t.Name);
        object[] args = m.GetParameters().Select(x => Converte(p.Length > 1 ? p[1] : null, x.ParameterType)).ToArray();
        object r = m.Invoke(alvo, args);
        if (r is IEnumerator co && alvo is MonoBehaviour mb) mb.StartCoroutine(co);
    }

    // what a toggle, slider, dropdown or input field does: the control's value set, its event fired
    static void Define(string s)
    {
        string[] p = s.Split(' ', 2);
        string v = p.Length > 1 ? p[1] : "";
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
        const BindingFlags bf = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        FieldInfo f = t.GetField(nome, bf);
        PropertyInfo pr = f == null ? t.GetProperty(nome, bf) ?? throw new ArgumentException("no member " + s) : null;
        bool estatico = f != null ? f.IsStatic : pr.GetMethod.IsStatic;
        if (!estatico && alvo == null) throw new ArgumentException("no live " + t.Name);
        return f != null ? f.GetValue(estatico ? null : alvo) : pr.GetValue(estatico ? null : alvo);
    }

    static object Converte(string v, Type t)
    {
        if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
        if (t == typeof(string)) return v;
        if (t.IsEnum) return Enum.Parse(t, v, true);
        return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
    }

    static string Texto(object o)
    {
        switch (o)
        {
            case null: return "null";
            case Toggle tg: return tg.isOn.ToString();
            case Slider sl: return sl.value.ToString(CultureInfo.InvariantCulture);
            case Dropdown dd: return dd.value + " [" + string.Join(" | ", dd.options.Select(x => x.text)) + "]";
            case InputField inp: return inp.text;
            case Text tx: return tx.text;
            case GameObject go when go.GetComponent<Text>() != null: return go.GetComponent<Text>().text;
            case string st: return st;
            case IEnumerable en: return "[" + string.Join(", ", en.Cast<object>().Select(Texto)) + "]";
            case UnityEngine.Object uo: return uo.name;
            default: return Convert.ToString(o, CultureInfo.InvariantCulture);
        }
    }

    // what a player would see after each command
    static void Mostra()
    {
        string cena = SceneManager.GetActiveScene().name;
        if (cena != cenaVista) Console.WriteLine("> scene: " + cena);
        cenaVista = cena;
        for (; urlsVistas < Host.OpenedUrls.Count; urlsVistas++) Console.WriteLine("> url: " + Host.OpenedUrls[urlsVistas]);
        if (EasyMessageBox.OpenBoxes.Count != caixasVistas && EasyMessageBox.OpenBoxes.Count > 0)
        {
            var b = EasyMessageBox.OpenBoxes.Last();
            Console.WriteLine("> box: " + b.Message.Replace("\n", " "));
            for (int i = 0; i < 3; i++) if (b.ButtonLabels[i] != null) Console.WriteLine("    " + (i + 1) + ": " + b.ButtonLabels[i]);
        }
        caixasVistas = EasyMessageBox.OpenBoxes.Count;
    }
}

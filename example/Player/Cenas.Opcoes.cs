// The player's scene table, options, mods, saved games, purchases and credits: see Cenas.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvevia;
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
    /// <summary>
    /// Registers each scene of the options, mods, saves, purchases and credits menus with the host
    /// under its name and number (10 to 22, in call order); the scenes built through Autor also
    /// pass a method below, or a lambda, that sets their components' values.
    /// </summary>
    static void RegistraOpcoes()
    {
        Host.RegisterScene("opcoes novas", 10, Autor("opcoes novas", AutoriaOpcoesNovas, typeof(CenaOpcoesNovas), typeof(TraduzCenaOpcoesNovas)));
        Host.RegisterScene("op som", 11, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(TraduzCenaOpSom), typeof(traduzCanvasOpVozes)));
        Host.RegisterScene("op jogo", 12, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(TraduzCenaOpJogo)));
        Host.RegisterScene("op graficos", 13, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(TraduzCenaOpGraficos)));
        Host.RegisterScene("op extras", 14, Autor("op extras", AutoriaOpExtras, typeof(CyveviaCanvasMenuOpcoes), typeof(cenaOpcoesExtras)));
        Host.RegisterScene("op extras 2", 15, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(traduzCenaExtras2)));
        Host.RegisterScene("cenaMods", 16, Objs(typeof(cenaMods), typeof(traduzCenaMods)));
        // When the bus list's choice changes, the scene rebuilds its view list, so the shown buses
        // follow the selected entry.
        Host.RegisterScene("cenaModManager", 17, Autor("cenaModManager", () => { var c = Cena<cenaModManager>(); c.listaEscolhaBus.onValueChanged.AddListener(_ => c.AtualizaListaVisualizacao()); },
            typeof(cenaModManager), typeof(traduzModManager)));
        Host.RegisterScene("MOD_letreiros", 18, Autor("MOD_letreiros", AutoriaLetreiros, typeof(cenaModLetreiro), typeof(traduzCenaModsLetreiro)));
        Host.RegisterScene("cenaSavegames", 19, Objs(typeof(cenaCarregaSavegames), typeof(traduzCarregaSavegames)));
        // The store component gets its own object, IAPcenaComprar, appended after the scene's
        // other objects; AutoriaCompras reads it back through Cena<IAPComprar>.
        Host.RegisterScene("cenaComprasAntes1", 20, Autor("cenaComprasAntes1", AutoriaCompras, typeof(cenaComprasAntes1), typeof(adsPBS), typeof(TraduzCenaComprar))
            .Append(new ObjectSpec("IAPcenaComprar", typeof(IAPComprar))).ToArray());
        Host.RegisterScene("cenaAgradecimentos", 21, Objs(typeof(cenaAgradecimentos), typeof(traduzCenaSobre)));
        Host.RegisterScene("cenaSenha", 22, Objs(typeof(TraduzCenaSenha)));
    }

    /// <summary>
    /// With wholeNumbers set, the slider moves in whole steps between min and max; for example, the
    /// visibility slider takes 50, 51 … 3000.
    /// </summary>
    static void Faixa(Slider s, float min, float max) { s.minValue = min; s.maxValue = max; s.wholeNumbers = true; }

    /// <summary>
    /// Options are appended in the given order, so a dropdown value is the text's position: in
    /// dropAntiAliasing, 0 is "None" and 3 is "TAA".
    /// </summary>
    static void Opcoes(Dropdown d, params string[] textos) => d.AddOptions(textos.ToList());

    static void AutoriaOpcoesNovas()
    {
        var c = Cena<CenaOpcoesNovas>();
        Faixa(c.sliderVisibilidade, 50, 3000);
        foreach (var s in new[] { c.sliderMaxCarros, c.sliderMaxPedestres, c.sliderMaxPassageiros, c.sliderMaxCarrosEstacionados }) Faixa(s, 0, 100);
        Faixa(c.sliderMaxOnibus, 0, 20);
        foreach (var s in new[] { c.vozSaudacoes, c.vozDespedidas, c.vozPassouDoPonto, c.vozVelocidadeAlta, c.vozVelocidadeBaixa, c.vozReclamacoes, c.vozFreadas }) Faixa(s, 0, 600);
        // The brake multiplier does not go through Faixa, so wholeNumbers is left as it is and it
        // can take fractional values from 0.1 to 5.
        c.multiplicadorFreioG29.minValue = 0.1f; c.multiplicadorFreioG29.maxValue = 5;
        c.iconesSoDeColaborador = new[] { new GameObject("iconeColaborador1"), new GameObject("iconeColaborador2") };
    }

    static void AutoriaOpExtras()
    {
        var c = Cena<cenaOpcoesExtras>();
        Opcoes(c.dropAntiAliasing, "None", "FXAA", "SMAA", "TAA");
        Opcoes(c.dropPassageiros, "Low poly", "Simple", "Complete", "Extras");
        Opcoes(c.dropAmbiente, "Simple", "Enviro with lights", "Enviro without lights");
        Opcoes(c.dropEfeitos, "None", "Sleek", "Unity", "Test");
        Opcoes(c.dropCarros, "Simple", "Medium", "Detailed");
        Opcoes(c.dropOnibus, "Simple", "Medium", "Detailed");
        Opcoes(c.dropLuzNoturnaSimples, "Clear", "Dark", "Dynamic");
        // Toggling collision calls AvisoColisao on every change, whether it turns on or off.
        c.ativarColisao.onValueChanged.AddListener(_ => c.AvisoColisao());
        // The night-light dropdown is refreshed whenever the ambience choice changes.
        c.dropAmbiente.onValueChanged.AddListener(_ => c.AtualizaDropLuzNoturnaSimples());
    }

    static void AutoriaLetreiros()
    {
        var c = Cena<cenaModLetreiro>();
        // The caption is linked before the options are added, so the first entry can show in
        // textoDropDown.
        c.listaEscolhaLetreiro.captionText = c.textoDropDown;
        // Adds the options "1" to "30": a value of 0 selects "1", and a value of 29 selects "30".
        c.listaEscolhaLetreiro.AddOptions(Enumerable.Range(1, 30).Select(i => i.ToString()).ToList());
        c.listaEscolhaLetreiro.onValueChanged.AddListener(_ => c.AtualizaImagensDaPasta());
    }

    static void AutoriaCompras()
    {
        var c = Cena<cenaComprasAntes1>();
        // The maximum of 3 matches the three images and the three texts in each language below.
        c.idMensagemMax = 3;
        c.imagens = new[] { new Texture2D(4, 4), new Texture2D(4, 4), new Texture2D(4, 4) };
        c.txtENG = new[] { "Proton Bus is made by a small team.", "Servers and tools have costs.", "Supporters unlock the premium buses." };
        c.txtPTB = new[] { "O Proton Bus é feito por uma equipe pequena.", "Servidores e ferramentas têm custos.", "Colaboradores liberam os ônibus premium." };
        var loja = Cena<IAPComprar>();
        // All seven button labels of the store start as "...".
        foreach (var t in new[] { loja.txtBotao1, loja.txtBotao2, loja.txtBotao3, loja.txtBotao4, loja.txtBotao5, loja.txtBotaoOpcao2, loja.txtBotaoAnual }) t.text = "...";
        loja.obrigado = new GameObject("obrigado");
        // The thanks object gets a Text component.
        loja.obrigado.AddComponent<Text>();
    }
}

/*
 * Manages a bus's doors and the places that passengers take inside it. In Start it builds shuffled
 * lists of seated and standing places from pedsSentados and pedsEmPe. It also sorts the
 * PortasDireitas and PortasEsquerdas arrays into entry and exit lists, and schedules a periodic
 * release of reserved places nobody filled. Each frame Update turns door buttons into calls to a
 * per-door toggle, which checks the speed guard on the sibling CYVEVIAControlesBus, flips the
 * door's tahAberta, plays its sound and ends in TemPortaDeSaidaAberta. ReservaLugar hands an
 * entering passenger the first free place.
 */
using Cyvevia;
using static Randomizer;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CYVEVIACtrlPortasPeds : MonoBehaviour
{
    /// <summary>
    /// Start clears these lists and refills them from PortasDireitas and PortasEsquerdas, so
    /// anything assigned to them in the Inspector is discarded; a door flagged both ehEntrada and
    /// ehSaida appears in both lists of its side.
    /// </summary>
    public List<CYVEVIACadaPortaBus> PortasEntradasDireitas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasEntradasEsquerdas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasSaidasDireitas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasSaidasEsquerdas = new List<CYVEVIACadaPortaBus>();

    /// <summary>
    /// Chooses the side that the door buttons and the all-doors command act on; each per-door
    /// toggle also sets it to that door's side, so the last door pressed decides the side.
    /// </summary>
    [HideInInspector] public bool ehPraAbrirNaEsquerda = false;

    /// <summary>
    /// Set in AtualizaListasDePortas from the lengths of the two door arrays; Update needs both
    /// true before it honours a side switch.
    /// </summary>
    bool temPortasEsquerdas = false, temPortasDireitas = false;

    /// <summary>
    /// Element i is worked by door button i+1; only the first six elements can be reached through
    /// the toggle methods.
    /// </summary>
    public CYVEVIACadaPortaBus[] PortasDireitas;
    public CYVEVIACadaPortaBus[] PortasEsquerdas;

    /// <summary>
    /// Each transform is expected to carry a lugarNoBusao component, read in Start and by the
    /// periodic release.
    /// </summary>
    public Transform[] pedsEmPe;
    public Transform[] pedsSentados;
    CYVEVIAControlesBus scriptControleBus;

    public Transform localEsperarSaida;
    public bool EhPontoEsquerdo = false;

    /// <summary>
    /// Set from outside to request a side switch; Update consumes it only when the bus has doors on
    /// both sides, and otherwise it stays set.
    /// </summary>
    [HideInInspector] public bool clicouPraMudarLado = false;

    /// <summary>
    /// Start appends the components of pedsSentados and pedsEmPe to these lists and shuffles them,
    /// so the first-free scan in ReservaLugar lands on a random place.
    /// </summary>
    public List<lugarNoBusao> listaLugaresSentados = new List<lugarNoBusao>();
    public List<lugarNoBusao> listaLugaresEmPe = new List<lugarNoBusao>();


    /// <summary>
    /// Speed in km/h, compared with speedkmh, at or above which the guard blocks every door toggle.
    /// </summary>
    float velocidadeAnjoDaGuardaPraPorta = 2.0f;



    /// <summary>
    /// Clears tahOcupado on every place not flagged temGenteMesmo, which releases places that
    /// ReservaLugar marked but nobody filled; places flagged temGenteMesmo keep their mark. Runs
    /// from the InvokeRepeating set up in Start.
    /// </summary>
    void LiberaLugaresOcupadosSemNinguem()
    {
        foreach(Transform cadaSitxx in pedsSentados)
        {
            // The try wraps each seat separately, so a seat whose component access throws is
            // skipped and the loop goes on with the next one.
            try
            {
                lugarNoBusao scriptLugarNoBusao = cadaSitxx.GetComponent<lugarNoBusao>();
                if (!scriptLugarNoBusao.temGenteMesmo)
                {
                    scriptLugarNoBusao.tahOcupado = false;
                }   
            }
            catch { }
        }    

            foreach(Transform cadaPed in pedsEmPe)
            {
                lugarNoBusao scriptLugarNoBusao = cadaPed.GetComponent<lugarNoBusao>();
                if (!scriptLugarNoBusao.temGenteMesmo)
                {
                    scriptLugarNoBusao.tahOcupado = false;
                }
            }
        

    }








    /// <summary>
    /// Reserves the first free place for pedQueVaiEntrar, trying the seated list before the
    /// standing list, and marks it tahOcupado at once so a later caller cannot take the same place.
    /// It then writes the place, whether it is a seat and its ehAntesDaCatraca flag onto the
    /// passenger's Passageiros component. Returns false and leaves the passenger untouched when
    /// both lists are full. Example: with every seat taken and the second standing place free, the
    /// passenger gets that place with passageiroSentadoNoBusao false.
    /// </summary>
    public bool ReservaLugar(Transform pedQueVaiEntrar)
    {
        Transform locSit = null, locAe = null;

        bool ehSit = false, aeCatraca = false;

        try
        {
            foreach (lugarNoBusao cadaLugarSit in listaLugaresSentados)
            {
                if (!cadaLugarSit.tahOcupado)
                {
                    locSit = cadaLugarSit.transform;
                    cadaLugarSit.tahOcupado = true;
                    ehSit = true;
                    aeCatraca = cadaLugarSit.ehAntesDaCatraca;
                    break;
                }
            }
        }
        catch { }

        try
        {
            // Standing places are scanned only when no seat was found, so they fill only after
            // every seat is taken.
            if (locSit == null)
            {
                foreach (lugarNoBusao cadaLugarAe in listaLugaresEmPe)
                {
                    if (!cadaLugarAe.tahOcupado)
                    {
                        locAe = cadaLugarAe.transform;
                        cadaLugarAe.tahOcupado = true;
                        ehSit = false;
                        aeCatraca = cadaLugarAe.ehAntesDaCatraca;
                        break;
                    }
                }
            }
        }
        catch { }




        // Uses Unity's object-to-bool conversion, which is true for a non-null, not-destroyed
        // transform; at most one of the two is set at this point.
        if (locAe || locSit)
        {
            Passageiros psgr = pedQueVaiEntrar.GetComponent<Passageiros>();
            // locAe is set only when locSit is null, so this takes whichever place was found.
            psgr.meuLugarNoBusao = (locSit) ? locSit : locAe;
            psgr.passageiroSentadoNoBusao = ehSit;
            psgr.ehLugarAntesDaCatraca = aeCatraca;
            return true;
        }
        else
        {
            return false;
        }
    }








    /// <summary>
    /// Splits the two door arrays into entry and exit lists by each door's ehEntrada and ehSaida
    /// flags and records which sides have doors. It then tells the mobile controls to show the side
    /// switcher only when both sides have doors. A bus with left doors only starts with the left
    /// side selected, while with right doors only the default false already selects the right side.
    /// </summary>
    void AtualizaListasDePortas()
    {
        PortasEntradasDireitas.Clear();
        PortasEntradasEsquerdas.Clear();
        PortasSaidasDireitas.Clear();
        PortasSaidasEsquerdas.Clear();

        foreach (CYVEVIACadaPortaBus cadaPorta in PortasDireitas)
        {
            if (cadaPorta.ehEntrada) PortasEntradasDireitas.Add(cadaPorta);
            if (cadaPorta.ehSaida) PortasSaidasDireitas.Add(cadaPorta);
        }

        foreach (CYVEVIACadaPortaBus cadaPorta in PortasEsquerdas)
        {
            if (cadaPorta.ehEntrada) PortasEntradasEsquerdas.Add(cadaPorta);
            if (cadaPorta.ehSaida) PortasSaidasEsquerdas.Add(cadaPorta);
        }



        temPortasEsquerdas = (PortasEsquerdas.Length > 0);
        temPortasDireitas = (PortasDireitas.Length > 0);
        if (temPortasEsquerdas && !temPortasDireitas) ehPraAbrirNaEsquerda = true;
        CyveviaMobileControls.instance.MostraEscondeAlternadorPortasEsquerdas(temPortasDireitas && temPortasEsquerdas);
    }







    /// <summary>
    /// Caches the CYVEVIAControlesBus on the same GameObject; the door toggles, the all-doors
    /// command and TemPortaDeSaidaAberta all read or write it.
    /// </summary>
    void Awake()
    {
        try
        {
            scriptControleBus = GetComponent<CYVEVIAControlesBus>();
        }
        catch { scriptControleBus = null; }
    }







    /// <summary>
    /// Appends the lugarNoBusao of each transform in pedsSentados and pedsEmPe to the two place
    /// lists. It then shuffles each list through an array copy with RandomizadorDeListas.Randomize
    /// and rebuilds the lists from the shuffled arrays. Entries already put in the lists through
    /// the Inspector are kept and shuffled with the rest.
    /// </summary>
    void AtualizaListaDeLugares()
    {
        try
        {
            // If a lookup throws partway, the remaining transforms are not added, but the lists
            // built so far are still shuffled below.
            foreach (Transform cadaSitxx in pedsSentados)
                listaLugaresSentados.Add(cadaSitxx.GetComponent<lugarNoBusao>());

            foreach (Transform cadaAexx in pedsEmPe)
                listaLugaresEmPe.Add(cadaAexx.GetComponent<lugarNoBusao>());
        }
        catch { }


        lugarNoBusao[] lSitxxArray = listaLugaresSentados.ToArray();
        lugarNoBusao[] lAexxArray = listaLugaresEmPe.ToArray();
        RandomizadorDeListas.Randomize(lSitxxArray);
        RandomizadorDeListas.Randomize(lAexxArray);

        listaLugaresSentados.Clear();
        listaLugaresEmPe.Clear();

        listaLugaresSentados = lSitxxArray.ToList();
        listaLugaresEmPe = lAexxArray.ToList();


    }




    /// <summary>
    /// Builds the place lists first, then the door lists; the door lists must exist before any
    /// toggle runs, because TemPortaDeSaidaAberta reads them.
    /// </summary>
    void Start()
    {
        AtualizaListaDeLugares();
        AtualizaListasDePortas();

        // The method is called by name, first 10 s after Start and then every 30 s; renaming
        // LiberaLugaresOcupadosSemNinguem breaks this without a compile error.
        InvokeRepeating("LiberaLugaresOcupadosSemNinguem", 10, 30.0f);
    }







    /// <summary>
    /// Ends the short window, opened by AbreFechaTodasAsPortas, during which
    /// acabouDeClicarBtTodasAsPortas stays true.
    /// </summary>
    void DesativaBotaoTdsPortasOn()
    {
        scriptControleBus.acabouDeClicarBtTodasAsPortas = false;
    }
    /// <summary>
    /// Toggles doors one to six on the selected side, each through its own method, so each door
    /// flips independently: an open door closes and a closed one opens. Indexes past the end of
    /// that side's array throw inside each toggle and are swallowed there, so buses with fewer than
    /// six doors are handled.
    /// </summary>
    public void AbreFechaTodasAsPortas()
    {
        // Cancelling the pending reset before setting the flag means repeated presses restart the
        // 0.3 s window instead of cutting it short.
        CancelInvoke("DesativaBotaoTdsPortasOn");
        scriptControleBus.acabouDeClicarBtTodasAsPortas = true;


        if (ehPraAbrirNaEsquerda)
        {
            AbreFechaPortaEsq1();
            AbreFechaPortaEsq2();
            AbreFechaPortaEsq3();
            AbreFechaPortaEsq4();
            AbreFechaPortaEsq5();
            AbreFechaPortaEsq6();          
        }
        else
        {
            AbreFechaPortaDir1();
            AbreFechaPortaDir2();
            AbreFechaPortaDir3();
            AbreFechaPortaDir4();
            AbreFechaPortaDir5();
            AbreFechaPortaDir6();           
        }

        Invoke("DesativaBotaoTdsPortasOn", 0.3f);
    }






    /// <summary>
    /// Toggles right door 1. Example: with temAnjoDaGuarda set and speedkmh 5, it returns before
    /// touching the door; at 1.5 km/h it flips tahAberta.
    /// </summary>
    public void AbreFechaPortaDir1()
    {
        // Set before the guard check, so even a blocked press selects the right side.
        ehPraAbrirNaEsquerda = false;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            // SetPodeAnimar runs before the state flips. An index past the end of the array throws
            // here and is swallowed, and the exit-door check below still runs.
            PortasDireitas[0].SetPodeAnimar();
            PortasDireitas[0].tahAberta = !PortasDireitas[0].tahAberta;

            // Any toggle of an exit door, whether it opens or closes, clears jaTocouCampainha.
            if (PortasDireitas[0].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasDireitas[0].tahAberta)
                scriptControleBus.TocaSomPorta1Abrindo();
            else
                scriptControleBus.TocaSomPorta1Fechando();
        }
        catch { }

        // Re-checks the exit doors after every toggle, so the stop request is cleared as soon as
        // one of them is open.
        TemPortaDeSaidaAberta();
    }
    /// <summary>
    /// Same steps as AbreFechaPortaDir1, for right door 2 with the door-2 sounds.
    /// </summary>
    public void AbreFechaPortaDir2()
    {
        ehPraAbrirNaEsquerda = false;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasDireitas[1].SetPodeAnimar();
            PortasDireitas[1].tahAberta = !PortasDireitas[1].tahAberta;

            if (PortasDireitas[1].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasDireitas[1].tahAberta)
                scriptControleBus.TocaSomPorta2Abrindo();
            else
                scriptControleBus.TocaSomPorta2Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }
    /// <summary>
    /// Same steps for right door 3; right doors 3 to 6 all use TocaSomPorta3Abrindo and
    /// TocaSomPorta3Fechando.
    /// </summary>
    public void AbreFechaPortaDir3()
    {
        ehPraAbrirNaEsquerda = false;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasDireitas[2].SetPodeAnimar();
            PortasDireitas[2].tahAberta = !PortasDireitas[2].tahAberta;

            if (PortasDireitas[2].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasDireitas[2].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }
    public void AbreFechaPortaDir4()
    {
        ehPraAbrirNaEsquerda = false;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasDireitas[3].SetPodeAnimar();
            PortasDireitas[3].tahAberta = !PortasDireitas[3].tahAberta;

            if (PortasDireitas[3].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasDireitas[3].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }
    public void AbreFechaPortaDir5()
    {
        ehPraAbrirNaEsquerda = false;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasDireitas[4].SetPodeAnimar();
            PortasDireitas[4].tahAberta = !PortasDireitas[4].tahAberta;

            if (PortasDireitas[4].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasDireitas[4].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }
    public void AbreFechaPortaDir6()
    {
        ehPraAbrirNaEsquerda = false;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasDireitas[5].SetPodeAnimar();
            PortasDireitas[5].tahAberta = !PortasDireitas[5].tahAberta;

            if (PortasDireitas[5].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasDireitas[5].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }


    /// <summary>
    /// Same steps as the right-side toggles, for left door 1: it selects the left side and uses the
    /// left door-1 sounds.
    /// </summary>
    public void AbreFechaPortaEsq1()
    {
        ehPraAbrirNaEsquerda = true;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasEsquerdas[0].SetPodeAnimar();
            PortasEsquerdas[0].tahAberta = !PortasEsquerdas[0].tahAberta;

            if (PortasEsquerdas[0].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasEsquerdas[0].tahAberta)
                scriptControleBus.TocaSomPortaEsquerda1Abrindo();
            else
                scriptControleBus.TocaSomPortaEsquerda1Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }
    public void AbreFechaPortaEsq2()
    {
        ehPraAbrirNaEsquerda = true;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasEsquerdas[1].SetPodeAnimar();
            PortasEsquerdas[1].tahAberta = !PortasEsquerdas[1].tahAberta;

            if (PortasEsquerdas[1].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasEsquerdas[1].tahAberta)
                scriptControleBus.TocaSomPortaEsquerda2Abrindo();
            else
                scriptControleBus.TocaSomPortaEsquerda2Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }
    public void AbreFechaPortaEsq3()
    {
        ehPraAbrirNaEsquerda = true;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasEsquerdas[2].SetPodeAnimar();
            PortasEsquerdas[2].tahAberta = !PortasEsquerdas[2].tahAberta;

            if (PortasEsquerdas[2].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasEsquerdas[2].tahAberta)
                scriptControleBus.TocaSomPortaEsquerda3Abrindo();
            else
                scriptControleBus.TocaSomPortaEsquerda3Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }
    /// <summary>
    /// Left doors 4 to 6 use TocaSomPorta3Abrindo and TocaSomPorta3Fechando.
    /// </summary>
    public void AbreFechaPortaEsq4()
    {
        ehPraAbrirNaEsquerda = true;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasEsquerdas[3].SetPodeAnimar();
            PortasEsquerdas[3].tahAberta = !PortasEsquerdas[3].tahAberta;

            if (PortasEsquerdas[3].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasEsquerdas[3].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }
    public void AbreFechaPortaEsq5()
    {
        ehPraAbrirNaEsquerda = true;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasEsquerdas[4].SetPodeAnimar();
            PortasEsquerdas[4].tahAberta = !PortasEsquerdas[4].tahAberta;

            if (PortasEsquerdas[4].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasEsquerdas[4].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }
    public void AbreFechaPortaEsq6()
    {
        ehPraAbrirNaEsquerda = true;

        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta)
        {
            return;
        }

        try
        {
            PortasEsquerdas[5].SetPodeAnimar();
            PortasEsquerdas[5].tahAberta = !PortasEsquerdas[5].tahAberta;

            if (PortasEsquerdas[5].ehSaida) scriptControleBus.jaTocouCampainha = false;

            if (PortasEsquerdas[5].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch { }

        TemPortaDeSaidaAberta();
    }








    /// <summary>
    /// Applies a pending side switch, then handles at most one door button per frame. The all-doors
    /// button wins; otherwise the first released door button found goes to the door with that
    /// number on the selected side.
    /// </summary>
    void Update()
    {
        if (temPortasEsquerdas && temPortasDireitas && clicouPraMudarLado)
        {
            clicouPraMudarLado = false;
            ehPraAbrirNaEsquerda = !ehPraAbrirNaEsquerda;
        }

        // GetButtonUp fires once on release, so holding the button down does not toggle the doors
        // again.
        if (Input.GetButtonUp(CyveviaInputConstants.strOpenCloseAllDoors))
        {
            AbreFechaTodasAsPortas();
            return;
        }


        // The strRightDoorN buttons serve both sides; ehPraAbrirNaEsquerda decides whether they
        // reach left or right door N.
        if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor1))
        {
            if (ehPraAbrirNaEsquerda)
            {
                AbreFechaPortaEsq1();
                return;
            }
            else
            {
                AbreFechaPortaDir1();
                return;
            }
        }

        if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor2))
        {
            if (ehPraAbrirNaEsquerda)
            {
                AbreFechaPortaEsq2();
                return;
            }
            else
            {
                AbreFechaPortaDir2();
                return;
            }
        }

        if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor3))
        {
            if (ehPraAbrirNaEsquerda)
            {
                AbreFechaPortaEsq3();
                return;
            }
            else
            {
                AbreFechaPortaDir3();
                return;
            }
        }

        if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor4))
        {
            if (ehPraAbrirNaEsquerda)
            {
                AbreFechaPortaEsq4();
                return;
            }
            else
            {
                AbreFechaPortaDir4();
                return;
            }
        }

        if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor5))
        {
            if (ehPraAbrirNaEsquerda)
            {
                AbreFechaPortaEsq5();
                return;
            }
            else
            {
                AbreFechaPortaDir5();
                return;
            }
        }

        if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor6))
        {
            if (ehPraAbrirNaEsquerda)
            {
                AbreFechaPortaEsq6();
                return;
            }
            else
            {
                AbreFechaPortaDir6();
                return;
            }
        }

    }







    /// <summary>
    /// Returns true if any exit door on either side is open, and in that case turns the stop
    /// request off through LigaParadaSolicitada(false). It never turns the request on, and doors
    /// that are entry-only are not checked.
    /// </summary>
    public bool TemPortaDeSaidaAberta()
    {
        bool temEsq = false, temDir = false;

        for (int cadaPorta = 0; cadaPorta < PortasSaidasEsquerdas.Count; ++cadaPorta)
            if (PortasSaidasEsquerdas[cadaPorta].tahAberta) temEsq = true;

        for (int cadaPorta = 0; cadaPorta < PortasSaidasDireitas.Count; ++cadaPorta)
            if (PortasSaidasDireitas[cadaPorta].tahAberta) temDir = true;

        if (temDir || temEsq)
            scriptControleBus.LigaParadaSolicitada(false);

        return (temEsq || temDir);
    }
    /// <summary>
    /// Returns true as soon as any door in the four entry and exit lists is open; a door flagged
    /// neither entry nor exit is in no list, so it is never counted.
    /// </summary>
    public bool TemAlgumaPortaAberta()
    {

        for (int cadaPorta = 0; cadaPorta < PortasEntradasDireitas.Count; ++cadaPorta)
            if (PortasEntradasDireitas[cadaPorta].tahAberta) return true;

        for (int cadaPorta = 0; cadaPorta < PortasSaidasDireitas.Count; ++cadaPorta)
            if (PortasSaidasDireitas[cadaPorta].tahAberta) return true;

        for (int cadaPorta = 0; cadaPorta < PortasEntradasEsquerdas.Count; ++cadaPorta)
            if (PortasEntradasEsquerdas[cadaPorta].tahAberta) return true;

        for (int cadaPorta = 0; cadaPorta < PortasSaidasEsquerdas.Count; ++cadaPorta)
            if (PortasSaidasEsquerdas[cadaPorta].tahAberta) return true;

        return false;
    }







    void VeSePodeSair()
    {

        if (EhPontoEsquerdo)
        {
            for (int cadaPorta = 0; cadaPorta < PortasSaidasEsquerdas.Count; ++cadaPorta)
            {
                if (PortasSaidasEsquerdas[cadaPorta].tahAberta)
                {
                   
                }
            }
        }
        else
        {
            for (int cadaPorta = 0; cadaPorta < PortasSaidasDireitas.Count; ++cadaPorta)
            {
                if (PortasSaidasDireitas[cadaPorta].tahAberta)
                {
                    
                }
            }
        }
    }








}

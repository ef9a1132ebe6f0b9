/*
 * Keeps the bus's right and left door arrays and, at Start, sorts each door into entry and exit
 * lists by its ehEntrada and ehSaida flags; a door with both flags goes into both lists. Each
 * frame, Update watches for key releases and toggles the tahAberta state of one door by index.
 * Keypad divide or F5 selects index 0, keypad multiply or F6 selects 1, keypad minus or F7 selects
 * 2, and F8 selects 3; holding either shift key chooses the left side instead of the right. At
 * most one door toggles per frame, because the key checks form an else-if chain.
 */
using System.Collections.Generic;
using UnityEngine;


public class PortasBusNOVO : MonoBehaviour {

    public List<CYVEVIACadaPortaBus> PortasEntradasDireitas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasEntradasEsquerdas = new List<CYVEVIACadaPortaBus>();

    public List<CYVEVIACadaPortaBus> PortasSaidasDireitas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasSaidasEsquerdas = new List<CYVEVIACadaPortaBus>();

    public CYVEVIACadaPortaBus[] PortasDireitas;
    public CYVEVIACadaPortaBus[] PortasEsquerdas;

    /// <summary>
    /// The lists are cleared first, so calling this again rebuilds them from the arrays instead of
    /// appending duplicates. Both arrays and every element in them must be assigned before this
    /// runs, because each item's flags are read directly.
    /// </summary>
    void AtualizaListasDePortas()
    {
        PortasEntradasDireitas.Clear();
        PortasEntradasEsquerdas.Clear();
        PortasSaidasDireitas.Clear();
        PortasSaidasEsquerdas.Clear();

        foreach (var item in this.PortasDireitas)
        {
            if (item.ehEntrada)
            {
                PortasEntradasDireitas.Add(item);
            }

            if (item.ehSaida)
            {
                PortasSaidasDireitas.Add(item);
            }
        }

        foreach (var item in this.PortasEsquerdas)
        {
            if (item.ehEntrada)
            {
                PortasEntradasEsquerdas.Add(item);
            }

            if (item.ehSaida)
            {
                PortasSaidasEsquerdas.Add(item);
            }
        }
    }

    void Start()
    {
        this.AtualizaListasDePortas();
	}

    void Update()
    {

        // GetKeyUp is true only on the frame the key is released, so holding a key toggles the
        // door once. Shift is sampled with GetKey on that same frame. For example, releasing F6
        // while holding left shift flips PortasEsquerdas[1].tahAberta.
        if (Input.GetKeyUp(KeyCode.KeypadDivide) == true || Input.GetKeyUp(KeyCode.F5) == true)
        {
            if (Input.GetKey(KeyCode.RightShift) == true || Input.GetKey(KeyCode.LeftShift) == true)
            {
                try
                {
                    // When this side has fewer doors than the index asks for, the empty catch
                    // swallows the error and the key does nothing.
                    this.PortasEsquerdas[0].tahAberta = !this.PortasEsquerdas[0].tahAberta;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    // This is the no-shift case, so it toggles the door on the right side at the
                    // same index.
                    this.PortasDireitas[0].tahAberta = !this.PortasDireitas[0].tahAberta;
                }
                catch
                {

                }
            }
        }
        else if (Input.GetKeyUp(KeyCode.KeypadMultiply) == true || Input.GetKeyUp(KeyCode.F6) == true)
        {
            if (Input.GetKey(KeyCode.RightShift) == true || Input.GetKey(KeyCode.LeftShift) == true)
            {
                try
                {
                    this.PortasEsquerdas[1].tahAberta = !this.PortasEsquerdas[1].tahAberta;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    this.PortasDireitas[1].tahAberta = !this.PortasDireitas[1].tahAberta;
                }
                catch
                {

                }
            }
        }
        else if (Input.GetKeyUp(KeyCode.KeypadMinus) == true || Input.GetKeyUp(KeyCode.F7) == true)
        {
            if (Input.GetKey(KeyCode.RightShift) == true || Input.GetKey(KeyCode.LeftShift) == true)
            {
                try
                {
                    this.PortasEsquerdas[2].tahAberta = !this.PortasEsquerdas[2].tahAberta;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    this.PortasDireitas[2].tahAberta = !this.PortasDireitas[2].tahAberta;
                }
                catch
                {

                }
            }
        }
        else if(Input.GetKeyUp(KeyCode.F8) == true)
        {
            // F8 has no keypad alternative, unlike the three branches above it.
            if (Input.GetKey(KeyCode.RightShift) == true || Input.GetKey(KeyCode.LeftShift) == true)
            {
                try
                {
                    this.PortasEsquerdas[3].tahAberta = !this.PortasEsquerdas[3].tahAberta;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    this.PortasDireitas[3].tahAberta = !this.PortasDireitas[3].tahAberta;
                }
                catch
                {

                }
            }
        }
    }

}//end class

/*
 * Shows image slides from a slides folder on a UI RawImage while
 * CyveviaMobileControls.apertandoTab is true. The feature is on only if enabled.txt exists in that
 * folder when Start runs; later changes to that file are not seen. Update maps keys 1–9 and A–Z to
 * slide ids, and 0 or Space to hiding. TentaMostrar loads the matching PNG into the image and
 * shows obj, or hides it when the id is 0, the file is missing or loading throws.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using NAudio.Wave;
using NVorbis;
using System.Media;
using System.Timers;
using UnityStandardAssets.ImageEffects;

public class SlideFundoCanvas : MonoBehaviour
{
    public RawImage img;
    public GameObject obj;

    /// <summary>
    /// Cached result of slidesAtivados; while it is false, Update returns at once and reads no
    /// input.
    /// </summary>
    private bool tahAtivado;

    private bool slidesAtivados()
    {
        // The path is built by plain concatenation, so pastaSlides must already end with a
        // directory separator.
        return System.IO.File.Exists(ProtonPaths.pastaSlides + "enabled.txt");
    }

    void Start()
    {
        AtualizaEstadoAtivados();
    }

    private void AtualizaEstadoAtivados()
    {
        this.tahAtivado = this.slidesAtivados();
    }

    /// <summary>
    /// Example: id "k" loads pastaSlides + "k.png", while id "0" never touches the disk and always
    /// hides the slide.
    /// </summary>
    private void TentaMostrar(string id)
    {
        if (id.Equals("0"))
        {
            this.LimpaImagem();
        }
        else
        {
            string caminhoArquivo = ProtonPaths.pastaSlides + id + ".png";
            // A missing file hides whatever slide was showing rather than leaving the old one up.
            if (System.IO.File.Exists(caminhoArquivo))
            {
                try
                {
                    Texture2D tx = CyveviaUtils.CarregaTextura(caminhoArquivo , false);
                    this.img.texture = tx;
                    this.obj.SetActive(true);
                }
                catch
                {
                    // A file that exists but fails to load also hides the image.
                    this.LimpaImagem();
                }
            }
            else
            {
                this.LimpaImagem();
            }
        }
    }

    /// <summary>
    /// Clears the texture and hides obj together, so an empty image frame is never left visible.
    /// </summary>
    private void LimpaImagem()
    {
        this.img.texture = null;
        this.obj.SetActive(false);
    }

    void Update()
    {
        if (!tahAtivado)
            return;

        if (CyveviaMobileControls.apertandoTab)
        {
            // Only the first matching key in this else-if chain acts per frame, and 0 or Space is
            // checked first, so hiding wins over a slide key pressed on the same frame.
            if (Input.GetKeyDown(KeyCode.Alpha0) || Input.GetKeyDown(KeyCode.Space))
            {
                this.TentaMostrar("0");
            }
            else if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                this.TentaMostrar("1");
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                this.TentaMostrar("2");
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                this.TentaMostrar("3");
            }
            else if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                this.TentaMostrar("4");
            }
            else if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                this.TentaMostrar("5");
            }
            else if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                this.TentaMostrar("6");
            }
            else if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                this.TentaMostrar("7");
            }
            else if (Input.GetKeyDown(KeyCode.Alpha8))
            {
                this.TentaMostrar("8");
            }
            else if (Input.GetKeyDown(KeyCode.Alpha9))
            {
                this.TentaMostrar("9");
            }
            else if (Input.GetKeyDown(KeyCode.A))
            {
                // Letter keys use lowercase ids, so their files must be named a.png through z.png.
                this.TentaMostrar("a");
            }
            else if (Input.GetKeyDown(KeyCode.B))
            {
                this.TentaMostrar("b");
            }
            else if (Input.GetKeyDown(KeyCode.C))
            {
                this.TentaMostrar("c");
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                this.TentaMostrar("d");
            }
            else if (Input.GetKeyDown(KeyCode.E))
            {
                this.TentaMostrar("e");
            }
            else if (Input.GetKeyDown(KeyCode.F))
            {
                this.TentaMostrar("f");
            }
            else if (Input.GetKeyDown(KeyCode.G))
            {
                this.TentaMostrar("g");
            }
            else if (Input.GetKeyDown(KeyCode.H))
            {
                this.TentaMostrar("h");
            }
            else if (Input.GetKeyDown(KeyCode.I))
            {
                this.TentaMostrar("i");
            }
            else if (Input.GetKeyDown(KeyCode.J))
            {
                this.TentaMostrar("j");
            }
            else if (Input.GetKeyDown(KeyCode.K))
            {
                this.TentaMostrar("k");
            }
            else if (Input.GetKeyDown(KeyCode.L))
            {
                this.TentaMostrar("l");
            }
            else if (Input.GetKeyDown(KeyCode.M))
            {
                this.TentaMostrar("m");
            }
            else if (Input.GetKeyDown(KeyCode.N))
            {
                this.TentaMostrar("n");
            }
            else if (Input.GetKeyDown(KeyCode.O))
            {
                this.TentaMostrar("o");
            }
            else if (Input.GetKeyDown(KeyCode.P))
            {
                this.TentaMostrar("p");
            }
            else if (Input.GetKeyDown(KeyCode.Q))
            {
                this.TentaMostrar("q");
            }
            else if (Input.GetKeyDown(KeyCode.R))
            {
                this.TentaMostrar("r");
            }
            else if (Input.GetKeyDown(KeyCode.S))
            {
                this.TentaMostrar("s");
            }
            else if (Input.GetKeyDown(KeyCode.T))
            {
                this.TentaMostrar("t");
            }
            else if (Input.GetKeyDown(KeyCode.U))
            {
                this.TentaMostrar("u");
            }
            else if (Input.GetKeyDown(KeyCode.V))
            {
                this.TentaMostrar("v");
            }
            else if (Input.GetKeyDown(KeyCode.W))
            {
                this.TentaMostrar("w");
            }
            else if (Input.GetKeyDown(KeyCode.X))
            {
                this.TentaMostrar("x");
            }
            else if (Input.GetKeyDown(KeyCode.Y))
            {
                this.TentaMostrar("y");
            }
            else if (Input.GetKeyDown(KeyCode.Z))
            {
                this.TentaMostrar("z");
            }
        }
    }
}

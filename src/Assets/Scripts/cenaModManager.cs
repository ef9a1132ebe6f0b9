/*
 * Fills a bus-mod picker from a list fetched from a server. On first entry, a WebClient downloads
 * the list zip into the temp download folder, extracts it and reloads this scene. The reload finds
 * the extracted text file, parses it into entries that fill the dropdown, and deletes the
 * downloaded files. The dropdown value is the shared index into listaDados for every button:
 * preview, opening the public page, downloading the selected mod or one typed by name, and
 * extracting an already downloaded zip. arquivoIniBus must be set in Awake before PreencheLista
 * runs.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Net;
using System.ComponentModel;
using System.IO.Compression;
using UnityEngine.Networking;
using XenStudio;
using System.Linq;
using UnityEngine.Purchasing;

public class cenaModManager : MonoBehaviour
{

    public GameObject aguarde;
    public Button botaoDownloadAutomatico;
    public Dropdown listaEscolhaBus;
    public RawImage imgDoBus;
    /// <summary>
    /// Overwritten in Awake with the path of the extracted list text file, before PreencheLista
    /// checks whether it exists.
    /// </summary>
    string arquivoIniBus = "zzz";
    /// <summary>
    /// Static, so it keeps its value across the SceneManager.LoadScene reload that follows a
    /// successful list extraction.
    /// </summary>
    public static bool jaBaixou = false;




    /// <summary>
    /// Same order as the dropdown options, so listaEscolhaBus.value indexes it directly; changing
    /// one without the other mismatches names and download URLs.
    /// </summary>
    private List<DadosMods> listaDados;
    private string nomeArquivoZIPDaLista = "1buseslist.zip";
    private Texture2D load_s01_texture;
    private string arquivoZIPDaLista = "https://files.modserver.example/buses/1buseslist.zip";
    /// <summary>
    /// A name typed in ClicouBaixarPeloNome is appended to this prefix together with ".zip".
    /// </summary>
    private string urlModPeloNome = "https://files.modserver.example/buses/";


    private string uri;
    /// <summary>
    /// Written by client_DownloadProgressChanged while the list download runs.
    /// </summary>
    private float progress;
    private string bytes;
    private bool downloading;
    private bool finished;
    private string arquivoBaixado;
    /// <summary>
    /// Set by CancelDownload and checked first in DownloadFileCompleted, so a cancelled download is
    /// not handled as a success or a network error.
    /// </summary>
    private bool cancelled;
    private WebClient client;
    private string savePath;


    /// <summary>
    /// Steps the selection by indice and wraps at both ends. With 5 options, value 4 and indice 1
    /// becomes 0, and value 0 and indice -1 becomes 4. Any other case just adds indice. If setting
    /// the value throws, the selection goes back to 0.
    /// </summary>
    public void SetasVoltarAvancar(int indice)
    {
        try
        {
            if (listaEscolhaBus.value == (listaEscolhaBus.options.Count - 1) && indice > 0)
            {
                listaEscolhaBus.value = 0 ;
            }
            else
            {
                if (listaEscolhaBus.value == 0 && indice < 0)
                {
                    listaEscolhaBus.value = listaEscolhaBus.options.Count - 1;
                } else
                {
                    listaEscolhaBus.value = listaEscolhaBus.value + indice;
                }
            }
        } catch
        {
            listaEscolhaBus.value = 0;
        }
    }


    /// <summary>
    /// Only one key is handled per frame: Escape leaves the scene, and the arrow keys step the
    /// dropdown like the arrow buttons.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            clicouVoltar();
            return;
        }
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            SetasVoltarAvancar(-1);
            return;
        }
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            SetasVoltarAvancar(1);
            return;
        }

    }

    public void clicouVoltar()
    {
        // Frees memory, including preview textures, before returning to scene index 0.
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// The text file exists only after a successful list extraction followed by the scene reload.
    /// Then it is parsed straight away. Otherwise the wait panel is shown and the download starts,
    /// and the reload that follows extraction calls this method again through Awake.
    /// </summary>
    public void PreencheLista() {
        if (File.Exists(arquivoIniBus)) {
            //cria lista
            aguarde.SetActive(false);
            CarregaIniDoArquivo();
            return;
        }
        aguarde.SetActive(true) ;
        DownloadFile();
    }

    /// <summary>
    /// Empties the temp download folder: files one by one, then each subfolder with its contents.
    /// The folder itself is kept.
    /// </summary>
    public static void DeletaCache() {
        DirectoryInfo Pasta = new DirectoryInfo(ProtonPaths.pastaTempDownload);
        foreach (FileInfo f in Pasta.GetFiles())
        {
            f.Delete();
        }
        foreach (DirectoryInfo d in Pasta.GetDirectories())
        {
            d.Delete(true);
        }
    }
    /// <summary>
    /// Reads sections getbus1, getbus2 and so on, and stops at the first number that has no
    /// section. For example, with getbus1, getbus2 and getbus4 present, only two entries are
    /// loaded. Missing keys get the defaults given here. An entry is free only when fdl reads
    /// exactly 1.
    /// </summary>
    void CarregaIniDoArquivo() {
        INIParser ini = new INIParser();
        ini.Open(arquivoIniBus);
        int indice = 0;
        bool continua = true;
        listaDados = new List<DadosMods>();
        while (continua) {
            indice += 1;
            string nomeSecao = "getbus" + indice;
            if (ini.IsSectionExists(nomeSecao))
            {
                DadosMods dadosAdd = new DadosMods();
                dadosAdd.fileurl = ini.ReadValue(nomeSecao, "fileurl", "zzz");
                dadosAdd.name = ini.ReadValue(nomeSecao, "name", "zzz");
                dadosAdd.preview = ini.ReadValue(nomeSecao, "preview", "zzz");
                dadosAdd.publicurl = ini.ReadValue(nomeSecao, "publicurl", "http://www.modsite.example");
                dadosAdd.isFreeDownload = ini.ReadValue(nomeSecao, "fdl", 0) == 1 ;
                listaDados.Add(dadosAdd);
                
            } else {
                continua = false;
            }
        }
        ini.Close();
        //apaga arquivos do dowload
        try
        {
            // With the text file and zip removed, the next PreencheLista downloads the list again
            // instead of reusing this copy.
            File.Delete(arquivoIniBus);
            File.Delete(ProtonPaths.pastaTempDownload + "/" + nomeArquivoZIPDaLista);
        }
        catch { }

        // Names are added in listaDados order to keep the index match that every button relies on.
        List<string> listaNomes = new List<string>();
        foreach (DadosMods dadosAdd in listaDados)
        {
            try {
                listaNomes.Add(dadosAdd.name);
            } catch { }
        }
        try
        {
            listaEscolhaBus.ClearOptions();
        }
        catch { }
        try
        {
            listaEscolhaBus.AddOptions(listaNomes);
        }
        catch { }
        try
        {
            listaEscolhaBus.value = 0;
        }
        catch { }
        // Shows the preview for entry 0, which was just selected.
        AtualizaListaVisualizacao();
    }


    private void Awake()
    {
        // Must run before PreencheLista, which tests this path.
        arquivoIniBus = ProtonPaths.pastaTempDownload + "/" + "1buseslist.txt";
        PreencheLista();
        // -1 is SleepTimeout.NeverSleep, which keeps the screen on while the scene is open.
        // OnDestroy restores the system setting (-2).
        Screen.sleepTimeout = -1;
    }
    private void OnDestroy()
    {
        Screen.sleepTimeout = -2;
    }

    /// <summary>
    /// Loads the selected entry's preview image by its file name inside the temp download folder.
    /// If the file is missing or unreadable, the image stays empty. The outer catch also covers an
    /// empty list, where indexing listaDados throws.
    /// </summary>
    public void AtualizaListaVisualizacao() {
        try
        {
            imgDoBus.texture = null;
            string arquivoFoto = ProtonPaths.pastaTempDownload + "/" + listaDados[listaEscolhaBus.value].preview;
            if (File.Exists(arquivoFoto))
            {
                try {
                    byte[] fileData = File.ReadAllBytes(arquivoFoto);
                    load_s01_texture = null;
                    // The 1x1 size is only initial; LoadImage resizes the texture to the decoded
                    // image.
                    load_s01_texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
                    load_s01_texture.LoadImage(fileData);
                    imgDoBus.texture = load_s01_texture;
                }
                catch { imgDoBus.texture = null; }
            }
            else {
                imgDoBus.texture = null;
            }
            System.GC.Collect();
            Resources.UnloadUnusedAssets();
        } catch { }
    }

    public void clicouExtrairModBus() {
        StartCoroutine(ExtraiModBus());
    }
    /// <summary>
    /// Builds the zip path from the temp folder and the file-name part of the selected fileurl,
    /// then extracts it into the bus mods folder. The whole extraction runs synchronously before
    /// the single yield. An extraction that throws, for example because a target file already
    /// exists, shows the failure message.
    /// </summary>
    public IEnumerator ExtraiModBus() {
        string textoArquivo = ProtonPaths.pastaTempDownload + Path.GetFileName(listaDados[listaEscolhaBus.value].fileurl);
        string pastaIn = ProtonPaths.pastaModsBuses;
        try
        {
            ZipFile.ExtractToDirectory(textoArquivo, pastaIn);
            EasyMessageBox.Show("Mod extraido! Confira ele na tela de seleção de ônibus. Gostaria de ir para lá agora?");
        }
        catch
        {
            EasyMessageBox.Show("A extração falhou! Se voce ja tiver o mod, por favor, apague ele primeiro e tente novamente.\nO Extrator não quer sobreescrever ele para evitar perder alguma eventual personalização feita.");
        }
        yield return null;
    }

    /// <summary>
    /// Opens the entry's public page. Entries without a publicurl key get the default set in
    /// CarregaIniDoArquivo.
    /// </summary>
    public void clicouBaixarBusPeloSite() {
        try
        {
            Application.OpenURL(listaDados[listaEscolhaBus.value].publicurl);
        }
        catch
        {
        }
    }
    
    /// <summary>
    /// Refuses to download when a file named after the entry already exists in the bus mods folder.
    /// Free entries show a notice first and download when it is confirmed. Other entries download
    /// only if podeUsarOnibusBloqueados allows, and otherwise show the supporter message.
    /// </summary>
    public void clicouBaixarBusDireto()
    {
        string nomeDoBus = listaDados[listaEscolhaBus.value].name;
        if (File.Exists(ProtonPaths.pastaModsBuses + nomeDoBus)) {
            if (CYVEVIACanvasStart.ehEng)
                EasyMessageBox.Show("Ops! It seems that the " + nomeDoBus + " mod is already installed.\n\nTo download it here, please, delete its files by using a file manager.\n\nThis downloader will not overwrite it to avoid losing any custom changes made.");
            else
                EasyMessageBox.Show("Epa! O mod " + nomeDoBus + " aparentemente já está instalado.\n\nPara baixar ele por aqui, por favor, primeiro apague os arquivos dele usando um gerenciador de arquivos.\n\nEste baixador não vai substituir o mod para evitar sobreescrever alguma eventual alteração feita nele.");
            return;
        }

        bool ehFreeD = listaDados[listaEscolhaBus.value].isFreeDownload;

        if (ehFreeD)
        {
            MostraMsgFreeDownloadEVai(ehFreeD);
            return;
        } else
        {
            if (ProtonConstantes.podeUsarOnibusBloqueados())
            {
                AgoraBaixaSaporra(ehFreeD);
            } else
            {
                MostraMsgQueESoPraColaborador();
                return;
            }
        }
        
    }

    /// <summary>
    /// Passes the selected entry's fileurl on. The catch also swallows an index error when the list
    /// is empty.
    /// </summary>
    public void AgoraBaixaSaporra(bool ehFreeDDD) {
        try
        {
            BaixarBusAgora(listaDados[listaEscolhaBus.value].fileurl,  ehFreeDDD);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Gated like locked mods, then asks for a mod name. The first callback argument is the typed
    /// text, so "abc" becomes urlModPeloNome + "abc.zip". It passes false, so BaixarBusAgora
    /// repeats the permission check.
    /// </summary>
    public void ClicouBaixarPeloNome() {
        if (!ProtonConstantes.podeUsarOnibusBloqueados())
        {
            MostraMsgQueESoPraColaborador();
            return;
        }

        string textoCaixaDialogo = "Baixe o mod pelo nome dele divulgado nas redes sociais:";
        string textoPlaceHolder = "Nome do mod";
        string textoBotaoOk = "Baixar mod pelo nome";
        string textoBotaoCancel = "Cancelar";

        if (CYVEVIACanvasStart.ehEng)
        {
            textoPlaceHolder = "Mod name";
            textoBotaoOk = "Download mod by name";
            textoBotaoCancel = "Cancel";
            textoCaixaDialogo = "Download the mod by its name shared on social media:";
        }
        string nomeArquivo = "";
        EasyMessageBox.Show(textoCaixaDialogo,
            null,
            null,
            textoBotaoOk,
            false,
            null,
            "OK",
            null,
            null,
            textoBotaoCancel,
            null,
            null,
            null,
            null, null, null, false,
            textoPlaceHolder,
            null, ( x1, x2 ) => {
            BaixarBusAgora(this.urlModPeloNome + x1 + ".zip", false);
            
            }
            );
    }

    /// <summary>
    /// The download starts only from the OK callback, after the notice has been shown.
    /// </summary>
    public void MostraMsgFreeDownloadEVai(bool ehFreeD) {
        string txtInfo = "Este download automático será gratuito promocionalmente só para este ônibus, por tempo limitado. Para continuar baixando os mods por aqui depois, considere se tornar um colaborador ou usuário premium. Infelizmente não podemos liberar os downloads automáticos para todo mundo porque há altos custos de servidores a serem mantidos. A maioria dos mods é grátis e pode ser baixada manualmente no site, depois colocados na pasta do jogo usando um gerenciador de arquivos.";
        if (CYVEVIACanvasStart.ehEng)
            txtInfo = "This automatic download will be free for this bus only, for a limited time. To continue downloading buses here later, please consider becoming a supporter or premium user. Unfortunately we cannot allow automatic download for everybody since there is a huge costing for the server. Most mods are free and can be downloaded with a browser, and manually installed in the game by using a file manager.";
        EasyMessageBox.Show(txtInfo, null, null, null, false, null, "OK", () =>
        {
            AgoraBaixaSaporra(ehFreeD);
        });

    }
    /// <summary>
    /// The extra button calls clicouBotaoColaborar(false); OK only closes the box.
    /// </summary>
    public void MostraMsgQueESoPraColaborador() {

        string txtInfo = "O download automático está liberado somente para os colaboradores ou usuários premium, porque isso tem um custo de hospedagem e transferência. Você pode baixar a maioria dos mods de graça pelo navegador nos sites dos fãs, ou virar colaborador para baixar por aqui.\n\nNote que alguns mods podem ser pesados e requerem aparelhos com bastante RAM para rodar. Não existe garantias nos mods uma vez que são feitos pela comunidade.\n\nNão pague apenas por este recurso, pois ele é um bônus oferecido por uma empresa parceira, que poderá não ficar no ar para sempre. Se for pagar, pague pelo conjunto todo caso goste muito deste projeto :)";
        
        string txtBotao = "Quero colaborar então";

        if (CYVEVIACanvasStart.ehEng)
        {
            txtInfo = "Automatic download is available for our donors or premium users only, because this service has hosting and bandwidth costs. You may download most mods for free using a browser at our fans websites, or become a premium user to download them from here.\n\nPlease note that some mods may be heavier requiring modern powerful devices with lots of RAM to run. There is no warranty about mods since they are made by the community.\n\nPlease do not pay for this feature only, since it is a bonus offered by a partner and it may expire in the future. If you pay, pay for the overall experience if you really enjoy this project :)";
            txtBotao = "I wanna become premium";
        }


        EasyMessageBox.Show(txtInfo, null, null, null, false, null, "OK", null, null, txtBotao, () =>
        {
            ProtonConstantes.clicouBotaoColaborar(false);
        });
    }
    
    /// <summary>
    /// Proceeds when the user may use locked buses or the caller marks the download as free.
    /// DownloadMod's dialog then downloads into the temp folder and installs into the bus mods
    /// folder.
    /// </summary>
    public void BaixarBusAgora(string urlDoBus, bool freeDownloadAllowed)
    {

        if (!ProtonConstantes.podeUsarOnibusBloqueados()) 
        {
            if (!freeDownloadAllowed)
            {
                return;
            }
        }
        try {
            DownloadMod.instance.ShowDownloadDialog(urlDoBus, ProtonPaths.pastaTempDownload, true, ProtonPaths.pastaModsBuses);
        } catch { }
    }

    /// <summary>
    /// The saved file keeps the URL's file name, 1buseslist.zip, inside the temp folder, which is
    /// created if missing. The completion and progress handlers are attached before
    /// DownloadFileAsync starts.
    /// </summary>
    public void DownloadFile() {
        uri = arquivoZIPDaLista;
        savePath = ProtonPaths.pastaTempDownload + "/";
        string filename = Path.GetFileName(uri);
        if (!new DirectoryInfo(savePath).Exists)
        {
            Directory.CreateDirectory(savePath);
        }
        cancelled = false;
        client = new WebClient();
        arquivoBaixado = savePath + filename;
        client.DownloadProgressChanged += client_DownloadProgressChanged;
        client.DownloadFileCompleted += DownloadFileCompleted;
        client.DownloadFileAsync(new Uri(uri), arquivoBaixado);
        downloading = true;
    }

    /// <summary>
    /// Handles, in order: cancellation, success, and network error. On success the zip is extracted
    /// into the temp folder and the scene reloads, so PreencheLista then finds the text file. If
    /// extraction throws, CancelDownload only sets the flag, and the wait panel stays visible.
    /// </summary>
    void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        if (cancelled)
        {
            if (Zebug.Zebugar) Zebug.Log("Canceled");
            downloading = false;
            finished = true;
            EasyMessageBox.Show("Downloading info cancelled!");
            return;
        }

        if (e.Error == null)
        {
            if (Zebug.Zebugar) Zebug.Log("Completed");
            downloading = false;
            finished = true;
            if (Zebug.Zebugar) Zebug.Log("Extracting buses info metadata...");
            try
            {
                jaBaixou = true;
                ZipFile.ExtractToDirectory(this.arquivoBaixado, this.savePath);
                if (Zebug.Zebugar) Zebug.Log("Extracted sucessfully...");
                
                SceneManager.LoadScene("cenaModManager");
            }
            catch
            {
                CancelDownload();
                if (Zebug.Zebugar) Zebug.Log("Extracting failed, because file exists...");
            }
        }
        else
        {
            string errorMessage = e.Error.ToString();
            if (Zebug.Zebugar) Zebug.Log(errorMessage);
            if (Zebug.Zebugar) Zebug.Log("Deu erro no download do metadata de novo ou nao sei la ver isso");
            CancelDownload();
            downloading = false;
            finished = true;
            // Hides the wait panel so the failure message can be read and the user can leave.
            aguarde.SetActive(false);
            if (CYVEVIACanvasStart.ehEng)
                EasyMessageBox.Show("Downloading info failed! Please check your connection and try again.");
            else
                EasyMessageBox.Show("O download das informações falhou! Verifique sua conexão e tente novamente.");
        }



    }

    void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        // Integer percent. For example, 250000 of 1000000 bytes gives 25, and bytes becomes "250 /
        // 1000" in thousands.
        progress = e.BytesReceived * 100 / e.TotalBytesToReceive;
        bytes = (e.BytesReceived / 1000) + " / " + (e.TotalBytesToReceive / 1000);
    }

    /// <summary>
    /// Stops an in-flight list download when the object is disabled, including when the scene
    /// unloads.
    /// </summary>
    void OnDisable()
    {
        CancelDownload();
    }

    void CancelDownload()
    {
        // The flag is set before CancelAsync so that the completion handler it triggers takes the
        // cancelled branch.
        cancelled = true;
        if (client != null) client.CancelAsync();
    }



    /// <summary>
    /// One entry per getbusN section of the list file.
    /// </summary>
    private struct DadosMods {
        public string fileurl;
        public string name;
        public string preview;
        public string publicurl;

        public bool isFreeDownload;
        
    }
}

using System.IO;
using UnityEngine;
/*
Aqui é onde realmente associa as pastas (tipo default, do mods, de dados, etc)
De inicio, vai sempre associar os defaults.
*/
public class ProtonPaths : MonoBehaviour {

	public static string pastaModsDefault = null;
    public static string pastaMods = null;
    public static string pastaDados = null;
	public static string pastaDadosVeiculos = null;
	public static string pastaModsBuses = null;
	public static string pastaModsMapas = null;
    public static string pastaTempDownload;
    public static string pastaScreenshots;
	public static string pastaScreenshots360;
	public static string pastaSlides;

	//DEFAULT PRO DADOS SALVAR VAI SER NOS DOCUMENTOS AGORA. DA PRA TROCAR !
	public static bool salvarModsNosDocumentos = true;
	public static bool salvarDadosNosDocumentos = true;

	void Awake () {
		AssociaPastaDados();
		AssociaPastaMods();

        if( Zebug.Zebugar ) Zebug.Log( "Pasta de dados: " + pastaDados );
        if( Zebug.Zebugar ) Zebug.Log( "Pasta de dados dos veiculos: " + pastaDadosVeiculos );
        if( Zebug.Zebugar ) Zebug.Log( "Pasta de mods: " + pastaMods );
	}
	
    public static string AssociaPastaDados() {
        //AUTO DOCUMENTS

        if( salvarDadosNosDocumentos ) {
            pastaDados = System.Environment.GetFolderPath( System.Environment.SpecialFolder.MyDocuments ) + "/Proton Bus Simulator";
            DirectoryInfo dir = new DirectoryInfo( pastaDados );
            if( ! dir.Exists ) {
                //Nao existe ainda, vamos criar
                try {
                    if( Zebug.Zebugar ) Zebug.Log( "Tentando criar a pasta " + pastaDados );

                    dir.Create();

                } catch (System.Exception e) {
                    //Deu ruim em criar
                    if( Zebug.Zebugar ) Zebug.LogError( "ERRO AO CRIAR A PASTA " + pastaDados + "! USARA ENTAO A PADRAO DOS DADOS DO JOGO!" );
                    pastaDados = Application.persistentDataPath;
                }
            }
        } else {
            //Default
            pastaDados = Application.persistentDataPath;
        }

		//Associa tambem a de dados dos veiculos que nao tem como mudar, coisa fixa
		pastaDadosVeiculos = pastaDados + "/vehicledata/";
		TentaCriarPasta( pastaDadosVeiculos );

        pastaTempDownload = Application.persistentDataPath + "/tempdownloads/";
        TentaCriarPasta( pastaTempDownload );

        return pastaDados;
    }

    public static string AssociaPastaMods() {
		//AUTO DOCUMENTS
        if( salvarModsNosDocumentos ) {
            pastaModsDefault = System.Environment.GetFolderPath( System.Environment.SpecialFolder.MyDocuments ) + "/Proton Bus Mods";
            DirectoryInfo dir = new DirectoryInfo( pastaModsDefault );
            if( ! dir.Exists ) {
                //Nao existe ainda, vamos criar
                try {
                    if( Zebug.Zebugar ) Zebug.Log( "Tentando criar a pasta " + pastaModsDefault );

                    dir.Create();

                } catch (System.Exception e) {
                    //Deu ruim em criar
                    if( Zebug.Zebugar ) Zebug.LogError( "ERRO AO CRIAR A PASTA " + pastaModsDefault + "! USARA ENTAO A PADRAO DOS DADOS DO JOGO!" );
                    pastaModsDefault = Application.persistentDataPath;
                }
            }
        } else {
            //Default
            pastaModsDefault = Application.persistentDataPath;
        }

		if( CyveviaPrefs.GetBool( "useCustomModsDir", false ) ) {
            //A pasta de mods foi alterada via prefs
            pastaMods = CyveviaPrefs.GetString( "modsDir", pastaModsDefault );
        } else {
            //Padrão.
            pastaMods = pastaModsDefault;
        }

        //Associa via essa pasta as específicas de buses, skins, scenes, etc
		pastaModsBuses = pastaMods + "/buses/";
		TentaCriarPasta( pastaModsBuses );
		
		pastaModsMapas = pastaMods + "/maps/";
		TentaCriarPasta( pastaModsMapas );
		
        pastaScreenshots = pastaMods + "/screenshots/";
        TentaCriarPasta( pastaScreenshots );

		pastaScreenshots360 = pastaMods + "/screenshots360/";
        TentaCriarPasta( pastaScreenshots360 );

		pastaSlides = pastaMods + "/slides/";
        TentaCriarPasta( pastaSlides );
		//===
        return pastaMods;
    }

    public static void TentaCriarPasta( string pasta ) {
        DirectoryInfo di = new DirectoryInfo( pasta );
        if (!di.Exists) {
            try {
                if( Zebug.Zebugar ) Zebug.Log( "Tentando criar a pasta " + pasta );
                //Vai criar
                di.Create();
            } catch (System.Exception e) {
                //Deu erro
                if( Zebug.Zebugar ) Zebug.LogError( "ERRO AO CRIAR A PASTA " + pasta + "!" );
            }
        }
    }
}

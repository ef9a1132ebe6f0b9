using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;


/// <summary>
/// Faz carregamento da versão v1 do arquivo.ini que descreve o MOD.
/// </summary>
public partial class CarregaModBusV1 : MonoBehaviour
{

    /// <summary>
    /// Opens the door's INI file on the caller's parser and builds the door under the chosen
    /// articulated part. It then sets up the two leaf pivots, the pedestrian paths, and the
    /// optional light and air sound. Returns null when the file doesn't exist. If a later step
    /// throws, the error is only logged and the component is returned as far as it got.
    /// </summary>
    CYVEVIACadaPortaBus CriaEConfiguraPorta(ref INIParser i, string arquivoIniDaPorta, string secaoDaPorta, CYVEVIACadaPortaBus.idPorta idDaPorta)
    {
        CYVEVIACadaPortaBus scriptDaPortaQueFoiCriada = null;
        try
        {
            // When the file is missing, nothing is created and nothing is logged.
            if (File.Exists(arquivoIniDaPorta))
            {
                if (Zebug.Zebugar) { Zebug.Log("Vai configurar porta: " + secaoDaPorta + " - Arquivo: " + arquivoIniDaPorta); }
                i.Open(arquivoIniDaPorta);

                GameObject goPorta = new GameObject(secaoDaPorta);

                //leitura da parte do bus onde a porta vai parar
                int parteR = i.ReadValue(secaoDaPorta, "articulated_part", 1);

                Transform parentParaPorta = baseDoBus1.transform;
                // 1 is the body, 2 and 3 are rootT1Tech and rootT2Tech. Any other value keeps
                // baseDoBus1, because the variable starts with it.
                switch (parteR)
                {
                    case 1:
                        parentParaPorta = baseDoBus1.transform;
                        break;
                    case 2:
                        parentParaPorta = scriptSetupMods.rootT1Tech;
                        break;
                    case 3:
                        parentParaPorta = scriptSetupMods.rootT2Tech;
                        break;
                }


                // The parent is set before localPosition, so the door's x/y/z are read relative to
                // the chosen articulated part.
                goPorta.transform.SetParent(parentParaPorta);
                goPorta.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, secaoDaPorta);
                CYVEVIACadaPortaBus scriptDaPorta = goPorta.AddComponent<CYVEVIACadaPortaBus>();
                scriptDaPortaQueFoiCriada = scriptDaPorta;

                scriptDaPorta.tipoPorta = idDaPorta;

                scriptDaPorta.ehEntrada = i.ReadValue(secaoDaPorta, "isEntrance", true);
                scriptDaPorta.ehSaida = i.ReadValue(secaoDaPorta, "isExit", false);
                // The animation type is always pivot90graus, whatever the file says.
                scriptDaPorta.tipoAnim = CYVEVIACadaPortaBus.tipoAnimacaoPorta.pivot90graus;
                // Rotation defaults to 0 degrees, so a leaf doesn't turn unless anim_rotate_1/2 is
                // given. Times default to 0.8.
                scriptDaPorta.grausGirarFolha1 = (float)i.ReadValue(secaoDaPorta, "anim_rotate_1", 0d);
                scriptDaPorta.grausGirarFolha2 = (float)i.ReadValue(secaoDaPorta, "anim_rotate_2", 0d);
                scriptDaPorta.tempoAberturaF1 = (float)i.ReadValue(secaoDaPorta, "anim_time_1", 0.8);
                scriptDaPorta.tempoAberturaF2 = (float)i.ReadValue(secaoDaPorta, "anim_time_2", 0.8);

                scriptDaPorta.veioDoBlender = false;
                scriptDaPorta.veioDoMod000 = true;

                //Cria os pivos das folhas
                switch (idDaPorta)
                {
                    // Every door id follows the same pattern; only the pivot names and leaf lists
                    // change. Every door reads its pivots from the same sections, anim1_door1 and
                    // anim1_door2, taken from its own file. An id not listed here leaves
                    // objPortaFolha1/2 unset.
                    case CYVEVIACadaPortaBus.idPorta.R1:
                        GameObject portaFolhaPivoX1 = new GameObject("pt1x1");
                        // Pivots hang from the articulated part, not from goPorta.
                        portaFolhaPivoX1.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX1.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT1x1 = new List<Transform>();
                        pT1x1.Add(portaFolhaPivoX1.transform);
                        // The pivot is positioned before the leaves are attached. SetParent keeps
                        // their world position, so they turn around the pivot. Moving the pivot
                        // after this would drag the leaves with it.
                        foreach (Transform ts in listaPortas1R1) { ts.SetParent(portaFolhaPivoX1.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT1x1.ToArray();
                        GameObject portaFolhaPivoX2 = new GameObject("pt1x2");
                        portaFolhaPivoX2.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX2.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT1x2 = new List<Transform>();
                        pT1x2.Add(portaFolhaPivoX2.transform);
                        foreach (Transform tr in listaPortas1R2) { tr.SetParent(portaFolhaPivoX2.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT1x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.R2:
                        GameObject portaFolhaPivoX3 = new GameObject("pt2x1");
                        portaFolhaPivoX3.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX3.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT2x1 = new List<Transform>();
                        pT2x1.Add(portaFolhaPivoX3.transform);
                        foreach (Transform ts in listaPortas2R1) { ts.SetParent(portaFolhaPivoX3.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT2x1.ToArray();
                        GameObject portaFolhaPivoX4 = new GameObject("pt2x2");
                        portaFolhaPivoX4.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX4.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT2x2 = new List<Transform>();
                        pT2x2.Add(portaFolhaPivoX4.transform);
                        foreach (Transform tr in listaPortas2R2) { tr.SetParent(portaFolhaPivoX4.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT2x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.R3:
                        GameObject portaFolhaPivoX5 = new GameObject("pt3x1");
                        portaFolhaPivoX5.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX5.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT3x1 = new List<Transform>();
                        pT3x1.Add(portaFolhaPivoX5.transform);
                        foreach (Transform ts in listaPortas3R1) { ts.SetParent(portaFolhaPivoX5.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT3x1.ToArray();
                        GameObject portaFolhaPivoX6 = new GameObject("pt3x2");
                        portaFolhaPivoX6.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX6.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT3x2 = new List<Transform>();
                        pT3x2.Add(portaFolhaPivoX6.transform);
                        foreach (Transform tr in listaPortas3R2) { tr.SetParent(portaFolhaPivoX6.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT3x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.R4:
                        GameObject portaFolhaPivoX7 = new GameObject("pt4x1");
                        portaFolhaPivoX7.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX7.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT4x1 = new List<Transform>();
                        pT4x1.Add(portaFolhaPivoX7.transform);
                        foreach (Transform ts in listaPortas4R1) { ts.SetParent(portaFolhaPivoX7.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT4x1.ToArray();
                        GameObject portaFolhaPivoX8 = new GameObject("pt4x2");
                        portaFolhaPivoX8.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX8.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT4x2 = new List<Transform>();
                        pT4x2.Add(portaFolhaPivoX8.transform);
                        foreach (Transform tr in listaPortas4R2) { tr.SetParent(portaFolhaPivoX8.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT4x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.R5:
                        GameObject portaFolhaPivoX9 = new GameObject("pt5x1");
                        portaFolhaPivoX9.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX9.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT5x1 = new List<Transform>();
                        pT5x1.Add(portaFolhaPivoX9.transform);
                        foreach (Transform ts in listaPortas5R1) { ts.SetParent(portaFolhaPivoX9.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT5x1.ToArray();
                        GameObject portaFolhaPivoX10 = new GameObject("pt5x2");
                        portaFolhaPivoX10.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX10.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT5x2 = new List<Transform>();
                        pT5x2.Add(portaFolhaPivoX10.transform);
                        foreach (Transform tr in listaPortas5R2) { tr.SetParent(portaFolhaPivoX10.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT5x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.R6:
                        GameObject portaFolhaPivoX11 = new GameObject("pt6x1");
                        portaFolhaPivoX11.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX11.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT6x1 = new List<Transform>();
                        pT6x1.Add(portaFolhaPivoX11.transform);
                        foreach (Transform ts in listaPortas6R1) { ts.SetParent(portaFolhaPivoX11.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT6x1.ToArray();
                        GameObject portaFolhaPivoX12 = new GameObject("pt6x2");
                        portaFolhaPivoX12.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX12.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT6x2 = new List<Transform>();
                        pT6x2.Add(portaFolhaPivoX12.transform);
                        foreach (Transform tr in listaPortas6R2) { tr.SetParent(portaFolhaPivoX12.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT6x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.L1:
                        GameObject portaFolhaPivoX13 = new GameObject("ptL1x1");
                        portaFolhaPivoX13.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX13.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT7x1 = new List<Transform>();
                        pT7x1.Add(portaFolhaPivoX13.transform);
                        foreach (Transform ts in listaPortas1L1) { ts.SetParent(portaFolhaPivoX13.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT7x1.ToArray();
                        GameObject portaFolhaPivoX14 = new GameObject("ptL1x2");
                        portaFolhaPivoX14.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX14.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT7x2 = new List<Transform>();
                        pT7x2.Add(portaFolhaPivoX14.transform);
                        foreach (Transform tr in listaPortas1L2) { tr.SetParent(portaFolhaPivoX14.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT7x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.L2:
                        GameObject portaFolhaPivoX15 = new GameObject("ptL2x1");
                        portaFolhaPivoX15.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX15.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT8x1 = new List<Transform>();
                        pT8x1.Add(portaFolhaPivoX15.transform);
                        foreach (Transform ts in listaPortas2L1) { ts.SetParent(portaFolhaPivoX15.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT8x1.ToArray();
                        GameObject portaFolhaPivoX16 = new GameObject("ptL2x2");
                        portaFolhaPivoX16.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX16.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT8x2 = new List<Transform>();
                        pT8x2.Add(portaFolhaPivoX16.transform);
                        foreach (Transform tr in listaPortas2L2) { tr.SetParent(portaFolhaPivoX16.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT8x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.L3:
                        GameObject portaFolhaPivoX17 = new GameObject("ptL3x1");
                        portaFolhaPivoX17.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX17.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT9x1 = new List<Transform>();
                        pT9x1.Add(portaFolhaPivoX17.transform);
                        foreach (Transform ts in listaPortas3L1) { ts.SetParent(portaFolhaPivoX17.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT9x1.ToArray();
                        GameObject portaFolhaPivoX18 = new GameObject("ptL3x2");
                        portaFolhaPivoX18.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX18.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT9x2 = new List<Transform>();
                        pT9x2.Add(portaFolhaPivoX18.transform);
                        foreach (Transform tr in listaPortas3L2) { tr.SetParent(portaFolhaPivoX18.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT9x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.L4:
                        GameObject portaFolhaPivoX19 = new GameObject("ptL4x1");
                        portaFolhaPivoX19.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX19.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT10x1 = new List<Transform>();
                        pT10x1.Add(portaFolhaPivoX19.transform);
                        foreach (Transform ts in listaPortas4L1) { ts.SetParent(portaFolhaPivoX19.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT10x1.ToArray();
                        GameObject portaFolhaPivoX20 = new GameObject("ptL4x2");
                        portaFolhaPivoX20.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX20.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT10x2 = new List<Transform>();
                        pT10x2.Add(portaFolhaPivoX20.transform);
                        foreach (Transform tr in listaPortas4L2) { tr.SetParent(portaFolhaPivoX20.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT10x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.L5:
                        GameObject portaFolhaPivoX21 = new GameObject("ptL5x1");
                        portaFolhaPivoX21.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX21.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT11x1 = new List<Transform>();
                        pT11x1.Add(portaFolhaPivoX21.transform);
                        foreach (Transform ts in listaPortas5L1) { ts.SetParent(portaFolhaPivoX21.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT11x1.ToArray();
                        GameObject portaFolhaPivoX22 = new GameObject("ptL5x2");
                        portaFolhaPivoX22.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX22.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT11x2 = new List<Transform>();
                        pT11x2.Add(portaFolhaPivoX22.transform);
                        foreach (Transform tr in listaPortas5L2) { tr.SetParent(portaFolhaPivoX22.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT11x2.ToArray();
                        break;
                    case CYVEVIACadaPortaBus.idPorta.L6:
                        GameObject portaFolhaPivoX23 = new GameObject("ptL6x1");
                        portaFolhaPivoX23.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX23.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door1");
                        List<Transform> pT12x1 = new List<Transform>();
                        pT12x1.Add(portaFolhaPivoX23.transform);
                        foreach (Transform ts in listaPortas6L1) { ts.SetParent(portaFolhaPivoX23.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha1 = pT12x1.ToArray();
                        GameObject portaFolhaPivoX24 = new GameObject("ptL6x2");
                        portaFolhaPivoX24.transform.SetParent(parentParaPorta);
                        portaFolhaPivoX24.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "anim1_door2");
                        List<Transform> pT12x2 = new List<Transform>();
                        pT12x2.Add(portaFolhaPivoX24.transform);
                        foreach (Transform tr in listaPortas6L2) { tr.SetParent(portaFolhaPivoX24.transform); }//se tiver objetos dinâmicos para a folha da porta, "casar" tudo com o pivo da folha
                        scriptDaPorta.objPortaFolha2 = pT12x2.ToArray();
                        break;
                }

                //Cria paths para a porta:
                bool usePathsFromModel = (i.ReadValue(secaoDaPorta, "getPathsFromModel", 1) == 1);
                int maxPathsToCheck = i.ReadValue(secaoDaPorta, "maxPathsToCheck", 100);

                if (usePathsFromModel)
                {
                    // Each group scans baseDoBus1 for markers named after the door side and number
                    // plus the group letter, such as "_r1a".
                    ConfiguraPathsBusViaModel(ref i, "a", ref scriptDaPorta, maxPathsToCheck);
                    ConfiguraPathsBusViaModel(ref i, "b", ref scriptDaPorta, maxPathsToCheck);
                    ConfiguraPathsBusViaModel(ref i, "z", ref scriptDaPorta, maxPathsToCheck);
                    ConfiguraPathsBusViaModel(ref i, "y", ref scriptDaPorta, maxPathsToCheck);
                }
                else
                {
                    // Manual mode uses four containers under the door. They are filled from
                    // sections pib1.., pia1.., pef1.. and peb1.. of the same file.
                    GameObject gopib = new GameObject("pInBeforePay");
                    gopib.transform.SetParent(goPorta.transform);
                    GameObject gopia = new GameObject("pInAfterPay");
                    gopia.transform.SetParent(goPorta.transform);
                    GameObject gopef = new GameObject("pOutFromFront");
                    gopef.transform.SetParent(goPorta.transform);
                    GameObject gopeb = new GameObject("pOutFromBack");
                    gopeb.transform.SetParent(goPorta.transform);

                    //Configura paths da porta
                    ConfiguraPathBus(ref i, "pib", gopib.transform, ref scriptDaPorta);//entrada antes de pagar
                    ConfiguraPathBus(ref i, "pia", gopia.transform, ref scriptDaPorta);//entrada depois de pagar
                    ConfiguraPathBus(ref i, "pef", gopef.transform, ref scriptDaPorta);//saída olhando a frente do bus
                    ConfiguraPathBus(ref i, "peb", gopeb.transform, ref scriptDaPorta);//saída olhando a traseira
                }

                //Configura iluminacao da porta
                if (i.ReadValue("doorlight", "enabled", 0) == 1)
                {
                    scriptDaPorta.temLuzDaPorta = true;

                    GameObject go_door_light = new GameObject("luz");
                    // Created inactive, so the light starts off. It is handed to the door script
                    // as luzDaPorta.
                    go_door_light.SetActive(false);
                    go_door_light.transform.SetParent(parentParaPorta);
                    go_door_light.transform.localPosition = Vector3.zero;
                    scriptDaPorta.luzDaPorta = go_door_light;

                    // The real point light exists only when TemLuzReal is true. The flat texture
                    // lights below are created either way.
                    if (CyveviaMobileControls.TemLuzReal())
                    {
                        GameObject go_door_light_real = new GameObject("luzReal");
                        go_door_light_real.transform.SetParent(go_door_light.transform);
                        // go_door_light sits at zero on the articulated part, so the doorlight
                        // x/y/z are effectively relative to that part.
                        go_door_light_real.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "doorlight");
                        Light l = go_door_light_real.AddComponent<Light>();
                        l.type = LightType.Point;
                        l.range = (float)i.ReadValue("doorlight", "range", 2d);
                        l.intensity = (float)i.ReadValue("doorlight", "intensity", 1d);
                        l.shadows = LightShadows.None;
                        l.color = CyveviaUtils.LeCorRGB(ref i, "doorlight", 0.8f, 0.8f, 0.8f, 1f);
                    }
                    //Cria as luzes de textura plana
                    CriaLuzesDeTexturaPlana(ref i, "doorlight_tex_", TiposDeLuz.portas, go_door_light.transform);
                }

                //Configura som da porta
                if (i.ReadValue("doorsound_air", "enabled", 0) == 1)
                {
                    string arq_door_light_air = busBaseDir + i.ReadValue("doorsound_air", "file", "zzz");
                    // If the sound file is missing, the flag becomes false and no object is
                    // created.
                    if (File.Exists(arq_door_light_air))
                    {
                        scriptDaPorta.temSomArCondicionadoNaPorta = true;

                        GameObject go_door_light_air = new GameObject("doorsound");
                        go_door_light_air.SetActive(false);
                        go_door_light_air.transform.SetParent(parentParaPorta);
                        go_door_light_air.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref i, "doorsound_air");
                        scriptDaPorta.audioArCondicionadoNaPorta = go_door_light_air;
                        AudioSource a = go_door_light_air.AddComponent<AudioSource>();
                        a.clip = CyveviaUtils.CarregaSom(arq_door_light_air);
                        // playOnAwake on an inactive object makes the loop start when the object
                        // is activated, not here.
                        a.playOnAwake = true;
                        a.loop = true;
                        a.minDistance = (float)i.ReadValue("doorsound_air", "minDist", 1d);
                        a.maxDistance = (float)i.ReadValue("doorsound_air", "maxDist", 3d);
                        // The default 0.9 makes the sound 90% 3D.
                        a.spatialBlend = (float)i.ReadValue("doorsound_air", "spatialBlend", 0.9f);
                        a.volume = (float)i.ReadValue("doorsound_air", "volume", 1d);
                        a.pitch = (float)i.ReadValue("doorsound_air", "pitch", 1d);

                        go_door_light_air.SetActive(false);
                    }
                    else
                    {
                        scriptDaPorta.temSomArCondicionadoNaPorta = false;
                    }
                }

                // On success the parser ends closed, so it no longer holds the door file.
                i.Close();
            }
        }
        catch
        {
            // Logged only when Zebug.Zebugar is set. Objects created before the failure stay in
            // the scene.
            if (Zebug.Zebugar) { Zebug.LogError("Falhou ao criar a porta " + secaoDaPorta); }
        }

        return scriptDaPortaQueFoiCriada;
    }


    void ConfiguraPathBus(ref INIParser ine, string sec, Transform objTipoDePath, ref CYVEVIACadaPortaBus scriptPortaRefAqui)
    {
        //converte uma seção do arquivo INI em um objeto de Path do bus, a seção deve ter o seguinte formato:
        //[pib1]				//seção do caminho da porta de entrada. O nome da sessão deve ter as duas primeiras letras para identificar o tipo de path dentro do bus.
        //x = 1				//Posicao x do caminho
        //y = 2				//Posicao y do caminho
        //z = 3				//Posicao z do caminho
        //teleport = false	   //se quando o usuario chegar nesse path o pedestre tem teletransportar para a próxima path
        //release = false	   //se o pedestre para ao chegar nessa path	
        //wait_open_door = false //se o pedestre tem que fazer a porta abrir ao chegar nesse path

        bool maisPathsNestaSecao = true;
        // Sections are read as sec1, sec2, … and the loop stops at the first missing number. With
        // pib1, pib2 and pib4, pib4 is never read.
        int numPath = 0;
        while (maisPathsNestaSecao)
        {
            numPath++;
            string sc = sec + numPath.ToString();
            try
            {
                if (ine.IsSectionExists(sc))
                {
                    GameObject go = new GameObject(sc);

                    //Configura o script de path de bus
                    PathBus sPB = go.AddComponent<PathBus>();

                    //Configura posição relativa no ônibus
                    go.transform.SetParent(baseDoBus1.transform);
                    // The position is set while the path is parented to baseDoBus1. The reparent
                    // below keeps the world position, so the file's coordinates are always
                    // relative to the bus base, wherever the container sits.
                    go.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref ine, sc);

                    //Configura os filhos relativos no objeto controlador
                    go.transform.SetParent(objTipoDePath);

                    //Configura flags do script
                    sPB.teleportaProProximo = ine.ReadValue(sc, "teleport", false);
                    sPB.releaseParent = ine.ReadValue(sc, "release", false);
                    if (ine.ReadValue(sc, "wait_open_door", false))
                    {
                        sPB.esperaNaPortaDeSaida = true;
                        sPB.scriptDaPortaDeSaida = scriptPortaRefAqui;
                    }

                    //Verifica se deve adicionar o collider de ped place
                    if (ine.ReadValue(sc, "ped_place", false))
                    {
                        // Marks the path as a pedestrian place: a tagged trigger sphere of radius
                        // 0.1.
                        go.tag = "PathsSaidaBus";
                        SphereCollider c = go.AddComponent<SphereCollider>();
                        c.radius = .1f;
                        c.isTrigger = true;
                    }

                    // A section that throws partway is left half configured, and the loop moves on
                    // to the next number.
                    sPB.ehSaidaEsquerda = ine.ReadValue(sc, "left_exit", false);//valor que evita que os pedestres saiam na esquerda

                }
                else { maisPathsNestaSecao = false; }
            }
            catch { }

        }
    }

    void ConfiguraPathsBusViaModel(ref INIParser ine, string tipoGrupoPath, ref CYVEVIACadaPortaBus scriptPortaRefAqui, int maxPathsToCheck)
    {
        string nomePorta = null;
        bool ehEsquerda = false;

        // The suffix selects the door's markers. L doors also set every path from this group as a
        // left exit.
        switch (scriptPortaRefAqui.tipoPorta)
        {
            case CYVEVIACadaPortaBus.idPorta.L1:
                nomePorta = "_l1";
                ehEsquerda = true;
                break;
            case CYVEVIACadaPortaBus.idPorta.L2:
                nomePorta = "_l2";
                ehEsquerda = true;
                break;
            case CYVEVIACadaPortaBus.idPorta.L3:
                nomePorta = "_l3";
                ehEsquerda = true;
                break;
            case CYVEVIACadaPortaBus.idPorta.L4:
                nomePorta = "_l4";
                ehEsquerda = true;
                break;
            case CYVEVIACadaPortaBus.idPorta.L5:
                nomePorta = "_l5";
                ehEsquerda = true;
                break;
            case CYVEVIACadaPortaBus.idPorta.L6:
                nomePorta = "_l6";
                ehEsquerda = true;
                break;
            case CYVEVIACadaPortaBus.idPorta.R1:
                nomePorta = "_r1";
                break;
            case CYVEVIACadaPortaBus.idPorta.R2:
                nomePorta = "_r2";
                break;
            case CYVEVIACadaPortaBus.idPorta.R3:
                nomePorta = "_r3";
                break;
            case CYVEVIACadaPortaBus.idPorta.R4:
                nomePorta = "_r4";
                break;
            case CYVEVIACadaPortaBus.idPorta.R5:
                nomePorta = "_r5";
                break;
            case CYVEVIACadaPortaBus.idPorta.R6:
                nomePorta = "_r6";
                break;
        }

        GameObject paths_x = new GameObject("paths_" + tipoGrupoPath); // p1_a1
        paths_x.transform.SetParent(scriptPortaRefAqui.transform);
        List<Transform> objPaths = new List<Transform>();

        string sec = nomePorta + tipoGrupoPath;
        // GetComponentsInChildren without arguments returns only active objects. The list is built
        // before any reparenting, so moving markers under paths_x doesn't change the search.
        Transform[] trsTodosPaths = baseDoBus1.GetComponentsInChildren<Transform>();
        foreach (Transform t in trsTodosPaths)
        {
            if (t.name.StartsWith(sec)) //_l1_
            {
                objPaths.Add(t);
            }
        }

        try
        {
            int i = 0;
            // i is incremented before use, so numbers 1 to maxPathsToCheck+1 are tried: 1..101
            // with the default. Unlike manual mode, gaps in the numbering are allowed.
            while (i <= maxPathsToCheck)//loop em todas as possíveis sequencias de paths. ex: pia1, pia2, pia3
            {
                try
                {
                    i++;
                    // The trailing underscore keeps number 1 from matching 10. "_r1a1_" doesn't
                    // match "_r1a10_…".
                    string secString_x = sec + i.ToString() + "_";

                    foreach (Transform t in objPaths)
                    {
                        // Several markers may share one number, and all of them become paths.
                        if (t.name.StartsWith(secString_x))// p1_a10_
                        {
                            //Configura o script de path de bus
                            PathBus sPB = t.gameObject.AddComponent<PathBus>();

                            //posiciona o path no bus descendo uma hierarquia
                            t.SetParent(paths_x.transform);
                            // A marker without MeshRenderer or MeshFilter throws here, after being
                            // moved under paths_x and receiving PathBus. The catch then skips the
                            // remaining markers of that number as well.
                            t.GetComponent<MeshRenderer>().enabled = false;
                            // The path point becomes the centre of the marker mesh bounds, taken
                            // as a local position under paths_x.
                            t.localPosition = t.GetComponent<MeshFilter>().sharedMesh.bounds.center;

                            //Configura flags do script
                            sPB.teleportaProProximo = t.name.Contains("_teleport_");
                            sPB.releaseParent = t.name.Contains("_release_");
                            if (t.name.Contains("_waitdoor_"))
                            {
                                sPB.esperaNaPortaDeSaida = true;
                                sPB.scriptDaPortaDeSaida = scriptPortaRefAqui;
                            }

                            //Verifica se deve adicionar o collider de ped place
                            if (t.name.Contains("_pp_"))
                            {
                                t.gameObject.tag = "PathsSaidaBus";
                                SphereCollider c = t.gameObject.AddComponent<SphereCollider>();
                                c.radius = .1f;
                                c.isTrigger = true;
                                c.center = Vector3.zero;
                            }

                            // Unlike manual mode, the left-exit flag comes from the door's side,
                            // not from each path.
                            sPB.ehSaidaEsquerda = ehEsquerda;//valor que evita que os pedestres saiam na esquerda

                        }
                    }
                }
                catch { }
            }
        }
        catch
        {

        }
    }

}

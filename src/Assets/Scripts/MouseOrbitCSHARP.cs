/*
 * Drives the main camera in three families of mode, held in the static CYVEVIA_SelCamera. Interior
 * views are parented to a seat transform on the bus (driver, passenger area, dashboard-button
 * views). The external orbit is computed each frame around Target. The free camera is moved by a
 * MouseOrbitCSDemo added in Awake. The CameraF… methods and CamerasBotoesPainelAlterna switch
 * modes by calling AplicaModo and then parenting or unparenting the camera, and LateUpdate
 * dispatches on the mode every frame. The bus and its seat transforms are found lazily through
 * AchaOnibus, and calls into the bus and the mobile controls are wrapped in try/catch so a missing
 * part does not stop a switch.
 */
using UnityEngine;

//camera do jogo (fica na Camera.main): motorista (F1), salao (F2), externa girando em volta do onibus (F3), livre (F4)
//e as cameras dos botoes do painel
public class MouseOrbitCSHARP : MonoBehaviour {
    /// <summary>
    /// camExternaMouseLivre has no CameraF method here; it orbits like camExternaGiro, but the
    /// mouse always turns it without the right button.
    /// </summary>
    public enum ZipoCamera {
        camInterna, camBotoesPainel, camSalao, camExternaGiro, camExternaLivre, camExternaMouseLivre
    }

    public static MouseOrbitCSHARP instance;
    /// <summary>
    /// Static so other scripts can read the current mode; within this class it is assigned only in
    /// AplicaModo.
    /// </summary>
    public static ZipoCamera CYVEVIA_SelCamera = ZipoCamera.camInterna;
    /// <summary>
    /// While true, the interior yaw and pitch are zeroed every frame.
    /// </summary>
    public static bool forcarCameraCentralizada;
    /// <summary>
    /// When exactly one of this pair is true, the interior view turns to anguloOlharProLado on that
    /// side; when both are true they cancel out.
    /// </summary>
    public static bool forcarRotacaoCamVolanteEsq;
    public static bool forcarRotacaoCamVolanteDir;

    public Transform Target;
    public Transform PosicaoCamF1;
    public Transform PosicaoCamF2;
    /// <summary>
    /// When true, the mouse turns the view without holding the right button.
    /// </summary>
    public bool podeMoverCamera;

    [Header("Camera externa")]
    public float distancia = 14f;
    public float distanciaMin = 5f;
    public float distanciaMax = 40f;
    public float alturaAlvo = 1.5f;
    public float yMinLimit = -5f;
    public float yMaxLimit = 80f;

    [Header("Cameras internas")]
    public float sensibilidadeMouse = 3f;
    public float anguloOlharProLado = 70f;
    /// <summary>
    /// Clamps for interior yaw and pitch, in degrees either side of straight ahead.
    /// </summary>
    public float limiteGiroInterno = 160f;
    public float limitePitchInterno = 70f;
    /// <summary>
    /// Degrees per second for the Rotaciona… buttons, scaled by deltaTime.
    /// </summary>
    public float velocidadeSetas = 60f;

    //camera livre
    public float speedH = 2f;
    public float speedV = 2f;
    private float yawFreeCam = 0.0f;
    private float pitchFreeCam = 0.0f;
    /// <summary>
    /// Degrees per pixel of mouse motion for the desktop free camera.
    /// </summary>
    private float camSens = 0.25f;
    /// <summary>
    /// CameraF4 resets this so the first free-camera frame has no jump.
    /// </summary>
    private Vector3 lastMouse = new Vector3(255, 255, 255);
    private MouseOrbitCSDemo camLivre; //anda com a camera livre (WASD, Shift, Ctrl, Espaco)

    /// <summary>
    /// xGiro is added to the bus heading; yGiro is the orbit pitch, clamped to
    /// yMinLimit..yMaxLimit.
    /// </summary>
    private float xGiro = 0f, yGiro = 15f;
    /// <summary>
    /// yawAtual eases towards the target yaw, so the forced side look and its return are smooth.
    /// </summary>
    private float yawInterno = 0f, pitchInterno = 0f, yawAtual = 0f;
    /// <summary>
    /// Index into the bus's posicaoCamBotoesPainel for the dashboard view.
    /// </summary>
    private int idCamBotoes = 0;

    void Awake() {
        instance = this;
        // Added disabled; ProcessaCameraLivre calls its MoveCameraLivre directly each frame.
        camLivre = gameObject.AddComponent<MouseOrbitCSDemo>();
        camLivre.enabled = false;
    }

    void Start() {
        CameraF1();
    }

    void OnDestroy() {
        if (instance == this) instance = null;
    }

    /// <summary>
    /// Fills only the fields that are still null, so transforms set in the inspector win; does
    /// nothing while no bus singleton exists.
    /// </summary>
    void AchaOnibus() {
        Cyvevia.CYVEVIAControlesBus bus = Cyvevia.CYVEVIAControlesBus.instance;
        if (bus == null) return;
        if (Target == null) Target = bus.transform;
        if (PosicaoCamF1 == null) PosicaoCamF1 = bus.posicaoCamF1;
    }

    /// <summary>
    /// Seat transform for the current interior mode. Returns null for external modes, and also for
    /// a missing bus or an out-of-range dashboard index, both caught by the catch.
    /// </summary>
    Transform PosicaoDoModo() {
        switch (CYVEVIA_SelCamera) {
            case ZipoCamera.camInterna:
                return PosicaoCamF1;
            case ZipoCamera.camSalao:
                return PegaPosicaoSalao();
            case ZipoCamera.camBotoesPainel:
                try {
                    return Cyvevia.CYVEVIAControlesBus.instance.posicaoCamBotoesPainel[idCamBotoes];
                }
                catch {
                    return null;
                }
        }
        return null;
    }

    /// <summary>
    /// Prefers the inspector transform, then the passenger camera from the bus's
    /// SetupModsCyveviaBus.
    /// </summary>
    Transform PegaPosicaoSalao() {
        if (PosicaoCamF2 != null) return PosicaoCamF2;
        if (Target == null) return null;
        SetupModsCyveviaBus setup = Target.GetComponent<SetupModsCyveviaBus>();
        return setup != null ? setup.posPassengerCam : null;
    }

    //troca o modo e avisa quem depende dele (tiles, letreiros, espelhos, pecas _icam_/_pcam_/_ecam_, fov)
    void AplicaModo(ZipoCamera modo) {
        CYVEVIA_SelCamera = modo;
        // Driver, dashboard and passenger area count as inside (inside FOV, virtual mirrors). Only
        // the first two count as at the driver, where exterior parts and the driver model are
        // hidden.
        bool interna = (modo == ZipoCamera.camInterna || modo == ZipoCamera.camBotoesPainel || modo == ZipoCamera.camSalao);
        bool noMotorista = (modo == ZipoCamera.camInterna || modo == ZipoCamera.camBotoesPainel);
        CyveviaMobileControls.ehCameraInterna = interna;
        CyveviaMobileControls mc = CyveviaMobileControls.instance;
        if (mc != null) {
            // Each call is caught on its own, so one failing does not skip the rest.
            try { mc.MostraPartesExternas(!noMotorista); } catch { }
            try { mc.MostraMotorista(!noMotorista); } catch { }
            try { mc.MostraOcultaEspelhosVirtuais(interna); } catch { }
            try {
                if (interna) mc.SetFovInterno();
                else mc.SetFovExterno();
            }
            catch { }
        }
        // Runs even when the mobile controls are missing.
        try { Cyvevia.CYVEVIAControlesBus.instance.AjeitaVisibilidadePecasOtimizadas(); } catch { }
    }

    /// <summary>
    /// Parents with zero local offset so the camera rides with the bus and later frames only set
    /// its local rotation.
    /// </summary>
    void PoeNaPosicao(Transform pos) {
        if (pos == null) return;
        transform.SetParent(pos);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
    }

    public void CameraF1() {
        AchaOnibus();
        // Resetting the interior angles makes each switch start looking straight ahead.
        yawInterno = 0f; pitchInterno = 0f; yawAtual = 0f;
        AplicaModo(ZipoCamera.camInterna);
        PoeNaPosicao(PosicaoCamF1);
    }

    public void CameraF2() {
        AchaOnibus();
        Transform pos = PegaPosicaoSalao();
        // Without a passenger-area transform, F2 falls back to the orbit camera.
        if (pos == null) {
            CameraF3();
            return;
        }
        yawInterno = 0f; pitchInterno = 0f; yawAtual = 0f;
        AplicaModo(ZipoCamera.camSalao);
        PoeNaPosicao(pos);
    }

    public void CameraF3() {
        AchaOnibus();
        // The orbit angles are reset only when coming from another mode, so pressing F3 again
        // keeps the current angle.
        if (CYVEVIA_SelCamera != ZipoCamera.camExternaGiro) {
            xGiro = 0f;
            yGiro = 15f;
        }
        AplicaModo(ZipoCamera.camExternaGiro);
        transform.SetParent(null);
        // Passing false places the camera once without reading mouse input.
        AtualizaGiro(false);
    }

    public void CameraF4() {
        AplicaModo(ZipoCamera.camExternaLivre);
        transform.SetParent(null);
        // The free camera starts from the current view angles, so switching does not snap.
        Vector3 rot = transform.eulerAngles;
        pitchFreeCam = rot.x;
        yawFreeCam = rot.y;
        lastMouse = Input.mousePosition;
    }

    //cicla pelas cameras dos botoes do painel do onibus, depois da ultima volta pro motorista
    public void CamerasBotoesPainelAlterna() {
        AchaOnibus();
        Transform[] posicoes = null;
        try { posicoes = Cyvevia.CYVEVIAControlesBus.instance.posicaoCamBotoesPainel; } catch { }
        if (posicoes == null || posicoes.Length == 0) {
            CameraF1();
            return;
        }
        // Pressing again while in a dashboard view steps to the next one; from any other mode it
        // starts at 0. With 2 views the sequence is 0, 1, then the driver.
        if (CYVEVIA_SelCamera == ZipoCamera.camBotoesPainel) idCamBotoes++;
        else idCamBotoes = 0;
        if (idCamBotoes >= posicoes.Length) {
            CameraF1();
            return;
        }
        yawInterno = 0f; pitchInterno = 0f; yawAtual = 0f;
        AplicaModo(ZipoCamera.camBotoesPainel);
        PoeNaPosicao(posicoes[idCamBotoes]);
    }

    //camera livre presa ou solta do onibus
    public void ClicouAlternaParentDaCamLivre() {
        if (CYVEVIA_SelCamera != ZipoCamera.camExternaLivre) return;
        AchaOnibus();
        // Toggles the camera: when detached it becomes a child of the bus, and when attached it
        // becomes free; SetParent keeps the world position by default.
        if (transform.parent == null && Target != null) transform.SetParent(Target);
        else transform.SetParent(null);
    }

    //a posicao da camera do motorista passa a ser onde a camera livre esta
    public void ClicouSetarPosInternaComoACamLivre() {
        if (CYVEVIA_SelCamera != ZipoCamera.camExternaLivre) return;
        AchaOnibus();
        if (PosicaoCamF1 == null) return;
        // Moves the driver seat transform itself, so every later F1 uses the new spot.
        PosicaoCamF1.position = transform.position;
        CameraF1();
    }

    //leva o onibus pro ponto que esta no meio da tela
    public void ReposicionaOBusNoMeioDaTela() {
        AchaOnibus();
        if (Target == null) return;
        // The flattened view direction becomes the bus heading; looking straight down falls back
        // to world forward.
        Vector3 frente = transform.forward;
        frente.y = 0f;
        if (frente.sqrMagnitude < 0.0001f) frente = Vector3.forward;
        frente = frente.normalized;

        Vector3 novaPos;
        RaycastHit hit;
        // Lands where the view ray hits a collider within 500 units; otherwise distancia units
        // ahead, at the bus's current height.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 500f)) {
            novaPos = hit.point;
        }
        else {
            novaPos = new Vector3(transform.position.x, Target.position.y, transform.position.z) + frente * distancia;
        }

        Rigidbody rb = Target.GetComponent<Rigidbody>();
        if (rb != null) {
            // Velocities are zeroed so the bus does not keep its old motion at the new place.
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
        }
        // Raised 0.5 above the chosen point.
        Target.position = novaPos + Vector3.up * 0.5f;
        Target.rotation = Quaternion.LookRotation(frente);
        try { Cyvevia.CYVEVIAControlesBus.instance.AcertaUltimaPosicao(); } catch { }
        CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus = true;
    }

    public void RotacionaPraEsquerda() {
        Rotaciona(-velocidadeSetas * Time.deltaTime, 0f);
    }

    public void RotacionaPraDireita() {
        Rotaciona(velocidadeSetas * Time.deltaTime, 0f);
    }

    public void RotacionaPraCima() {
        Rotaciona(0f, -velocidadeSetas * Time.deltaTime);
    }

    public void RotacionaPraBaixo() {
        Rotaciona(0f, velocidadeSetas * Time.deltaTime);
    }

    /// <summary>
    /// Both values are in degrees. In the orbit, pitch is subtracted from yGiro, so
    /// RotacionaPraCima raises the orbit. In the free and interior views it is added, so the same
    /// button tilts the view up; only the interior angles are clamped.
    /// </summary>
    void Rotaciona(float giro, float pitch) {
        if (CYVEVIA_SelCamera == ZipoCamera.camExternaGiro || CYVEVIA_SelCamera == ZipoCamera.camExternaMouseLivre) {
            xGiro += giro;
            yGiro = Mathf.Clamp(yGiro - pitch, yMinLimit, yMaxLimit);
        }
        else if (CYVEVIA_SelCamera == ZipoCamera.camExternaLivre) {
            yawFreeCam += giro;
            pitchFreeCam += pitch;
            transform.eulerAngles = new Vector3(pitchFreeCam, yawFreeCam, 0.0f);
        }
        else {
            yawInterno = Mathf.Clamp(yawInterno + giro, -limiteGiroInterno, limiteGiroInterno);
            pitchInterno = Mathf.Clamp(pitchInterno + pitch, -limitePitchInterno, limitePitchInterno);
        }
    }

    void LateUpdate() {
        switch (CYVEVIA_SelCamera) {
            case ZipoCamera.camInterna:
            case ZipoCamera.camSalao:
            case ZipoCamera.camBotoesPainel:
                ProcessaCameraInterna();
                break;
            case ZipoCamera.camExternaGiro:
            case ZipoCamera.camExternaMouseLivre:
                AtualizaGiro(true);
                break;
            case ZipoCamera.camExternaLivre:
                ProcessaCameraLivre();
                break;
        }
    }

    /// <summary>
    /// The mouse turns the view while the right button is held, or always when podeMoverCamera is
    /// set.
    /// </summary>
    bool MouseMexeCamera() {
        return podeMoverCamera || Input.GetMouseButton(1);
    }

    void ProcessaCameraInterna() {
        if (PosicaoCamF1 == null || Target == null) AchaOnibus();
        Transform pos = PosicaoDoModo();
        // Re-parents when the camera is off the seat, for instance when the seat was found only
        // after the switch.
        if (pos != null && transform.parent != pos) PoeNaPosicao(pos);

        if (MouseMexeCamera()) {
            // Mouse Y is subtracted so moving the mouse up looks up.
            yawInterno = Mathf.Clamp(yawInterno + Input.GetAxis("Mouse X") * sensibilidadeMouse, -limiteGiroInterno, limiteGiroInterno);
            pitchInterno = Mathf.Clamp(pitchInterno - Input.GetAxis("Mouse Y") * sensibilidadeMouse, -limitePitchInterno, limitePitchInterno);
        }
        if (forcarCameraCentralizada) {
            yawInterno = 0f;
            pitchInterno = 0f;
        }

        float yawAlvo = yawInterno;
        if (forcarRotacaoCamVolanteEsq && !forcarRotacaoCamVolanteDir) yawAlvo = -anguloOlharProLado;
        else if (forcarRotacaoCamVolanteDir && !forcarRotacaoCamVolanteEsq) yawAlvo = anguloOlharProLado;
        // The factor deltaTime*8 is clamped to 1; at 60 FPS each frame closes about 13% of the
        // gap.
        yawAtual = Mathf.Lerp(yawAtual, yawAlvo, Mathf.Clamp01(Time.deltaTime * 8f));

        transform.localRotation = Quaternion.Euler(pitchInterno, yawAtual, 0f);
    }

    //externa: gira em volta do onibus, acompanhando a direcao dele
    void AtualizaGiro(bool lerEntrada) {
        if (Target == null) AchaOnibus();
        if (Target == null) return;

        if (lerEntrada) {
            if (MouseMexeCamera() || CYVEVIA_SelCamera == ZipoCamera.camExternaMouseLivre) {
                xGiro += Input.GetAxis("Mouse X") * sensibilidadeMouse;
                yGiro = Mathf.Clamp(yGiro - Input.GetAxis("Mouse Y") * sensibilidadeMouse, yMinLimit, yMaxLimit);
            }
            // Scrolling up shortens the distance by 10 per unit of scroll axis, clamped to 5..40
            // by default.
            distancia = Mathf.Clamp(distancia - Input.GetAxis("Mouse ScrollWheel") * 10f, distanciaMin, distanciaMax);
        }

        // Follows the bus heading plus xGiro; the bus's pitch and roll are ignored.
        Quaternion rot = Quaternion.Euler(yGiro, Target.eulerAngles.y + xGiro, 0f);
        transform.rotation = rot;
        // The camera sits distancia back along the view direction from a point alturaAlvo above
        // the bus pivot; for example, 14 back from 1.5 up.
        transform.position = Target.position + Vector3.up * alturaAlvo - rot * Vector3.forward * distancia;
    }

    void ProcessaCameraLivre() {
        // On desktop (mobile controls hidden) the view turns by the mouse delta since last frame,
        // camSens degrees per pixel, with no button needed. lastMouse holds the delta, then the
        // new angles, then the position again.
        if (CyveviaMobileControls.esconderControlesMobile == true) {
            lastMouse = Input.mousePosition - lastMouse;
            lastMouse = new Vector3(-lastMouse.y * camSens, lastMouse.x * camSens, 0);
            lastMouse = new Vector3(transform.eulerAngles.x + lastMouse.x, transform.eulerAngles.y + lastMouse.y, 0);
            transform.eulerAngles = lastMouse;
            lastMouse = Input.mousePosition;
        }
        else {
            // On mobile the joystick turns the view, with the vertical axis weighted three times.
            yawFreeCam += speedH * Joystick.InputDirection.x;
            pitchFreeCam -= speedV * Joystick.InputDirection.z * 3;
            transform.eulerAngles = new Vector3(pitchFreeCam, yawFreeCam, 0.0f);
        }
        MoveCameraLivre(-1);
    }

    public void MoveCameraLivre(int tipoSentido) {
        camLivre.MoveCameraLivre(tipoSentido);
    }
}

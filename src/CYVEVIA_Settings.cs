using UnityEngine;

public class CyveviaSettings : MonoBehaviour
{

    public static CyveviaSettings instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }
    }

    public static void LoadSettings()
    {

    }

    public static void SaveSettings()
    {

    }

    public class ProtonSessionVariables
    {
        //PLAY SETTINGS
        public bool playAtNight;                    // Joga ao anoitecer/noite ou não
        public bool playAtLocalTime;                // Joga considerando o horario local ou não
        public bool playWithRain;                   // Joga com chuva ou não
        public bool showSettingsButtonsAtStart;     // Mostra os botões de configurações de odometro e relogio ao iniciar
        public bool loadSaveGame;                   // Carrega o save do jogo

        //GAME SETTINGS
        public bool useManualGearbox;               // Usa caixa manual
        public bool useClutch;                      // Usa embreagem

        //OTHER SETTINGS
        public bool useDebugConsole;                // Usa o console de depuração do jogo

        //EXTERIOR SETTINGS
        public bool useBusMod;                      // Usa o mod de onibus externo Br
        public bool useTicketTaker;                 // Usa mod cobrador
        public bool usePlates;                      // Usa placas dos onibus

        public string selectedBus;                  // Qual o catalog do onibus foi selecionado pelo jogador
        public string selectedMod;                  // Qual é o catalog do mod foi selecionado pelo jogador
        public string selectedMap;                  // Qual o catalog do mapa foi selecionado pelo jogador
        public string selectedEntrypoint;           // Pra trocar a saida que vai aparecer no inicio

        // SKIN SETTINGS
        public bool useEmbeddedSkin;                // Se deve usar ou nao a skin embutida na dll do CYVEVIA
        public string embeddedSkin;                 // Nome da skin embutida na dll do CYVEVIA
        public string modSkin;                      // Nome da skin do mod que sera usada
    }

    public class ProtonSettings
    {
        //MAIN PREFERENCES
        public string language;                 // Idioma do Mod

        //PERFORMANCE PREFERENCES
        public float maxViewDistance;               // Distancia máxima de render 0-300 (acima de 100 inimigos não renderizam)
        public float maxFPS;

        public bool useShadows;                     // Usa sombras
        public bool useNightShadows;                     // Usa sombras
        public int resolution;                      // Resolução de renderização
        public int waterQuality;                    // Qualidade da água
        public bool useFog;                         // Usa efeitos de Neblina
        public bool useAntialiasing;                // Usa suavização
        public bool useParticles;                   // Usa partículas
        public bool useReflections;                 // Usa reflexos propriamente ditos
        public bool useDynamicResolutionXFrame;     // Usa resolução dinâmica
        public bool use3DTrees;                     // Usa árvores de qualidade ou os sprites das árvores
        public bool useBetterRain;                  // Usa a melhoria dos efeitos da chuva
        public bool useDynamicDistance;             // Usa a melhoria da distancia dinâmica de renderização

        public bool optimizeDistantLights;          // Otimiza as luzes distantes dos postes
        public int maxCars;
        public int maxPedestrians;
        public int maxBuses;

        public int passengersPercentage;
        public int parkedCarsPercentage;

        //CAMERA SETTINGS
        public bool useLeftMirror;                  // Usar espelho a esquerda
        public bool useRightMirror;                 // Usar espelho a direita
        public bool useMiddleMirror;                // Usar espelho central

        //INFO SETTINGS
        public bool useParkedBuses;                 // Mostra os onibus parados as margens das ruas no terminal

        //OPTIMIZE SETTINGS
        public bool optimizeInternal3D;             // Otimiza objetos internos 3D
        public bool optimizeMirrors;                // Otimiza os espelhos, deixando dinamico com base na distancia da camera

        //GAME SETTINGS
        public bool useDoorLock;                    // Usar trava da porta, para só passagem avulsa
        public bool useHeadMovement;                // Para usar movimento de cabeça virtual

        //EXTRA SETTINGS
        public bool useTrains;                      // Para ativar trens

        //ULTRA PREFERENCES
        public bool useBetterMirrors;               // Para usar espelhos melhores
        public bool useAmbientSound;                // Para usar cantos de pássaros, grilos, trovoadas e sons de rua

        public bool useAICarsSound;                 // Para tocar sons de carros de IA, como buzina e pitirin
        public bool useBusNoiseSound;               // Para tocar barulho do onibus

        public bool useBusStopRequestSound;         // Para tocar som do botão de parada do onibus
        public bool useBusTurnstileSound;           // Para tocar som da catraca do onibus
        public bool useBusBrakePedalSound;          // Para tocar som do pedal de freio

        public bool usePassengerVoices;             // Para ativar as vozes dos passageiros

        public bool usePassengerVoicesToDriver;     // Para usar vozes para o motorista

        public float voicesFrequenciesEnteringBus;          // Frequencia de entrar no onibus (0-1)
        public float voicesFrequenciesExitingBus;           // Frequencia na saida do onibus (0-1)
        public float voicesFrequenciesMissedBusStop;        // Frequencia quando reclama na parada n parada (0-1)
        public float voicesFrequenciesHighSpeed;            // Frequencia (0-1)
        public float voicesFrequenciesLowSpeed;             // Frequencia na baixa velocidade (0-1)
        public float voicesFrequenciesGenericCompains;      // Frequencia (0-1)
        public float voicesFrequenciesBraking;              // Frequencia na Freada (0-1)

        // New from version (0.6)
        public int typeAntialiasing;                // Qualidade de suavização
        public int typePassengers;                  // Qualidade de passageiros
        public int typeAmbiance;                    // Qualidade de ambiente
        public int typeEffects;                     // Qualidade de efeitos
        public int typeCars;                        // Qualidade dos carros
        public bool useAmbientColorBasedOnSky;      // Usar cor do ambiente com base no céu
        public bool useExtraDetails;                // Usar detalhes extras como poeira no chão em rios, etc...
        public bool useProgressiveAccelerator;      // Usar acelerador progressivo
        public bool useProgressiveBrakes;           // Usar freios progressivos
        public bool useSmoothAcceleration;          // Usar aceleração suave no jogador sem acelerador progressivo
        public bool usePreload;                     // Usar pré-carregamento de áreas do mapa
        public bool useInvertedClutchAndAcceleratorForThrustmaster;     // Usar acelerador e embreagem invertidos para Thrustmaster
        public bool useTurboAudioSource;            // Usar efeito de som do turbo
        public float brakesMultiplier;              // Multiplicador de freio, para usar no freio convencional
        public bool useCamera2;                     // Usar camêra com movimentos extras
        public bool useSimplerBrakesBT5;            // Usar freio simples da B651
        public bool useNewAutomaticSystem;          // Usar troca automatica mais inteligente
        public bool useContinuousTerrainLoading;    // Usar para pré-carregar terrenos continuamente, casos necessários
        public bool useESC;                         // Usar Controle de Estabilidade
        public bool useASR;                         // Usar Controle de perda de tração
        public bool useTCS;                         // Usar Controle de Tração
        public bool useABS;                         // Usar Controle anti Blocagem nas Rodas
        public bool useSteeringHelp;                // Usar ajuda na direção quando em baixa velocidade
    }
}

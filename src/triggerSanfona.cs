/*
 * Plays ASsomSanfonaRaspando while a short downward raycast from this object hits a non-trigger
 * collider. Awake destroys the component when no source is assigned, so Update never runs without
 * one.
 */
using UnityEngine;

public class triggerSanfona : MonoBehaviour {
    public float dist = 0.15f;
    private Vector3 dir = new Vector3(0, -1, 0);
    public AudioSource ASsomSanfonaRaspando;
    private bool podeTocar;
    private float volumeTemp;
    public Cyvevia.CYVEVIAControlesBus scriptCyveviaCtrlBus;
    RaycastHit hit;

    void Awake() {
        if (!ASsomSanfonaRaspando) {
            if (Zebug.Zebugar) {
                Zebug.LogError("Faltou add o som raspando no trigger da sanfona!");
            }
            Destroy(this);
            return;
        }
    }

    private void Update() {
        if (Physics.Raycast(transform.position, dir, out hit, dist, -5, QueryTriggerInteraction.Ignore)) {
            podeTocar = true;
        }
        else {
            podeTocar = false;
        }

        // The fade state lives in the AudioSource volume itself, which is read back each frame. It
        // rises by 2 per second on contact and falls by 0.3 per second without it.
        volumeTemp = ASsomSanfonaRaspando.volume;
        if (podeTocar) {
            ASsomSanfonaRaspando.enabled = true;
            volumeTemp += Time.deltaTime * 2;
        }
        else {
            volumeTemp -= Time.deltaTime * 0.3f;
            if (volumeTemp <= 0) {
                ASsomSanfonaRaspando.enabled = false;
            }
        }
        volumeTemp = Mathf.Clamp(volumeTemp, 0, scriptCyveviaCtrlBus.speedkmh / 20);//Se a sanfona estiver abrindo, mas o carro estiver parado, ela deve silenciar
        // For example, at 10 km/h the speed cap is 0.5; from 20 km/h up that cap passes 1, so this
        // clamp holds the volume at full.
        ASsomSanfonaRaspando.volume = Mathf.Clamp(volumeTemp, 0, 1);
    }
}

using UnityEngine;

// O cobrador (Resources "cobrador"): fala quando todo mundo que ia descer ja desceu.
public class cobradorFala : MonoBehaviour
{
    public AudioSource somCobrador;

    void Awake()
    {
        if (somCobrador == null) somCobrador = GetComponent<AudioSource>();
    }

    public void tocaSomCobrador()
    {
        if (somCobrador != null && somCobrador.clip != null) somCobrador.Play();
    }
}

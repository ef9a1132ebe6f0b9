using UnityEngine;

//agua simples: desliza a textura do material pra parecer que a agua se mexe
public class WaterBasicCYVEVIA : MonoBehaviour
{
    public Vector2 velocidadeOndas = new Vector2(0.02f, 0.01f);
    Renderer rendAgua;

    void Start()
    {
        rendAgua = GetComponent<Renderer>();
    }

    void Update()
    {
        if (rendAgua == null || rendAgua.sharedMaterial == null)
            return;
        Vector2 offset = velocidadeOndas * Time.time;
        offset.x = offset.x % 1f;
        offset.y = offset.y % 1f;
        rendAgua.sharedMaterial.SetTextureOffset("_MainTex", offset);
    }
}

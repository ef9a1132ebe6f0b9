/*
 * Button handlers for a scene: one returns to scene 0, the others open a social or help link,
 * choosing the Rodoviario or Urbano constant by CyveviaMobileControls.ehRodoviario.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cenaAgradecimentos : MonoBehaviour {

    public void clicouVoltar()
    {
        // Index 0 is the first scene in the build settings list.
        SceneManager.LoadScene(0);
    }

    public void clicouFace()
    {
        if (CyveviaMobileControls.ehRodoviario)
            Application.OpenURL(ProtonConstantes.faceRodoviario);
        else
            Application.OpenURL(ProtonConstantes.faceUrbano);
    }

    public void clicouBlog()
    {
        if (CyveviaMobileControls.ehRodoviario)
            Application.OpenURL(ProtonConstantes.siteAjudaRodoviario);
        else
            Application.OpenURL(ProtonConstantes.siteAjudaUrbano);
    }
    public void clicouYouTube()
    {
        if (CyveviaMobileControls.ehRodoviario)
            Application.OpenURL(ProtonConstantes.youtubeRodoviario);
        else
            Application.OpenURL(ProtonConstantes.youtubeUrbano);
    }

}

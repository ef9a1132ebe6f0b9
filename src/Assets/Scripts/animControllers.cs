/*
 * A lazily created, shared holder of three animator controllers, reached through instance.
 */
using UnityEngine;

public class animControllers : MonoBehaviour {


 
    /// <summary>
    /// Clears the static cache when the application quits.
    /// </summary>
    private void OnApplicationQuit()
    {
        s_Instance = null;
    }
 
    public void DoSomeThing()
    {
		if(Zebug.Zebugar){ Zebug.Log("Doing something now"); }
    }

	private static animControllers s_Instance;
	/// <summary>
	/// Returns the cached object, or else the first one found in the scene, or else a new
	/// GameObject with this component, whose controller fields then start unassigned.
	/// </summary>
	public static animControllers instance{
		get{
			if ( s_Instance == null ){
			s_Instance = FindObjectOfType(typeof(animControllers)) as animControllers;
			}
			
			if ( s_Instance == null ){
				s_Instance = new GameObject("animControllers").AddComponent(typeof(animControllers)) as animControllers;
			}
			
			return s_Instance;

		}
	}


    public RuntimeAnimatorController controllerAnda;
    public RuntimeAnimatorController controllerSentado;
    public RuntimeAnimatorController controllerIdle;


}

using UnityEngine;

public class MouseOrbitCSDemo : MonoBehaviour {
	
	public float speedH = 2f;
	public float speedV = 2f;

	private float yawFreeCam = 0.0f; //The horizontal axis of the touchpad (only used in the 2D free cam)
	private float pitchFreeCam = 0.0f; //The vertical axis of the touchpad (only used in the 2D free cam)
	
    private float camSens = 0.25f; //How sensitive it with mouse
    private Vector3 lastMouse = new Vector3(255, 255, 255); //kind of in the midle of the screen, rather than at the top (play)
    
    private float totalRun= 1.0f;
    private float mainSpeed = 10f;
	private float shiftAdd = 100f;
	private float ctrlAdd = 0.2f;
	private float maxShift = 1000.0f; //Maximum speed when holding shift
	
	
	// Update is called once per frame
	void Update () {
		MoveCameraLivre(-1);
	}
	
	void LateUpdate() //Antes era Update, e pra funcionar no celular a camera tinha que estar antes dos controles do player, por isso mudamos o codigo pra LateUpdate para não precisar mais organizar a hierarquia quando o celular está ativo.
	{
		ProcessaCameraLivre ();
	}
	
	void ProcessaCameraLivre ()
	{
        if (CyveviaMobileControls.esconderControlesMobile == true)
        {
	        lastMouse = Input.mousePosition - lastMouse;
	        lastMouse = new Vector3(-lastMouse.y * camSens, lastMouse.x * camSens, 0);
	        lastMouse = new Vector3(transform.eulerAngles.x + lastMouse.x, transform.eulerAngles.y + lastMouse.y, 0);
	        transform.eulerAngles = lastMouse;
	        lastMouse = Input.mousePosition;
        }
        //Mouse  camera angle done.
        else
        {
    		//Touch devices
    		
    		yawFreeCam += speedH * Joystick.InputDirection.x;
    		pitchFreeCam -= speedV * Joystick.InputDirection.z * 3;
    
    		transform.eulerAngles = new Vector3(pitchFreeCam, yawFreeCam, 0.0f);
        }
		
		
		
		//Keyboard camera movement
		MoveCameraLivre(-1);
		
	}
	
	public void MoveCameraLivre(int tipoSentido)
	{
                Vector3 p = Vector3.zero;
                switch(tipoSentido)
                {
				case(-1):
                        p = GetBaseInput();
                        break;
				case(4):
                        p += new Vector3(-1, 0, 0);
                        break;
				case(6):
                        p += new Vector3(+1, 0, 0);
                        break;
				case(8):
                        p += new Vector3(0, 0, 1);
                        break;
				case(2):
					p += new Vector3(0, 0, -1);
                        break;
                }

				//Jeito da camera andar em plataforma
                // Correção de padrão de velocidade da câmera livre, padronizado com as plataformas mobile/browser.
                if (CyveviaMobileControls.apertandoShift)
                {
                    totalRun += Time.deltaTime;
                    p = p * totalRun * shiftAdd;
                    p.x = Mathf.Clamp(p.x, -maxShift, maxShift);
                    p.y = Mathf.Clamp(p.y, -maxShift, maxShift);
                    p.z = Mathf.Clamp(p.z, -maxShift, maxShift);
                }
                else if (CyveviaMobileControls.apertandoCtrl)
                {
                    totalRun += Time.deltaTime;
                    p = p * totalRun * ctrlAdd;
                    p.x = Mathf.Clamp(p.x, -maxShift, maxShift);
                    p.y = Mathf.Clamp(p.y, -maxShift, maxShift);
                    p.z = Mathf.Clamp(p.z, -maxShift, maxShift);
                }
                else
                {
                    totalRun = Mathf.Clamp(totalRun * 0.5f, 1f, 1000f);
                    p = p * mainSpeed;
                }
        
                p = p * Time.deltaTime;
				Vector3 newPosition = transform.position;
				if (Input.GetKey(KeyCode.Space))
				{
					transform.Translate(p);
						newPosition.x = transform.position.x;
						newPosition.z = transform.position.z;
						transform.position = newPosition;
				}
				else
				{
					transform.Translate(p);
				}
	}
	
	    private Vector3 GetBaseInput()
        { //returns the basic values, if it's 0 than it's not active.
                Vector3 p_Velocity = new Vector3();
                if (Input.GetKey (KeyCode.W)){
                        p_Velocity += new Vector3(0, 0 , 1);
                }
                if (Input.GetKey (KeyCode.S)){
                        p_Velocity += new Vector3(0, 0, -1);
                }
                if (Input.GetKey (KeyCode.A)){
                        p_Velocity += new Vector3(-1, 0, 0);
                }
                if (Input.GetKey (KeyCode.D)){
                        p_Velocity += new Vector3(1, 0, 0);
                }
                return p_Velocity;
        }
        
		private float ClampAngle (float angle,float min,float max) {
			if (angle < -360F)
				angle += 360F;
			if (angle > 360F)
				angle -= 360F;

			return Mathf.Clamp (angle, min, max);
		}
}

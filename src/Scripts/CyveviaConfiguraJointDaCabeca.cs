/*
 * Attaches a body part, by name the head, to the vehicle's rigidbody with a spring joint. The new
 * mode adds a ConfigurableJoint that lets the part slide sideways and front to back within a
 * limit, with every rotation and vertical move locked and drive strengths read from CyveviaPrefs.
 * The other mode adds a sprung HingeJoint with fixed values.
 */
using UnityEngine;

public class CyveviaConfiguraJointDaCabeca : MonoBehaviour
{
	public static void CriaJoint(bool ehNovo, Rigidbody rbVeiculo, GameObject parente)
	{
		if (ehNovo)
		{
			Rigidbody rb = parente.GetComponent<Rigidbody>();
			if (rb == null)
			{
				rb = parente.AddComponent<Rigidbody>();
			}

			if (rb)
			{
				rb.isKinematic = false;
				rb.useGravity = true;
				rb.mass = 1.0f;
				rb.drag = 0.0f;
				rb.angularDrag = 0.05f;
			}

			ConfigurableJoint cj = parente.AddComponent<ConfigurableJoint>();

			cj.connectedBody = rbVeiculo;
			cj.axis = new Vector3(1f, 0f, 0f);
			cj.secondaryAxis = new Vector3(0f, 1f, 0f);
			cj.autoConfigureConnectedAnchor = false;

			float valDescolar = 0.5f;

			Vector3 offsetHeadAnchor = new Vector3(0, -valDescolar, 0);
			// connectedAnchor is in rbVeiculo's local space, so adding the local position puts it
			// at the anchor's rest point when parente sits directly under the vehicle body with no
			// local rotation.
			Vector3 offsetHeadConnectedAnchor = parente.transform.localPosition + offsetHeadAnchor;

			if (cj.anchor != offsetHeadAnchor || cj.connectedAnchor != offsetHeadConnectedAnchor)
			{
				cj.anchor = offsetHeadAnchor;
				cj.connectedAnchor = offsetHeadConnectedAnchor;
			}


			// JointDrive is a struct, so each drive assignment stores a copy; changing jd
			// afterwards leaves the drives already set unchanged.
			JointDrive jd;

			//Angular X

			jd = new JointDrive();
			jd.positionSpring = CyveviaPrefs.GetFloat("head_longitudinalAngularDrive_Spring", 0);
			jd.positionDamper = CyveviaPrefs.GetFloat("head_longitudinalAngularDrive_Damper", 0);

			cj.angularXMotion = ConfigurableJointMotion.Locked;
			cj.angularXDrive = jd;

			//Z
			cj.zMotion = ConfigurableJointMotion.Limited; //front e back //x e z são lateral e front back

			// Z and X are Limited, so the part sways inside linearLimit and these drives pull it
			// back; Y and all angular axes are Locked.
			jd.positionSpring = CyveviaPrefs.GetFloat("head_longitudinalLinealDrive_Spring", 50);
			jd.positionDamper = CyveviaPrefs.GetFloat("head_longitudinalLinealDrive_Damper", 10);
			jd.maximumForce = Mathf.Infinity;
			cj.zDrive = jd;

			//Angular Z
			cj.angularZMotion = ConfigurableJointMotion.Locked;

			jd.positionSpring = CyveviaPrefs.GetFloat("head_lateralAngularDrive_Spring", 50);
			jd.positionDamper = CyveviaPrefs.GetFloat("head_lateralAngularDrive_Damper", 10);
			jd.maximumForce = Mathf.Infinity;
			cj.angularYZDrive = jd;

			//X
			cj.xMotion = ConfigurableJointMotion.Limited; //esquerda e direita //x e z são lateral e front back

			jd.positionSpring = CyveviaPrefs.GetFloat("head_lateralLinealDrive_Spring", 50);
			jd.positionDamper = CyveviaPrefs.GetFloat("head_lateralLinealDrive_Damper", 10);
			jd.maximumForce = Mathf.Infinity;
			cj.xDrive = jd;

			//Y

			cj.yMotion = ConfigurableJointMotion.Locked; //cabeça para baixo e para cima

			jd.positionSpring = CyveviaPrefs.GetFloat("head_verticalLinealDrive_Spring", 200);
			jd.positionDamper = CyveviaPrefs.GetFloat("head_verticalLinealDrive_Damper", 10);
			jd.maximumForce = Mathf.Infinity;
			cj.yDrive = jd;

			//Angular Y
			cj.angularYMotion = ConfigurableJointMotion.Locked;

			//Limit
			SoftJointLimit sjl;

			sjl = new SoftJointLimit();
			// Defaults to 0.2 units of sway from the rest point.
			sjl.limit = CyveviaPrefs.GetFloat("head_maxDistance", 0.2f);
			cj.linearLimit = sjl;

			float curAngleHead = CyveviaPrefs.GetFloat("head_maxTiltAngle", 10);

			// The same struct gives +angle to the Z limit and the high X limit, and -angle to the
			// low X limit; the default of 10 gives 10 and -10.
			sjl.limit = curAngleHead;
			cj.angularZLimit = sjl;
			cj.highAngularXLimit = sjl;
			sjl.limit = -curAngleHead;
			cj.lowAngularXLimit = sjl;

			// Replaces the mass of 1 set above; the default is 0.5.
			rb.mass = CyveviaPrefs.GetFloat("head_mass", 0.5f);
			rb.useGravity = true;
		}
		else
		{
			try
			{
				// rb is checked in case the add fails, and any failure in this branch is
				// swallowed.
				Rigidbody rb = parente.AddComponent<Rigidbody>();
				if (rb)
				{
					rb.isKinematic = false;
					rb.useGravity = true;
					rb.mass = 1.0f;
					rb.drag = 0.0f;
					rb.angularDrag = 0.05f;
				}

				HingeJoint hj = parente.AddComponent<HingeJoint>();
				if (hj)
				{
					hj.connectedBody = rbVeiculo;
					hj.anchor = Vector3.zero;
					// The axis lies mostly along x with some y; the spring of 20 and damper of 1
					// pull the part back to a target angle of 0°.
					hj.axis = new Vector3(5.0f, 1.0f, 0.0f);
					hj.useSpring = true;
					JointSpring js = new JointSpring();
					js.spring = 20;
					js.damper = 1;
					js.targetPosition = 0;
					hj.spring = js;
				}
			}
			catch { }


		}
	}
}

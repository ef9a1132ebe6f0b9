/*
 * Prepares a freshly loaded bus model by sorting each child MeshRenderer according to tags
 * embedded in its GameObject name. The tags decide shader and material swaps, camera-group
 * membership, clickable-button colliders, custom on/off animation groups and mesh-collider
 * candidates. Material tags read settings from the INIParser opened on busFile. Glass and
 * reflection settings come from fields already filled on this component. After the walk, the
 * collected lists are handed to scriptCyveviaControlesBusProsSons and to ConfiguraMeshCollider,
 * and the matching box colliders are removed.
 */
using UnityEngine;
using Xefier;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.Purchasing;
using NVorbis;
using NAudio.Wave;
using System.Xml.Serialization;

public partial class CarregaModBusV1 : MonoBehaviour
{
	/// <summary>
	/// Tags are matched with string.Contains, so a single part can carry several tags and is
	/// handled by every matching block in turn. When blocks assign shaders, the later block wins: a
	/// part named "x_transparent_emissive_" ends with shaderEmissive. The outer catch swallows any
	/// failure, so the caller gets no signal that setup stopped partway.
	/// </summary>
	public void AjeitaShadersMateriais (ref GameObject modelo)
	{
		try {
			// Renderers grouped by the "_icam_", "_pcam_" and "_ecam_" tags are published to
			// scriptCyveviaControlesBusProsSons as arrays once the walk is done. A renderer can
			// appear twice in one list, for example a "_wheel_f" part that is also tagged
			// "_ecam_".
			List<MeshRenderer> pecasIcam = new List<MeshRenderer> ();
			List<MeshRenderer> pecasPcam = new List<MeshRenderer> ();
			List<MeshRenderer> pecasEcam = new List<MeshRenderer> ();
			// Candidates for ConfiguraMeshCollider. They are only collected during the walk and
			// configured afterwards, so collider setup never runs while the hierarchy is still
			// being scanned.
			List<GameObject> listMeshCollider1 = new List<GameObject> ();
			List<GameObject> listMeshCollider2 = new List<GameObject> ();
			List<GameObject> listMeshCollider3 = new List<GameObject> ();
			// Slots 001–010 each pair an ON list with an OFF list. A slot becomes a CustomAnim
			// only when at least one of its two lists is non-empty.
			List<GameObject> listGoAnim001ON = new List<GameObject> ();
			List<GameObject> listGoAnim002ON = new List<GameObject> ();
			List<GameObject> listGoAnim003ON = new List<GameObject> ();
			List<GameObject> listGoAnim004ON = new List<GameObject> ();
			List<GameObject> listGoAnim005ON = new List<GameObject> ();
			List<GameObject> listGoAnim006ON = new List<GameObject> ();
			List<GameObject> listGoAnim007ON = new List<GameObject> ();
			List<GameObject> listGoAnim008ON = new List<GameObject> ();
			List<GameObject> listGoAnim009ON = new List<GameObject> ();
			List<GameObject> listGoAnim010ON = new List<GameObject> ();
			List<GameObject> listGoAnim001OFF = new List<GameObject> ();
			List<GameObject> listGoAnim002OFF = new List<GameObject> ();
			List<GameObject> listGoAnim003OFF = new List<GameObject> ();
			List<GameObject> listGoAnim004OFF = new List<GameObject> ();
			List<GameObject> listGoAnim005OFF = new List<GameObject> ();
			List<GameObject> listGoAnim006OFF = new List<GameObject> ();
			List<GameObject> listGoAnim007OFF = new List<GameObject> ();
			List<GameObject> listGoAnim008OFF = new List<GameObject> ();
			List<GameObject> listGoAnim009OFF = new List<GameObject> ();
			List<GameObject> listGoAnim010OFF = new List<GameObject> ();
			INIParser ini = new INIParser ();
			ini.Open (busFile);
			// This inner try stops the walk at the first renderer that throws outside the smaller
			// per-tag try blocks. Lists filled up to that point are still published below.
			try {
				// GetComponentsInChildren includes the root's own MeshRenderer, if it has one, and
				// by default skips inactive children.
				foreach (MeshRenderer mr in modelo.transform.GetComponentsInChildren<MeshRenderer> ()) {
					// Altera a Layer da parte do bus
					mr.gameObject.layer = baseDoBus1.layer;
					// Camera tags are independent checks, so one part can join two or three
					// groups.
					if (mr.gameObject.name.Contains ("_icam_")) {
						pecasIcam.Add (mr);
					}
					if (mr.gameObject.name.Contains ("_pcam_")) {
						pecasPcam.Add (mr);
					}
					if (mr.gameObject.name.Contains ("_ecam_")) {
						pecasEcam.Add (mr);
					}
					// Wheel parts join the camera groups only when neither mirror option is
					// enabled. With either mirror on, wheels keep just the membership their own
					// "_ecam_"/"_pcam_" tags give them.
					if (!CyveviaMobileControls.usarEspelhoDir && !CyveviaMobileControls.usarEspelhoEsq) {
						if (mr.gameObject.name.Contains ("_wheel_f") || mr.gameObject.name.Contains ("_wheel_r")) {
							pecasEcam.Add (mr);
							// Articulated and biarticulated buses also put wheels into the
							// "_pcam_" group. A rigid bus adds them to the "_ecam_" group alone.
							if (ehArticulado || ehBiarticulado) {
								pecasPcam.Add (mr);
							}
						}
					}

					// Reading mr.materials hands back per-renderer copies in Unity, so these
					// shader swaps do not touch other renderers that share the source material.
					if (mr.gameObject.name.Contains ("ZTR") || mr.gameObject.name.Contains ("_transparent_")) {
						foreach (Material mat in mr.materials) {
							mat.shader = shaderTransparentDiffuse;
						}
					}
					if (mr.gameObject.name.Contains ("_emissive_")) {
						foreach (Material mat in mr.materials) {
							mat.shader = shaderEmissive;
						}
					}
					// Placed after the transparent and emissive checks, so additive wins when a
					// name carries more than one of these tags.
					if (mr.gameObject.name.Contains ("_additive_")) {
						foreach (Material mat in mr.materials) {
							mat.shader = shaderAdditive;
						}
					}
					// Glass slot 001 of ten. When the matching newGlass setting is enabled, the
					// part gets a reflective material. When it is disabled, the part falls back to
					// the transparent diffuse shader.
					if (mr.gameObject.name.Contains ("_glass001_")) {
						if (newGlass1.enabled) {
							try {
								// A fresh instance is cloned from the cached reflective template
								// so that per-slot shininess and colours do not leak into the
								// template or into other slots.
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass1.shininess);
								newMat.SetColor ("_SpecColor", newGlass1.specColor);
								newMat.SetColor ("_ReflectColor", newGlass1.reflectColor);
								// The part's existing main texture is carried over before the
								// swap, so the glass keeps its painted look. This covers only the
								// first material slot, because mr.material addresses index 0.
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							// With the reflective option off, every material slot on the part is
							// switched, not just the first.
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					// Same pattern as slot 001, driven by newGlass2. A part named "win_glass002_l"
					// with newGlass2.enabled true gets newGlass2's shininess and colours on a
					// reflective copy.
					if (mr.gameObject.name.Contains ("_glass002_")) {
						if (newGlass2.enabled) {
							try {
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass2.shininess);
								newMat.SetColor ("_SpecColor", newGlass2.specColor);
								newMat.SetColor ("_ReflectColor", newGlass2.reflectColor);
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					if (mr.gameObject.name.Contains ("_glass003_")) {
						if (newGlass3.enabled) {
							try {
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass3.shininess);
								newMat.SetColor ("_SpecColor", newGlass3.specColor);
								newMat.SetColor ("_ReflectColor", newGlass3.reflectColor);
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					if (mr.gameObject.name.Contains ("_glass004_")) {
						if (newGlass4.enabled) {
							try {
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass4.shininess);
								newMat.SetColor ("_SpecColor", newGlass4.specColor);
								newMat.SetColor ("_ReflectColor", newGlass4.reflectColor);
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					// Slots 005 to 010 repeat the same logic, each reading its own newGlassN
					// field. A name containing two glass tags is processed twice, and the later
					// slot's material replaces the earlier one.
					if (mr.gameObject.name.Contains ("_glass005_")) {
						if (newGlass5.enabled) {
							try {
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass5.shininess);
								newMat.SetColor ("_SpecColor", newGlass5.specColor);
								newMat.SetColor ("_ReflectColor", newGlass5.reflectColor);
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					if (mr.gameObject.name.Contains ("_glass006_")) {
						if (newGlass6.enabled) {
							try {
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass6.shininess);
								newMat.SetColor ("_SpecColor", newGlass6.specColor);
								newMat.SetColor ("_ReflectColor", newGlass6.reflectColor);
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					if (mr.gameObject.name.Contains ("_glass007_")) {
						if (newGlass7.enabled) {
							try {
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass7.shininess);
								newMat.SetColor ("_SpecColor", newGlass7.specColor);
								newMat.SetColor ("_ReflectColor", newGlass7.reflectColor);
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					if (mr.gameObject.name.Contains ("_glass008_")) {
						if (newGlass8.enabled) {
							try {
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass8.shininess);
								newMat.SetColor ("_SpecColor", newGlass8.specColor);
								newMat.SetColor ("_ReflectColor", newGlass8.reflectColor);
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					if (mr.gameObject.name.Contains ("_glass009_")) {
						if (newGlass9.enabled) {
							try {
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass9.shininess);
								newMat.SetColor ("_SpecColor", newGlass9.specColor);
								newMat.SetColor ("_ReflectColor", newGlass9.reflectColor);
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					if (mr.gameObject.name.Contains ("_glass010_")) {
						if (newGlass10.enabled) {
							try {
								Material newMat = (Material)Instantiate (DicCacheMods.instance.glassReflective);
								newMat.SetFloat ("_Shininess", newGlass10.shininess);
								newMat.SetColor ("_SpecColor", newGlass10.specColor);
								newMat.SetColor ("_ReflectColor", newGlass10.reflectColor);
								newMat.mainTexture = mr.material.mainTexture;
								mr.material = newMat;
							} catch {
							}
						} else {
							foreach (Material mat in mr.materials) {
								mat.shader = shaderTransparentDiffuse;
							}
						}
					}
					// "_animNNN_on_" and "_clickNNN_on_" feed the same ON list. For example,
					// "door_click003_on_a" lands in listGoAnim003ON, and because it is a click tag
					// it also gets a button collider further down.
					if (mr.gameObject.name.Contains ("_anim001_on_") || mr.gameObject.name.Contains ("_click001_on_")) {
						listGoAnim001ON.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim002_on_") || mr.gameObject.name.Contains ("_click002_on_")) {
						listGoAnim002ON.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim003_on_") || mr.gameObject.name.Contains ("_click003_on_")) {
						listGoAnim003ON.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim004_on_") || mr.gameObject.name.Contains ("_click004_on_")) {
						listGoAnim004ON.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim005_on_") || mr.gameObject.name.Contains ("_click005_on_")) {
						listGoAnim005ON.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim006_on_") || mr.gameObject.name.Contains ("_click006_on_")) {
						listGoAnim006ON.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim007_on_") || mr.gameObject.name.Contains ("_click007_on_")) {
						listGoAnim007ON.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim008_on_") || mr.gameObject.name.Contains ("_click008_on_")) {
						listGoAnim008ON.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim009_on_") || mr.gameObject.name.Contains ("_click009_on_")) {
						listGoAnim009ON.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim010_on_") || mr.gameObject.name.Contains ("_click010_on_")) {
						listGoAnim010ON.Add (mr.gameObject);
					}
					// OFF lists mirror the ON lists. A slot can be built from OFF objects alone.
					if (mr.gameObject.name.Contains ("_anim001_off_") || mr.gameObject.name.Contains ("_click001_off_")) {
						listGoAnim001OFF.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim002_off_") || mr.gameObject.name.Contains ("_click002_off_")) {
						listGoAnim002OFF.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim003_off_") || mr.gameObject.name.Contains ("_click003_off_")) {
						listGoAnim003OFF.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim004_off_") || mr.gameObject.name.Contains ("_click004_off_")) {
						listGoAnim004OFF.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim005_off_") || mr.gameObject.name.Contains ("_click005_off_")) {
						listGoAnim005OFF.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim006_off_") || mr.gameObject.name.Contains ("_click006_off_")) {
						listGoAnim006OFF.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim007_off_") || mr.gameObject.name.Contains ("_click007_off_")) {
						listGoAnim007OFF.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim008_off_") || mr.gameObject.name.Contains ("_click008_off_")) {
						listGoAnim008OFF.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim009_off_") || mr.gameObject.name.Contains ("_click009_off_")) {
						listGoAnim009OFF.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_anim010_off_") || mr.gameObject.name.Contains ("_click010_off_")) {
						listGoAnim010OFF.Add (mr.gameObject);
					}

					// The shorter "_clickNNN_o" prefix matches both "_on_" and "_off_" variants,
					// so every clickable part gets a collider whichever state it represents.
					// "_click001_o" does not match "_click010_o", because the digits differ at the
					// fifth character.
					if (mr.gameObject.name.Contains ("_click001_o") || mr.gameObject.name.Contains ("_click002_o") || mr.gameObject.name.Contains ("_click003_o") || mr.gameObject.name.Contains ("_click004_o") ||
					              mr.gameObject.name.Contains ("_click005_o") || mr.gameObject.name.Contains ("_click006_o") || mr.gameObject.name.Contains ("_click007_o") ||
					              mr.gameObject.name.Contains ("_click008_o") || mr.gameObject.name.Contains ("_click009_o") || mr.gameObject.name.Contains ("_click010_o")) {
						// The collider is created on the clicked part itself, during the walk,
						// before the animation groups are built.
						scriptCyveviaControlesBusProsSons.CriaColliderNoBotao (mr.gameObject, false);
					}

					// The key passed on, "mat001", names the INI entry that
					// CriaNewMaterialStandardMetallic reads. A null result means no usable
					// material was produced, and the part keeps its current one.
					if (mr.gameObject.name.Contains ("_mat001_")) {
						try {
							// Reading mr.material already gives the renderer its own instance.
							// Writing it back in the null case leaves that instance on the part.
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat001");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					// Slots 002–010 follow the same rule with their own INI key. A part tagged
					// with two slots ends with the material of the higher-numbered slot, because
					// that block runs later.
					if (mr.gameObject.name.Contains ("_mat002_")) {
						try {
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat002");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					if (mr.gameObject.name.Contains ("_mat003_")) {
						try {
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat003");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					if (mr.gameObject.name.Contains ("_mat004_")) {
						try {
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat004");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					if (mr.gameObject.name.Contains ("_mat005_")) {
						try {
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat005");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					if (mr.gameObject.name.Contains ("_mat006_")) {
						try {
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat006");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					if (mr.gameObject.name.Contains ("_mat007_")) {
						try {
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat007");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					if (mr.gameObject.name.Contains ("_mat008_")) {
						try {
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat008");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					if (mr.gameObject.name.Contains ("_mat009_")) {
						try {
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat009");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					if (mr.gameObject.name.Contains ("_mat010_")) {
						try {
							Material oldMat = mr.material;
							Material newMat = CriaNewMaterialStandardMetallic (ref ini, "mat010");
							if (newMat == null) {
								mr.material = oldMat;
							} else {
								mr.material = newMat;
							}
						} catch {
							// faz nada
						}
					}
					// Reflection tweaks need both the user option and a mod format of version 2 or
					// later. With busModVersion 1, every "_refNNN_" tag is ignored and the part
					// keeps the shaders set above.
					if (CyveviaMobileControls.usarReflexos && busModVersion >= 2) {
						if (mr.gameObject.name.Contains ("_ref001_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								// sharedMaterial is the material asset itself, so this edit
								// reaches every renderer that uses it, including parts without a
								// "_ref" tag. This differs from the per-renderer copies used
								// above.
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								// The vector's x becomes metallic and y becomes smoothness. For
								// example, reflexos001 = (0.8, 0.4) yields _Metallic 0.8 and
								// _Glossiness 0.4 under the Standard shader.
								tempMaterial.SetFloat ("_Metallic", reflexos001.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos001.y);
								// Assigning the same shared material back changes nothing on its
								// own, because the shader and values were already written into the
								// asset.
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
						// Slots 002–010 apply their own reflexos vector in the same way. Since the
						// material is shared, the last slot to touch it decides its values.
						if (mr.gameObject.name.Contains ("_ref002_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								tempMaterial.SetFloat ("_Metallic", reflexos002.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos002.y);
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
						if (mr.gameObject.name.Contains ("_ref003_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								tempMaterial.SetFloat ("_Metallic", reflexos003.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos003.y);
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
						if (mr.gameObject.name.Contains ("_ref004_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								tempMaterial.SetFloat ("_Metallic", reflexos004.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos004.y);
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
						if (mr.gameObject.name.Contains ("_ref005_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								tempMaterial.SetFloat ("_Metallic", reflexos005.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos005.y);
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
						if (mr.gameObject.name.Contains ("_ref006_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								tempMaterial.SetFloat ("_Metallic", reflexos006.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos006.y);
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
						if (mr.gameObject.name.Contains ("_ref007_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								tempMaterial.SetFloat ("_Metallic", reflexos007.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos007.y);
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
						if (mr.gameObject.name.Contains ("_ref008_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								tempMaterial.SetFloat ("_Metallic", reflexos008.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos008.y);
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
						if (mr.gameObject.name.Contains ("_ref009_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								tempMaterial.SetFloat ("_Metallic", reflexos009.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos009.y);
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
						if (mr.gameObject.name.Contains ("_ref010_")) {
							try {
								MeshRenderer tempMeshRenderer = mr.GetComponent<MeshRenderer> ();
								Material tempMaterial = tempMeshRenderer.sharedMaterial;
								tempMaterial.shader = shaderStandard;
								tempMaterial.SetFloat ("_Metallic", reflexos010.x);
								tempMaterial.SetFloat ("_Glossiness", reflexos010.y);
								tempMeshRenderer.sharedMaterial = tempMaterial;
							} catch {
								// faz nada
							}
						}
					}
					// Index 1 pairs with baseDoBus1, 2 with scriptSetupMods.rootT1Tech and 3 with
					// rootT2Tech, as the DestroiBoxCollider calls below show.
					if (mr.gameObject.name.Contains ("_meshcollider1_")) {
						listMeshCollider1.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_meshcollider2_")) {
						listMeshCollider2.Add (mr.gameObject);
					}
					if (mr.gameObject.name.Contains ("_meshcollider3_")) {
						listMeshCollider3.Add (mr.gameObject);
					}
				}
			} catch {
			}
			// Assigned unconditionally, so a model without camera tags replaces any earlier arrays
			// with empty ones rather than keeping them.
			scriptCyveviaControlesBusProsSons.pecasIcam = pecasIcam.ToArray ();
			scriptCyveviaControlesBusProsSons.pecasPcam = pecasPcam.ToArray ();
			scriptCyveviaControlesBusProsSons.pecasEcam = pecasEcam.ToArray ();
			// Runs after the whole walk, so every tagged part is known before colliders are
			// configured.
			foreach (GameObject go in listMeshCollider1) {
				ConfiguraMeshCollider (go, 1);
			}
			foreach (GameObject go in listMeshCollider2) {
				ConfiguraMeshCollider (go, 2);
			}
			foreach (GameObject go in listMeshCollider3) {
				ConfiguraMeshCollider (go, 3);
			}
			// The temMeshCollider flags are read only after all three ConfiguraMeshCollider loops
			// have run. Any change those calls make to the flags is therefore seen here.
			if (temMeshCollider1) {
				DestroiBoxCollider (baseDoBus1.transform, 1);
			}
			if (temMeshCollider2) {
				DestroiBoxCollider (scriptSetupMods.rootT1Tech, 2);
			}
			if (temMeshCollider3) {
				DestroiBoxCollider (scriptSetupMods.rootT2Tech, 3);
			}
			// A slot with neither ON nor OFF objects is left untouched: its CustomAnim and
			// temCustomAnim flag keep whatever values they had before this call.
			if (listGoAnim001ON.Count > 0 || listGoAnim001OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim001 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim001.onObjects = listGoAnim001ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim001.offObjects = listGoAnim001OFF.ToArray ();
				// Each new group starts inactive, whichever lists it holds.
				scriptCyveviaControlesBusProsSons.anim001.isActive = false;
				// Set last, after the ON and OFF arrays are in place, so the flag marks a fully
				// built slot.
				scriptCyveviaControlesBusProsSons.temCustomAnim001 = true;
			}
			if (listGoAnim002ON.Count > 0 || listGoAnim002OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim002 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim002.onObjects = listGoAnim002ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim002.offObjects = listGoAnim002OFF.ToArray ();
				scriptCyveviaControlesBusProsSons.anim002.isActive = false;
				scriptCyveviaControlesBusProsSons.temCustomAnim002 = true;
			}
			if (listGoAnim003ON.Count > 0 || listGoAnim003OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim003 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim003.onObjects = listGoAnim003ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim003.offObjects = listGoAnim003OFF.ToArray ();
				scriptCyveviaControlesBusProsSons.anim003.isActive = false;
				scriptCyveviaControlesBusProsSons.temCustomAnim003 = true;
			}
			// Slots 004–010 are built in the same way from their own pair of lists.
			if (listGoAnim004ON.Count > 0 || listGoAnim004OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim004 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim004.onObjects = listGoAnim004ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim004.offObjects = listGoAnim004OFF.ToArray ();
				scriptCyveviaControlesBusProsSons.anim004.isActive = false;
				scriptCyveviaControlesBusProsSons.temCustomAnim004 = true;
			}
			if (listGoAnim005ON.Count > 0 || listGoAnim005OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim005 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim005.onObjects = listGoAnim005ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim005.offObjects = listGoAnim005OFF.ToArray ();
				scriptCyveviaControlesBusProsSons.anim005.isActive = false;
				scriptCyveviaControlesBusProsSons.temCustomAnim005 = true;
			}
			if (listGoAnim006ON.Count > 0 || listGoAnim006OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim006 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim006.onObjects = listGoAnim006ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim006.offObjects = listGoAnim006OFF.ToArray ();
				scriptCyveviaControlesBusProsSons.anim006.isActive = false;
				scriptCyveviaControlesBusProsSons.temCustomAnim006 = true;
			}
			if (listGoAnim007ON.Count > 0 || listGoAnim007OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim007 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim007.onObjects = listGoAnim007ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim007.offObjects = listGoAnim007OFF.ToArray ();
				scriptCyveviaControlesBusProsSons.anim007.isActive = false;
				scriptCyveviaControlesBusProsSons.temCustomAnim007 = true;
			}
			if (listGoAnim008ON.Count > 0 || listGoAnim008OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim008 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim008.onObjects = listGoAnim008ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim008.offObjects = listGoAnim008OFF.ToArray ();
				scriptCyveviaControlesBusProsSons.anim008.isActive = false;
				scriptCyveviaControlesBusProsSons.temCustomAnim008 = true;
			}
			if (listGoAnim009ON.Count > 0 || listGoAnim009OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim009 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim009.onObjects = listGoAnim009ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim009.offObjects = listGoAnim009OFF.ToArray ();
				scriptCyveviaControlesBusProsSons.anim009.isActive = false;
				scriptCyveviaControlesBusProsSons.temCustomAnim009 = true;
			}
			// For example, one "_anim010_off_" part and no ON parts still create anim010, with an
			// empty onObjects array and a single-element offObjects array.
			if (listGoAnim010ON.Count > 0 || listGoAnim010OFF.Count > 0) {
				scriptCyveviaControlesBusProsSons.anim010 = new Cyvevia.CYVEVIAControlesBus.CustomAnim ();
				scriptCyveviaControlesBusProsSons.anim010.onObjects = listGoAnim010ON.ToArray ();
				scriptCyveviaControlesBusProsSons.anim010.offObjects = listGoAnim010OFF.ToArray ();
				scriptCyveviaControlesBusProsSons.anim010.isActive = false;
				scriptCyveviaControlesBusProsSons.temCustomAnim010 = true;
			}
			// Reached only when nothing above threw past the inner catches. The material lookups
			// through ini are all finished by this point.
			ini.Close ();
		} catch {
		}
	}
}

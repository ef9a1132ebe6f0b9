/*
 * Builds and plays the bus's sound emitters. CriaOsAudioSources takes each assigned AudioClip
 * field and makes a child GameObject that carries its own AudioSource. It stores that source in
 * the matching AS-prefixed field and sets its loop, volume and distance values. Some groups of
 * sounds are skipped when a CyveviaPrefs setting is not 1. TocaSom, TocaBuzina and the rest of the
 * partial class play through those fields later, so a sound can only be heard once this method has
 * created its source. LigaDesligaPisca reacts to the hazard-light flag by switching the turn
 * signals off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Cyvevia {
	public partial class CYVEVIAControlesBus : MonoBehaviour {
			/// <summary>
			/// Each sound is built in its own try block with an empty catch. An exception while
			/// building one source, such as an empty somCatraca array, is swallowed and the
			/// remaining sources are still created. Every source is parented to this object, so it
			/// moves with the bus and is destroyed with it. Calling the method again creates a
			/// second set of child objects and overwrites the fields. The method ends with
			/// Resources.UnloadUnusedAssets, which can free clips whose fields were cleared below
			/// if nothing else references them.
			/// </summary>
			private void CriaOsAudioSources () {

				// -----
				try {
					// With no horn clip, ASsomBuzina is not assigned here, and TocaBuzina later
					// passes that unassigned field on.
					if (somBuzina != null) {
						GameObject ASBuzina = new GameObject();
						// Setting transform.parent keeps the world position, so localPosition must
						// be zeroed after parenting to place the child at the bus's origin.
						// Zeroing it before parenting would leave the child at the world origin.
						ASBuzina.transform.parent = gameObject.transform;
						ASBuzina.transform.localPosition = new Vector3(0,0,0);
						// AddComponent already returns the new source. The GetComponent lookup
						// finds that same component because the fresh object has no other
						// AudioSource.
						ASBuzina.AddComponent<AudioSource>();
						ASsomBuzina = ASBuzina.GetComponent<AudioSource>();

						// With playOnAwake off, the clip does not sound when the source is
						// created; it plays only when called.
						ASsomBuzina.playOnAwake = false;
						// Looping lets the horn sound continuously until TocaBuzina(false) passes
						// the source to StopAudio.
						ASsomBuzina.loop = true;
						ASsomBuzina.clip = somBuzina;
						ASsomBuzina.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					// The gear button, light and signal buttons, reverse and the other button and
					// engine sounds below follow the same recipe: a 10-unit max distance and no
					// loop.
					if (somLigaBotaoDeMarcha != null) {
						GameObject ASsomLigaBotaoDeMarcha = new GameObject();
						ASsomLigaBotaoDeMarcha.transform.parent = gameObject.transform;
						ASsomLigaBotaoDeMarcha.transform.localPosition = new Vector3(0,0,0);
						ASsomLigaBotaoDeMarcha.AddComponent<AudioSource>();
						// The local GameObject has the same name as the field, so this. is needed
						// to reach the field. Without it the assignment would target the
						// GameObject local and fail to compile.
						this.ASsomLigaBotaoDeMarcha = ASsomLigaBotaoDeMarcha.GetComponent<AudioSource>();

						this.ASsomLigaBotaoDeMarcha.playOnAwake = false;
						this.ASsomLigaBotaoDeMarcha.clip = somLigaBotaoDeMarcha;
						this.ASsomLigaBotaoDeMarcha.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somBotoesFaroisESetas != null) {
						GameObject ASsomBotoesFaroisESetas = new GameObject();
						ASsomBotoesFaroisESetas.transform.parent = gameObject.transform;
						ASsomBotoesFaroisESetas.transform.localPosition = new Vector3(0,0,0);
						ASsomBotoesFaroisESetas.AddComponent<AudioSource>();
						this.ASsomBotoesFaroisESetas = ASsomBotoesFaroisESetas.GetComponent<AudioSource>();

						this.ASsomBotoesFaroisESetas.playOnAwake = false;
						this.ASsomBotoesFaroisESetas.clip = somBotoesFaroisESetas;
						this.ASsomBotoesFaroisESetas.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somDeRe != null) {
						GameObject ASsomDeRe = new GameObject();
						ASsomDeRe.transform.parent = gameObject.transform;
						ASsomDeRe.transform.localPosition = new Vector3(0,0,0);
						ASsomDeRe.AddComponent<AudioSource>();
						this.ASsomDeRe = ASsomDeRe.GetComponent<AudioSource>();

						this.ASsomDeRe.playOnAwake = false;
						this.ASsomDeRe.clip = somDeRe;
						this.ASsomDeRe.maxDistance = 10f;
					}
				} catch {
				} 
				// -----
				try {
					if (somLigandoEletrica != null) {
						GameObject ASsomLigandoEletrica = new GameObject();
						ASsomLigandoEletrica.transform.parent = gameObject.transform;
						ASsomLigandoEletrica.transform.localPosition = new Vector3(0,0,0);
						ASsomLigandoEletrica.AddComponent<AudioSource>();
						this.ASsomLigandoEletrica = ASsomLigandoEletrica.GetComponent<AudioSource>();

						this.ASsomLigandoEletrica.playOnAwake = false;
						// Of the sources built before the door sounds, only the electrical
						// start-up sound is turned down, to 0.1 of full volume. The others keep
						// the AudioSource default volume of 1.
						this.ASsomLigandoEletrica.volume = 0.1f;
						this.ASsomLigandoEletrica.clip = somLigandoEletrica;
						this.ASsomLigandoEletrica.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somDesligandoEletrica != null) {
						GameObject ASsomDesligandoEletrica = new GameObject();
						ASsomDesligandoEletrica.transform.parent = gameObject.transform;
						ASsomDesligandoEletrica.transform.localPosition = new Vector3(0,0,0);
						ASsomDesligandoEletrica.AddComponent<AudioSource>();
						this.ASsomDesligandoEletrica = ASsomDesligandoEletrica.GetComponent<AudioSource>();

						this.ASsomDesligandoEletrica.playOnAwake = false;
						this.ASsomDesligandoEletrica.clip = somDesligandoEletrica;
						this.ASsomDesligandoEletrica.maxDistance = 10f;
					}
					
					// This source shares a try block with the electrical shut-down sound. An
					// exception while building that sound therefore skips the engine start-up
					// source as well.
					if (somLigandoMotor != null) {
						GameObject ASsomLigandoMotor = new GameObject();
						ASsomLigandoMotor.transform.parent = gameObject.transform;
						ASsomLigandoMotor.transform.localPosition = new Vector3(0,0,0);
						ASsomLigandoMotor.AddComponent<AudioSource>();
						this.ASsomLigandoMotor = ASsomLigandoMotor.GetComponent<AudioSource>();

						this.ASsomLigandoMotor.playOnAwake = false;
						this.ASsomLigandoMotor.clip = somLigandoMotor;
						this.ASsomLigandoMotor.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somDesligandoMotor != null) {
						GameObject ASsomDesligandoMotor = new GameObject();
						ASsomDesligandoMotor.transform.parent = gameObject.transform;
						ASsomDesligandoMotor.transform.localPosition = new Vector3(0,0,0);
						ASsomDesligandoMotor.AddComponent<AudioSource>();
						this.ASsomDesligandoMotor = ASsomDesligandoMotor.GetComponent<AudioSource>();

						this.ASsomDesligandoMotor.playOnAwake = false;
						this.ASsomDesligandoMotor.clip = somDesligandoMotor;
						this.ASsomDesligandoMotor.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somMotorIdle != null) {
						GameObject ASsomMotorIdle = new GameObject();
						ASsomMotorIdle.transform.parent = gameObject.transform;
						ASsomMotorIdle.transform.localPosition = new Vector3(0,0,0);
						ASsomMotorIdle.AddComponent<AudioSource>();
						this.ASsomMotorIdle = ASsomMotorIdle.GetComponent<AudioSource>();

						this.ASsomMotorIdle.playOnAwake = false;
						this.ASsomMotorIdle.clip = somMotorIdle;
						this.ASsomMotorIdle.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somLigaBotaoGenerico != null) {
						GameObject ASsomLigaBotaoGenerico = new GameObject();
						ASsomLigaBotaoGenerico.transform.parent = gameObject.transform;
						ASsomLigaBotaoGenerico.transform.localPosition = new Vector3(0,0,0);
						ASsomLigaBotaoGenerico.AddComponent<AudioSource>();
						this.ASsomLigaBotaoGenerico = ASsomLigaBotaoGenerico.GetComponent<AudioSource>();

						this.ASsomLigaBotaoGenerico.playOnAwake = false;
						this.ASsomLigaBotaoGenerico.clip = somLigaBotaoGenerico;
						this.ASsomLigaBotaoGenerico.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somDesligaBotaoGenerico != null) {
						GameObject ASsomDesligaBotaoGenerico = new GameObject();
						ASsomDesligaBotaoGenerico.transform.parent = gameObject.transform;
						ASsomDesligaBotaoGenerico.transform.localPosition = new Vector3(0,0,0);
						ASsomDesligaBotaoGenerico.AddComponent<AudioSource>();
						this.ASsomDesligaBotaoGenerico = ASsomDesligaBotaoGenerico.GetComponent<AudioSource>();

						this.ASsomDesligaBotaoGenerico.playOnAwake = false;
						this.ASsomDesligaBotaoGenerico.clip = somDesligaBotaoGenerico;
						this.ASsomDesligaBotaoGenerico.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somFreioDeMaoLigando != null) {
						GameObject ASsomFreioDeMaoLigando = new GameObject();
						ASsomFreioDeMaoLigando.transform.parent = gameObject.transform;
						ASsomFreioDeMaoLigando.transform.localPosition = new Vector3(0,0,0);
						ASsomFreioDeMaoLigando.AddComponent<AudioSource>();
						this.ASsomFreioDeMaoLigando = ASsomFreioDeMaoLigando.GetComponent<AudioSource>();

						this.ASsomFreioDeMaoLigando.playOnAwake = false;
						this.ASsomFreioDeMaoLigando.clip = somFreioDeMaoLigando;
						this.ASsomFreioDeMaoLigando.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somFreioDeMaoDesLigando != null) {
						GameObject ASsomFreioDeMaoDesLigando = new GameObject();
						ASsomFreioDeMaoDesLigando.transform.parent = gameObject.transform;
						ASsomFreioDeMaoDesLigando.transform.localPosition = new Vector3(0,0,0);
						ASsomFreioDeMaoDesLigando.AddComponent<AudioSource>();
						this.ASsomFreioDeMaoDesLigando = ASsomFreioDeMaoDesLigando.GetComponent<AudioSource>();

						this.ASsomFreioDeMaoDesLigando.playOnAwake = false;
						this.ASsomFreioDeMaoDesLigando.clip = somFreioDeMaoDesLigando;
						this.ASsomFreioDeMaoDesLigando.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somBeepGenerico != null) {
						GameObject ASsomBeepGenerico = new GameObject();
						ASsomBeepGenerico.transform.parent = gameObject.transform;
						ASsomBeepGenerico.transform.localPosition = new Vector3(0,0,0);
						ASsomBeepGenerico.AddComponent<AudioSource>();
						this.ASsomBeepGenerico = ASsomBeepGenerico.GetComponent<AudioSource>();

						this.ASsomBeepGenerico.playOnAwake = false;
						this.ASsomBeepGenerico.clip = somBeepGenerico;
						this.ASsomBeepGenerico.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				if (CyveviaPrefs.GetInt("somValidadorCatraca", 1) == 1) {
					
					// This group runs only when the somValidadorCatraca preference is 1. GetInt
					// returns the default of 1 when the key was never stored, so the turnstile and
					// validator sounds are on by default.
					try {
						// Only element 0 of somCatraca becomes the clip. A null array throws a
						// null reference exception and an empty one throws an index exception; the
						// catch absorbs either, and ASsomCatraca stays unset.
						if (somCatraca[0] != null) {
							GameObject ASsomCatraca = new GameObject();
							ASsomCatraca.transform.parent = gameObject.transform;
							// A Transform's implicit bool is false when posCatraca is unassigned
							// or destroyed. posCatraca's localPosition is measured from its own
							// parent, and it is copied here as a position relative to this object.
							if (posCatraca) {
								ASsomCatraca.transform.localPosition = posCatraca.localPosition;
							} else {
								ASsomCatraca.transform.localPosition = new Vector3(0,0,0);
							}
							ASsomCatraca.AddComponent<AudioSource>();
							this.ASsomCatraca = ASsomCatraca.GetComponent<AudioSource>();

							this.ASsomCatraca.playOnAwake = false;
							this.ASsomCatraca.clip = somCatraca[0];
							// The turnstile uses a 5-unit max distance, a 0.3 min distance and
							// volume 0.7. A spatialBlend of 0.5 mixes the 2D and 3D output
							// equally, so position only partly affects how it sounds.
							this.ASsomCatraca.maxDistance = 5f;
							this.ASsomCatraca.minDistance = 0.3f;
							this.ASsomCatraca.volume = 0.7f;
							this.ASsomCatraca.spatialBlend = 0.5f;

						}
					} catch {
					}
					
					try {
						// The validator uses the same placement and distances as the turnstile but
						// plays at full volume, 1 against the turnstile's 0.7.
						if (somValidador != null) {
							GameObject ASsomValidador = new GameObject();
							ASsomValidador.transform.parent = gameObject.transform;
							if (posCatraca) {
								ASsomValidador.transform.localPosition = posCatraca.localPosition;
							} else {
								ASsomValidador.transform.localPosition = new Vector3(0, 0, 0);
							}
							ASsomValidador.AddComponent<AudioSource>();
							this.ASsomValidador = ASsomValidador.GetComponent<AudioSource>();

							this.ASsomValidador.playOnAwake = false;
							this.ASsomValidador.clip = somValidador;
							this.ASsomValidador.maxDistance = 5f;
							this.ASsomValidador.minDistance = 0.3f;
							this.ASsomValidador.volume = 1f;
							this.ASsomValidador.spatialBlend = 0.5f;
						}
					} catch {
					}
					
				} else {
					// With the preference off, both clip fields are cleared so this component no
					// longer references those clips. The UnloadUnusedAssets call at the end can
					// then free them if nothing else holds them.
					somCatraca = null;
					somValidador = null;
				}
				// -----
				try {
					if (somDasSetas != null) {
						GameObject ASsomDasSetas = new GameObject();
						ASsomDasSetas.transform.parent = gameObject.transform;
						ASsomDasSetas.transform.localPosition = new Vector3(0,0,0);
						ASsomDasSetas.AddComponent<AudioSource>();
						this.ASsomDasSetas = ASsomDasSetas.GetComponent<AudioSource>();

						this.ASsomDasSetas.playOnAwake = false;
						this.ASsomDasSetas.clip = somDasSetas;
						this.ASsomDasSetas.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					if (somPorta1Abre != null) {
						GameObject ASsomPorta1Abre = new GameObject();
						ASsomPorta1Abre.transform.parent = gameObject.transform;
						ASsomPorta1Abre.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta1Abre.AddComponent<AudioSource>();
						this.ASsomPorta1Abre = ASsomPorta1Abre.GetComponent<AudioSource>();

						this.ASsomPorta1Abre.playOnAwake = false;
						this.ASsomPorta1Abre.clip = somPorta1Abre;
						// All twelve door sources share one profile: 5-unit max distance, 0.3 min
						// distance, half volume and the bus's local origin. The door number
						// therefore does not change where the sound seems to come from.
						this.ASsomPorta1Abre.maxDistance = 5f;
						this.ASsomPorta1Abre.minDistance = 0.3f;
						this.ASsomPorta1Abre.volume = 0.5f;
					}
				} catch {
				} 
				// -----
				try {
					if (somPorta1Fecha != null) {
						GameObject ASsomPorta1Fecha = new GameObject();
						ASsomPorta1Fecha.transform.parent = gameObject.transform;
						ASsomPorta1Fecha.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta1Fecha.AddComponent<AudioSource>();
						this.ASsomPorta1Fecha = ASsomPorta1Fecha.GetComponent<AudioSource>();

						this.ASsomPorta1Fecha.playOnAwake = false;
						this.ASsomPorta1Fecha.clip = somPorta1Fecha;
						this.ASsomPorta1Fecha.maxDistance = 5f;
						this.ASsomPorta1Fecha.minDistance = 0.3f;
						this.ASsomPorta1Fecha.volume = 0.5f;
					}
				} catch {
				} 
				// -----
				try {
					if (somPorta2Abre != null) {
						GameObject ASsomPorta2Abre = new GameObject();
						ASsomPorta2Abre.transform.parent = gameObject.transform;
						ASsomPorta2Abre.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta2Abre.AddComponent<AudioSource>();
						this.ASsomPorta2Abre = ASsomPorta2Abre.GetComponent<AudioSource>();

						this.ASsomPorta2Abre.playOnAwake = false;
						this.ASsomPorta2Abre.clip = somPorta2Abre;
						this.ASsomPorta2Abre.maxDistance = 5f;
						this.ASsomPorta2Abre.minDistance = 0.3f;
						this.ASsomPorta2Abre.volume = 0.5f;
					}
				} catch {
				}
				// -----
				try {
					if (somPorta2Fecha != null) {
						GameObject ASsomPorta2Fecha = new GameObject();
						ASsomPorta2Fecha.transform.parent = gameObject.transform;
						ASsomPorta2Fecha.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta2Fecha.AddComponent<AudioSource>();
						this.ASsomPorta2Fecha = ASsomPorta2Fecha.GetComponent<AudioSource>();

						this.ASsomPorta2Fecha.playOnAwake = false;
						this.ASsomPorta2Fecha.clip = somPorta2Fecha;
						this.ASsomPorta2Fecha.maxDistance = 5f;
						this.ASsomPorta2Fecha.minDistance = 0.3f;
						this.ASsomPorta2Fecha.volume = 0.5f;
					}
				} catch {
				}
				// -----
				try {
					if (somPorta3Abre != null) {
						GameObject ASsomPorta3Abre = new GameObject();
						ASsomPorta3Abre.transform.parent = gameObject.transform;
						ASsomPorta3Abre.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta3Abre.AddComponent<AudioSource>();
						this.ASsomPorta3Abre = ASsomPorta3Abre.GetComponent<AudioSource>();

						this.ASsomPorta3Abre.playOnAwake = false;
						this.ASsomPorta3Abre.clip = somPorta3Abre;
						this.ASsomPorta3Abre.maxDistance = 5f;
						this.ASsomPorta3Abre.minDistance = 0.3f;
						this.ASsomPorta3Abre.volume = 0.5f;
					}
				} catch {
				}
				// -----
				try {
					if (somPorta3Fecha != null) {
						GameObject ASsomPorta3Fecha = new GameObject();
						ASsomPorta3Fecha.transform.parent = gameObject.transform;
						ASsomPorta3Fecha.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta3Fecha.AddComponent<AudioSource>();
						this.ASsomPorta3Fecha = ASsomPorta3Fecha.GetComponent<AudioSource>();

						this.ASsomPorta3Fecha.playOnAwake = false;
						this.ASsomPorta3Fecha.clip = somPorta3Fecha;
						this.ASsomPorta3Fecha.maxDistance = 5f;
						this.ASsomPorta3Fecha.minDistance = 0.3f;
						this.ASsomPorta3Fecha.volume = 0.5f;	
					}
				} catch {
				}
				// -----
				try {
					if (somPorta4Abre != null) {
						GameObject ASsomPorta4Abre = new GameObject();
						ASsomPorta4Abre.transform.parent = gameObject.transform;
						ASsomPorta4Abre.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta4Abre.AddComponent<AudioSource>();
						this.ASsomPorta4Abre = ASsomPorta4Abre.GetComponent<AudioSource>();

						this.ASsomPorta4Abre.playOnAwake = false;
						this.ASsomPorta4Abre.clip = somPorta4Abre;
						this.ASsomPorta4Abre.maxDistance = 5f;
						this.ASsomPorta4Abre.minDistance = 0.3f;
						this.ASsomPorta4Abre.volume = 0.5f;
					}
				} catch {
				}
				// -----
				try {
					if (somPorta4Fecha != null) {
						GameObject ASsomPorta4Fecha = new GameObject();
						ASsomPorta4Fecha.transform.parent = gameObject.transform;
						ASsomPorta4Fecha.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta4Fecha.AddComponent<AudioSource>();
						this.ASsomPorta4Fecha = ASsomPorta4Fecha.GetComponent<AudioSource>();

						this.ASsomPorta4Fecha.playOnAwake = false;
						this.ASsomPorta4Fecha.clip = somPorta4Fecha;
						this.ASsomPorta4Fecha.maxDistance = 5f;
						this.ASsomPorta4Fecha.minDistance = 0.3f;
						this.ASsomPorta4Fecha.volume = 0.5f;
					}
				} catch {
				}
				// -----
				try {
					if (somPorta5Abre != null) {
						GameObject ASsomPorta5Abre = new GameObject();
						ASsomPorta5Abre.transform.parent = gameObject.transform;
						ASsomPorta5Abre.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta5Abre.AddComponent<AudioSource>();
						this.ASsomPorta5Abre = ASsomPorta5Abre.GetComponent<AudioSource>();

						this.ASsomPorta5Abre.playOnAwake = false;
						this.ASsomPorta5Abre.clip = somPorta5Abre;
						this.ASsomPorta5Abre.maxDistance = 5f;
						this.ASsomPorta5Abre.minDistance = 0.3f;
						this.ASsomPorta5Abre.volume = 0.5f;
					}
				} catch {
				}
				// -----
				try {
					if (somPorta5Fecha != null) {
						GameObject ASsomPorta5Fecha = new GameObject();
						ASsomPorta5Fecha.transform.parent = gameObject.transform;
						ASsomPorta5Fecha.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta5Fecha.AddComponent<AudioSource>();
						this.ASsomPorta5Fecha = ASsomPorta5Fecha.GetComponent<AudioSource>();

						this.ASsomPorta5Fecha.playOnAwake = false;
						this.ASsomPorta5Fecha.clip = somPorta5Fecha;
						this.ASsomPorta5Fecha.maxDistance = 5f;
						this.ASsomPorta5Fecha.minDistance = 0.3f;
						this.ASsomPorta5Fecha.volume = 0.5f;
					}
				} catch {
				}
				// -----
				try {
					if (somPorta6Abre != null) {
						GameObject ASsomPorta6Abre = new GameObject();
						ASsomPorta6Abre.transform.parent = gameObject.transform;
						ASsomPorta6Abre.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta6Abre.AddComponent<AudioSource>();
						this.ASsomPorta6Abre = ASsomPorta6Abre.GetComponent<AudioSource>();

						this.ASsomPorta6Abre.playOnAwake = false;
						this.ASsomPorta6Abre.clip = somPorta6Abre;
						this.ASsomPorta6Abre.maxDistance = 5f;
						this.ASsomPorta6Abre.minDistance = 0.3f;
						this.ASsomPorta6Abre.volume = 0.5f;
					}
				} catch {
				}
				// -----
				try {
					if (somPorta6Fecha != null) {
						GameObject ASsomPorta6Fecha = new GameObject();
						ASsomPorta6Fecha.transform.parent = gameObject.transform;
						ASsomPorta6Fecha.transform.localPosition = new Vector3(0,0,0);
						ASsomPorta6Fecha.AddComponent<AudioSource>();
						this.ASsomPorta6Fecha = ASsomPorta6Fecha.GetComponent<AudioSource>();

						this.ASsomPorta6Fecha.playOnAwake = false;
						this.ASsomPorta6Fecha.clip = somPorta6Fecha;
						this.ASsomPorta6Fecha.maxDistance = 5f;
						this.ASsomPorta6Fecha.minDistance = 0.3f;
						this.ASsomPorta6Fecha.volume = 0.5f;
					}
				} catch {
				}
				// -----
				if (CyveviaPrefs.GetInt("somParadaSolicitada", 1) == 1) {
					
					try {
						// This block follows the same preference pattern as the turnstile, keyed
						// on somParadaSolicitada, and the bell plays at volume 0.3. The integer 5
						// given to maxDistance converts to a float.
						if (somCampainha != null) {
							GameObject ASsomCampainha = new GameObject();
							ASsomCampainha.transform.parent = gameObject.transform;
							ASsomCampainha.transform.localPosition = new Vector3(0,0,0);
							ASsomCampainha.AddComponent<AudioSource>();
							this.ASsomCampainha = ASsomCampainha.GetComponent<AudioSource>();

							this.ASsomCampainha.playOnAwake = false;
							this.ASsomCampainha.clip = somCampainha;
							this.ASsomCampainha.maxDistance = 5;
							this.ASsomCampainha.minDistance = 0.3f;
							this.ASsomCampainha.volume = 0.3f;
						}
					} catch {
					}
					
				} else {
					// Clearing the bell clip drops this component's reference to it before
					// UnloadUnusedAssets runs.
					somCampainha = null;
				}
				// -----
				if (CyveviaPrefs.GetInt("somArDoFreio", 1) == 1) {
					// When somArDoFreio is not 1, this source is skipped but somFreioPisada stays
					// assigned. The turnstile, bell and passenger groups clear their clips in the
					// same case.
					try {
						// With usarMultiSomFreoPisada set, the source is created even if
						// somFreioPisada is null, and no clip is assigned here.
						if (somFreioPisada != null || usarMultiSomFreoPisada) {
							GameObject ASsomFreioPisada = new GameObject();
							ASsomFreioPisada.transform.parent = gameObject.transform;
							ASsomFreioPisada.transform.localPosition = new Vector3(0,0,0);
							ASsomFreioPisada.AddComponent<AudioSource>();
							this.ASsomFreioPisada = ASsomFreioPisada.GetComponent<AudioSource>();

							this.ASsomFreioPisada.playOnAwake = false;
							if (!usarMultiSomFreoPisada) this.ASsomFreioPisada.clip = somFreioPisada;
							this.ASsomFreioPisada.maxDistance = 5f;
							this.ASsomFreioPisada.minDistance = 0.3f;
							this.ASsomFreioPisada.volume = 0.5f;
						}
					} catch {
					}
				}
				// -----
				try {
					if (somFreioRaspando != null) {
						GameObject ASsomFreioRaspando = new GameObject();
						ASsomFreioRaspando.transform.parent = gameObject.transform;
						ASsomFreioRaspando.transform.localPosition = new Vector3(0,0,0);
						ASsomFreioRaspando.AddComponent<AudioSource>();
						this.ASsomFreioRaspando = ASsomFreioRaspando.GetComponent<AudioSource>();

						this.ASsomFreioRaspando.playOnAwake = false;
						this.ASsomFreioRaspando.clip = somFreioRaspando;
						// The brake scraping sound loops, so once started it keeps playing until
						// it is stopped.
						this.ASsomFreioRaspando.loop = true;
						this.ASsomFreioRaspando.maxDistance = 5f;
						this.ASsomFreioRaspando.minDistance = 0.3f;
						this.ASsomFreioRaspando.volume = 0.7f;
					}
				} catch {
				}
				// -----
				if (CyveviaPrefs.GetInt("somBatecao", 1) == 1) {
					try {
						// The clip somBarulhosCarroceria1 feeds the source and flag named
						// ...Carroceria2. temSomBarulhosCarroceria2 becomes true only after every
						// setting above succeeds. A throw partway leaves the flag false even
						// though the child object may already exist.
						if (somBarulhosCarroceria1 != null) {
							GameObject ASsomBarulhosCarroceria2 = new GameObject();
							ASsomBarulhosCarroceria2.transform.parent = gameObject.transform;
							ASsomBarulhosCarroceria2.transform.localPosition = new Vector3(0,0,0);
							ASsomBarulhosCarroceria2.AddComponent<AudioSource>();
							this.ASsomBarulhosCarroceria2 = ASsomBarulhosCarroceria2.GetComponent<AudioSource>();
							this.ASsomBarulhosCarroceria2.playOnAwake = false;
							this.ASsomBarulhosCarroceria2.clip = somBarulhosCarroceria1;
							this.ASsomBarulhosCarroceria2.loop = true;
							this.ASsomBarulhosCarroceria2.maxDistance = 5f;
							this.ASsomBarulhosCarroceria2.minDistance = 0.3f;
							this.ASsomBarulhosCarroceria2.volume = 0.9f;
							temSomBarulhosCarroceria2 = true;
						}
					} catch {
					}
				}
				// -----
				if (CyveviaPrefs.GetInt("somPassEntreSi", 1) == 1) {
					try {
						if (somPassageirosConversando != null) {
							// Passenger chatter loops at 0.9 volume and is built only when the
							// somPassEntreSi preference is 1.
							GameObject ASsomPassageirosConversando = new GameObject();
							ASsomPassageirosConversando.transform.parent = gameObject.transform;
							ASsomPassageirosConversando.transform.localPosition = new Vector3(0,0,0);
							ASsomPassageirosConversando.AddComponent<AudioSource>();
							this.ASsomPassageirosConversando = ASsomPassageirosConversando.GetComponent<AudioSource>();
							this.ASsomPassageirosConversando.playOnAwake = false;
							this.ASsomPassageirosConversando.clip = somPassageirosConversando;
							this.ASsomPassageirosConversando.loop = true;
							this.ASsomPassageirosConversando.maxDistance = 5f;
							this.ASsomPassageirosConversando.minDistance = 0.3f;
							this.ASsomPassageirosConversando.volume = 0.9f;
						}
					} catch {
					}
				} else {
					// With the preference off, the chatter clip is cleared so UnloadUnusedAssets
					// can free it if nothing else references it.
					somPassageirosConversando = null;
				}
				// -----
				try {
					if (somBotoesFaroisESetas != null) {
						GameObject ASsomBotoesFaroisESetas = new GameObject();
						ASsomBotoesFaroisESetas.transform.parent = gameObject.transform;
						ASsomBotoesFaroisESetas.transform.localPosition = new Vector3(0,0,0);
						ASsomBotoesFaroisESetas.AddComponent<AudioSource>();
						this.ASsomBotoesFaroisESetas = ASsomBotoesFaroisESetas.GetComponent<AudioSource>();

						this.ASsomBotoesFaroisESetas.playOnAwake = false;
						this.ASsomBotoesFaroisESetas.clip = somBotoesFaroisESetas;
						this.ASsomBotoesFaroisESetas.maxDistance = 10f;
					}
				} catch {
				}
				// -----
				try {
					// Both air-conditioning sources sit 1.5 units above the bus's origin. Apart
					// from the turnstile and validator, these are the only sources here not placed
					// at local zero.
					if (somArCondicionado1 != null) {
						GameObject ASsomArCondicionado1 = new GameObject();
						ASsomArCondicionado1.transform.parent = gameObject.transform;
						ASsomArCondicionado1.transform.localPosition = new Vector3(0,1.5f,0);
						ASsomArCondicionado1.AddComponent<AudioSource>();
						this.ASsomArCondicionado1 = ASsomArCondicionado1.GetComponent<AudioSource>();
						this.ASsomArCondicionado1.playOnAwake = false;
						this.ASsomArCondicionado1.clip = somArCondicionado1;
						this.ASsomArCondicionado1.loop = true;
						this.ASsomArCondicionado1.maxDistance = 5f;
						this.ASsomArCondicionado1.minDistance = 0.3f;
						this.ASsomArCondicionado1.volume = 0.5f;
						// The flag is set last, so it stays false if any earlier step in this
						// block throws.
						temSomArCondicionado1 = true;
					}
				} catch {
				} 
				// -----
				try {
					if (somArCondicionado2 != null) {
						GameObject ASsomArCondicionado2 = new GameObject();
						ASsomArCondicionado2.transform.parent = gameObject.transform;
						ASsomArCondicionado2.transform.localPosition = new Vector3(0,1.5f,0);
						ASsomArCondicionado2.AddComponent<AudioSource>();
						this.ASsomArCondicionado2 = ASsomArCondicionado2.GetComponent<AudioSource>();
						this.ASsomArCondicionado2.playOnAwake = false;
						this.ASsomArCondicionado2.clip = somArCondicionado2;
						this.ASsomArCondicionado2.loop = true;
						this.ASsomArCondicionado2.maxDistance = 5f;
						// The second unit uses a min distance of 1 and volume 0.8, against 0.3 and
						// 0.5 for the first. This keeps it at full loudness over a wider radius.
						this.ASsomArCondicionado2.minDistance = 1f;
						this.ASsomArCondicionado2.volume = 0.8f;
						temSomArCondicionado2 = true;
					}
				} catch {
				}
				// -----
				Resources.UnloadUnusedAssets ();
			}
			
			/// <summary>
			/// Plays the source's own clip once through PlayOneShot, so repeated calls overlap
			/// instead of restarting the clip. The implicit bool check returns early for a null or
			/// destroyed source.
			/// </summary>
			private void TocaSom(AudioSource somPraTocar) {
				if (!somPraTocar) {
					return;
				}
				
				// Any exception raised during playback is swallowed, so a failed play produces
				// silence instead of an error.
				try {
					if (somPraTocar == ASsomCatraca) {
						// Each turnstile play gets a random pitch between 0.8 and 1.2. At 1.2 the
						// clip plays 20% faster and higher; at 0.8 it plays 20% slower and lower.
						// The pitch stays on the source until the next call sets it again.
						ASsomCatraca.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
					}
					somPraTocar.PlayOneShot(somPraTocar.clip);
				} catch {
				
				}
				
			}
			#region Métodos Públicos
			/// <summary>
			/// Passing true hands the horn source to ProcessContinuousAudio with five values of 1;
			/// passing false hands it to StopAudio. ASsomBuzina is unassigned when no horn clip was
			/// set in CriaOsAudioSources.
			/// </summary>
			public void TocaBuzina(bool ehPraTocar) {
				if (ehPraTocar) {
					ProcessContinuousAudio(ASsomBuzina, 1f, 1f, 1f, 1f, 1f);
				} else {
					StopAudio(ASsomBuzina);
				}
			}
			#endregion
			/*
			 *	LigaDesligaPisca()
			 *	Quando o pisca-alerta foi desativado, desliga todas as setas.
			 *
			 */
			private void LigaDesligaPisca () {
				// Nothing happens while the hazard lights are on. The flag is raised before
				// DesligaTodasAsSetas is called, so it is already true during that call, and it is
				// not reset here.
				if (!piscaAlertaAtivado) {
					acabouDeDesativarPiscaAlerta = true;
					DesligaTodasAsSetas ();
				}
			}
	}
}

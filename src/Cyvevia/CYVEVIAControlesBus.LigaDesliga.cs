/*
 * Switches the bus's lights, turn signals, electrics, a few sounds and dashboard switch models on
 * or off, and puts every animated model part into a resting pose. Each light switch reads a
 * boolean state field that the caller must set first, then pushes that state to lit materials
 * through ProcessaMaterialIluminado and to light objects through SetActive. LigaDesligaOnibus is
 * the widest path: when the bus is switched off it runs DesligaTodasAsLuzes, which clears every
 * light flag and replays the individual switches. Each SetActive call on an optional object sits
 * in its own empty catch, so a missing reference is skipped and the rest of the work still runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Cyvevia
{
	public partial class CYVEVIAControlesBus : MonoBehaviour
	{
		/// <summary>
		/// Applies farolBaixoAceso, which must already be set, to the low-beam glass, the dashboard
		/// backlight, the needles and the three low-beam light objects.
		/// </summary>
		private void LigaDesligaFarolBaixo()
		{
			// With the low beam on, the panel and needles use corBranco. With it off, they fall
			// back to corMeio and follow onibusLigado, so they stay dimly lit while the bus is on
			// and go dark once it is off.
			if (this.farolBaixoAceso)
			{
				this.ProcessaMaterialIluminado(this.MAtexPainelAceso, this.farolBaixoAceso, this.corBranco, this.imgFundoPainelAceso);
			}
			else
			{
				this.ProcessaMaterialIluminado(this.MAtexPainelAceso, this.onibusLigado, this.corMeio, this.imgFundoPainelAceso);
			}
			// The exterior lamp materials and the panel indicator follow only farolBaixoAceso,
			// whatever the ignition state.
			this.ProcessaMaterialIluminado(this.MAtexObjLuzFarolBaixo, this.farolBaixoAceso, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexObjLuzFarolBaixoT1, this.farolBaixoAceso, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexObjLuzFarolBaixoT2, this.farolBaixoAceso, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexPaiFarolBaixo, this.farolBaixoAceso, this.corBranco, this.imgPainelAceso);
			if (this.farolBaixoAceso)
			{
				this.ProcessaMaterialIluminado(this.MApntVelocidade, this.farolBaixoAceso, this.corBranco, this.imgPonteirosAcesos);
				this.ProcessaMaterialIluminado(this.MApntRPM, this.farolBaixoAceso, this.corBranco, this.imgPonteirosAcesos);
				this.ProcessaMaterialIluminado(this.MApntNaoAnimados, this.farolBaixoAceso, this.corBranco, this.imgPonteirosAcesos);
				// The per-renderer needle lists are used only when their animation flag is set. An
				// exception while iterating stops the loop for the remaining needles in that list.
				if (this.animarVelocidadeNovoPPSD)
				{
					try
					{
						foreach (MeshRenderer meshRenderer in this.ponteirosVelocidadePPSD)
						{
							this.ProcessaMaterialIluminado(meshRenderer.material, this.farolBaixoAceso, this.corBranco, this.imgPonteirosAcesos);
						}
					}
					catch
					{
					}
				}
				if (this.animarRPMNovoPPRPM)
				{
					try
					{
						foreach (MeshRenderer meshRenderer2 in this.ponteirosRPMPPRPM)
						{
							this.ProcessaMaterialIluminado(meshRenderer2.material, this.farolBaixoAceso, this.corBranco, this.imgPonteirosAcesos);
						}
					}
					catch
					{
					}
				}
			}
			else
			{
				// This branch matches the needle lighting set by LigaDesligaOnibus, so turning the
				// low beam off brings the dashboard back to the plain ignition look.
				this.ProcessaMaterialIluminado(this.MApntVelocidade, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
				this.ProcessaMaterialIluminado(this.MApntRPM, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
				this.ProcessaMaterialIluminado(this.MApntNaoAnimados, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
				if (this.animarVelocidadeNovoPPSD)
				{
					try
					{
						foreach (MeshRenderer meshRenderer3 in this.ponteirosVelocidadePPSD)
						{
							this.ProcessaMaterialIluminado(meshRenderer3.material, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
						}
					}
					catch
					{
					}
				}
				if (this.animarRPMNovoPPRPM)
				{
					try
					{
						foreach (MeshRenderer meshRenderer4 in this.ponteirosRPMPPRPM)
						{
							this.ProcessaMaterialIluminado(meshRenderer4.material, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
						}
					}
					catch
					{
					}
				}
			}
			// The three low-beam light objects are in separate try blocks, so a missing one does
			// not stop the others.
			try
			{
				this.objluzFarolBaixo.SetActive(this.farolBaixoAceso);
			}
			catch
			{
			}
			try
			{
				this.objluzFarolBaixoT1.SetActive(this.farolBaixoAceso);
			}
			catch
			{
			}
			try
			{
				this.objluzFarolBaixoT2.SetActive(this.farolBaixoAceso);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Applies farolAltoAceso to the three high-beam light objects and their materials. Unlike
		/// the low beam, it leaves the panel backlight and needles alone.
		/// </summary>
		private void LigaDesligaFarolAlto()
		{
			try
			{
				this.objluzFarolAlto.SetActive(this.farolAltoAceso);
			}
			catch
			{
			}
			try
			{
				this.objluzFarolAltoT1.SetActive(this.farolAltoAceso);
			}
			catch
			{
			}
			try
			{
				this.objluzFarolAltoT2.SetActive(this.farolAltoAceso);
			}
			catch
			{
			}
			this.ProcessaMaterialIluminado(this.MAtexObjLuzFarolAlto, this.farolAltoAceso, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexObjLuzFarolAltoT1, this.farolAltoAceso, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexObjLuzFarolAltoT2, this.farolAltoAceso, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexPaiFarolAlto, this.farolAltoAceso, this.corBranco, this.imgPainelAceso);
		}

		/// <summary>
		/// Clears only the right-hand side: it drops setaDireitaAtivada and darkens the right
		/// signal lights and materials. The left signal's own state is left as it is.
		/// </summary>
		private void LigaDesligaSetaEsquerda()
		{
			this.setaDireitaAtivada = false;
			// If the left signal is also inactive, neither side is on any more, so
			// acabouDeDesativarAsSetas is raised.
			if (!this.setaEsquerdaAtivada)
			{
				this.acabouDeDesativarAsSetas = true;
			}
			try
			{
				this.objluzSetaDireita.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.objluzSetaDireitaT1.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.objluzSetaDireitaT2.SetActive(false);
			}
			catch
			{
			}
			this.ProcessaMaterialIluminado(this.MAtexObjSetasD, false, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexObjSetasDT1, false, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexObjSetasDT2, false, this.corBranco, this.texLanternasExtAcesas);
		}

		/// <summary>
		/// Mirror of LigaDesligaSetaEsquerda: it clears the left signal's flag, lights and
		/// materials and leaves the right side as it is.
		/// </summary>
		private void LigaDesligaSetaDireita()
		{
			this.setaEsquerdaAtivada = false;
			if (!this.setaDireitaAtivada)
			{
				this.acabouDeDesativarAsSetas = true;
			}
			this.ProcessaMaterialIluminado(this.MAtexObjSetasE, false, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexObjSetasET1, false, this.corBranco, this.texLanternasExtAcesas);
			this.ProcessaMaterialIluminado(this.MAtexObjSetasET2, false, this.corBranco, this.texLanternasExtAcesas);
			try
			{
				this.objluzSetaEsquerda.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.objluzSetaEsquerdaT1.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.objluzSetaEsquerdaT2.SetActive(false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Resets both signals and the hazard flag, and zeroes the timers setaFoiProLado and
		/// contadorResetSetas.
		/// </summary>
		private void DesligaTodasAsSetas()
		{
			this.setaFoiProLado = 0f;
			this.contadorResetSetas = 0f;
			this.setaEsquerdaAtivada = false;
			this.setaDireitaAtivada = false;
			this.piscaAlertaAtivado = false;
			// When terceirizarAnimacoes is set, only the state is reset and the visuals are left
			// to be handled outside this method.
			if (!this.terceirizarAnimacoes)
			{
				this.ProcessaMaterialIluminado(this.MAtexObjSetasD, false, this.corBranco, this.texLanternasExtAcesas);
				this.ProcessaMaterialIluminado(this.MAtexObjSetasDT1, false, this.corBranco, this.texLanternasExtAcesas);
				this.ProcessaMaterialIluminado(this.MAtexObjSetasDT2, false, this.corBranco, this.texLanternasExtAcesas);
				// Right and left share one try here, so if the right object throws, the left one
				// in the same block is not switched off.
				try
				{
					this.objluzSetaDireita.SetActive(false);
					this.objluzSetaEsquerda.SetActive(false);
				}
				catch
				{
				}
				try
				{
					this.objluzSetaDireitaT1.SetActive(false);
					this.objluzSetaEsquerdaT1.SetActive(false);
				}
				catch
				{
				}
				try
				{
					this.objluzSetaDireitaT2.SetActive(false);
					this.objluzSetaEsquerdaT2.SetActive(false);
				}
				catch
				{
				}
				try
				{
					this.objLuzPiscaAlerta.SetActive(false);
				}
				catch
				{
				}
				this.ProcessaMaterialIluminado(this.MAtexObjSetasE, false, this.corBranco, this.texLanternasExtAcesas);
				this.ProcessaMaterialIluminado(this.MAtexObjSetasET1, false, this.corBranco, this.texLanternasExtAcesas);
				this.ProcessaMaterialIluminado(this.MAtexObjSetasET2, false, this.corBranco, this.texLanternasExtAcesas);
				this.ProcessaMaterialIluminado(this.MAtexPaiSetas, false, this.corBranco, this.imgPainelAceso);
				this.ProcessaMaterialIluminado(this.MAtexPaiSetasD, false, this.corBranco, this.imgPainelAceso);
				this.ProcessaMaterialIluminado(this.MAtexPaiSetasE, false, this.corBranco, this.imgPainelAceso);
				// AtualizaSetaAnimada runs last, after all the signal flags are false, so it sees
				// the cleared state.
				this.AtualizaSetaAnimada();
			}
		}

		/// <summary>
		/// numeroDaLuz selects one of three interior light groups. Any value other than 1, 2 or 3
		/// returns without changing anything. The lamp materials always follow the matching
		/// luzInternaNAtivada flag.
		/// </summary>
		private void LigaDesligaLuzInterna(int numeroDaLuz)
		{
			switch (numeroDaLuz)
			{
			default:
				return;
			case 1:
				this.ProcessaMaterialIluminado(this.MAtexObjLuzInterna1, this.luzInterna1Ativada, this.corBranco, this.texLampadasAcesa);
				this.ProcessaMaterialIluminado(this.MAtexObjLuzInterna1T1, this.luzInterna1Ativada, this.corBranco, this.texLampadasAcesa);
				this.ProcessaMaterialIluminado(this.MAtexObjLuzInterna1T2, this.luzInterna1Ativada, this.corBranco, this.texLampadasAcesa);
				try
				{
					// In light-lighting mode, group 1 drives the single shared interior light
					// objects in place of objluzInterna1.
					if (CyveviaMobileControls.usarLuzLeveNoBusao())
					{
						try
						{
							this.objLuzInternaUnicaMobile.SetActive(this.luzInterna1Ativada);
						}
						catch
						{
						}
						try
						{
							this.objLuzInternaUnicaMobileT1.SetActive(this.luzInterna1Ativada);
						}
						catch
						{
						}
						try
						{
							this.objLuzInternaUnicaMobileT2.SetActive(this.luzInterna1Ativada);
						}
						catch
						{
						}
					}
					else
					{
						try
						{
							this.objluzInterna1.SetActive(this.luzInterna1Ativada);
						}
						catch
						{
						}
						try
						{
							this.objluzInterna1T1.SetActive(this.luzInterna1Ativada);
						}
						catch
						{
						}
						try
						{
							this.objluzInterna1T2.SetActive(this.luzInterna1Ativada);
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
				break;
			case 2:
				this.ProcessaMaterialIluminado(this.MAtexObjLuzInterna2, this.luzInterna2Ativada, this.corBranco, this.texLampadasAcesa);
				this.ProcessaMaterialIluminado(this.MAtexObjLuzInterna2T1, this.luzInterna2Ativada, this.corBranco, this.texLampadasAcesa);
				this.ProcessaMaterialIluminado(this.MAtexObjLuzInterna2T2, this.luzInterna2Ativada, this.corBranco, this.texLampadasAcesa);
				try
				{
					// In light-lighting mode, groups 2 and 3 update only their materials and
					// switch no light objects. The shared light for the whole bus follows group 1
					// alone.
					if (!CyveviaMobileControls.usarLuzLeveNoBusao())
					{
						try
						{
							this.objluzInterna2.SetActive(this.luzInterna2Ativada);
						}
						catch
						{
						}
						try
						{
							this.objluzInterna2T1.SetActive(this.luzInterna2Ativada);
						}
						catch
						{
						}
						try
						{
							this.objluzInterna2T2.SetActive(this.luzInterna2Ativada);
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
				break;
			case 3:
				this.ProcessaMaterialIluminado(this.MAtexObjLuzInterna3, this.luzInterna3Ativada, this.corBranco, this.texLampadasAcesa);
				this.ProcessaMaterialIluminado(this.MAtexObjLuzInterna3T1, this.luzInterna3Ativada, this.corBranco, this.texLampadasAcesa);
				this.ProcessaMaterialIluminado(this.MAtexObjLuzInterna3T2, this.luzInterna3Ativada, this.corBranco, this.texLampadasAcesa);
				try
				{
					if (!CyveviaMobileControls.usarLuzLeveNoBusao())
					{
						try
						{
							this.objluzInterna3.SetActive(this.luzInterna3Ativada);
						}
						catch
						{
						}
						try
						{
							this.objluzInterna3T1.SetActive(this.luzInterna3Ativada);
						}
						catch
						{
						}
						try
						{
							this.objluzInterna3T2.SetActive(this.luzInterna3Ativada);
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
				break;
			}
		}

		/// <summary>
		/// Turns off every light, signal and interior group, plus the handbrake indicator.
		/// </summary>
		private void DesligaTodasAsLuzes()
		{
			// DesligaTodasAsSetas runs first, and it also clears the hazard and signal flags. The
			// flags that follow are then cleared before the LigaDesliga calls, because those
			// methods read the flags to decide what to show.
			this.DesligaTodasAsSetas();
			this.farolAltoAceso = false;
			this.farolBaixoAceso = false;
			this.setaDireitaAtivada = false;
			this.setaEsquerdaAtivada = false;
			this.piscaAlertaAtivado = false;
			// The wiper flags are cleared here, but no wiper visuals are updated in this method.
			this.limpadoresAtivados = false;
			this.limpadoresAtivados2 = false;
			this.luzInterna1Ativada = false;
			this.luzInterna2Ativada = false;
			this.luzInterna3Ativada = false;
			// With farolBaixoAceso false, LigaDesligaFarolBaixo lights the panel according to
			// onibusLigado. When called from LigaDesligaOnibus's off branch, that flag is already
			// false, so the panel goes dark.
			this.LigaDesligaFarolBaixo();
			this.LigaDesligaFarolAlto();
			this.LigaDesligaLuzInterna(1);
			this.LigaDesligaLuzInterna(2);
			this.LigaDesligaLuzInterna(3);
			this.ProcessaMaterialIluminado(this.MAtexPaiFreioMaoLuz, false, this.corBranco, this.imgPainelAceso);
		}

		/// <summary>
		/// Applies onibusLigado, which the caller must set before calling. Each branch first stops
		/// the opposite electrical sound and then plays its own, so a quick on/off toggle does not
		/// overlap the two clips.
		/// </summary>
		private void LigaDesligaOnibus()
		{
			if (this.onibusLigado)
			{
				try
				{
					this.ASsomDesligandoEletrica.Stop();
				}
				catch
				{
				}
				this.TocaSom(this.ASsomLigandoEletrica);
				if (this.scriptCarroTipo == tipoControleCarro.EVP5)
				{
					this.LigaDesligaMotorEVP5();
				}
				// Turning the bus on restores only the handbrake indicator from freioDeMaoAtivado.
				// Lights switched off earlier stay off.
				this.ProcessaMaterialIluminado(this.MAtexPaiFreioMaoLuz, this.freioDeMaoAtivado, this.corBranco, this.imgPainelAceso);
			}
			else
			{
				try
				{
					this.ASsomLigandoEletrica.Stop();
				}
				catch
				{
				}
				this.TocaSom(this.ASsomDesligandoEletrica);
				if (this.scriptCarroTipo == tipoControleCarro.EVP5)
				{
					this.LigaDesligaMotorEVP5();
				}
				// Turning the bus off also turns off every light and the air conditioning.
				this.DesligaTodasAsLuzes();
				this.DesligaArCondicionadoAgora();
			}
			// The destination signs follow the ignition even when terceirizarAnimacoes is set.
			// Only the material and object work below is skipped in that case.
			this.scriptLetreiro.LigaDesligaLetreiros(this.onibusLigado);
			if (!this.terceirizarAnimacoes)
			{
				this.ProcessaMaterialIluminado(this.MAtexObjetosAcesosBusaoLigado, this.onibusLigado, this.corBranco, this.imgInteriorAceso);
				this.ProcessaMaterialIluminado(this.MAtexObjetosAcesosBusaoLigadoT1, this.onibusLigado, this.corBranco, this.imgInteriorAceso);
				this.ProcessaMaterialIluminado(this.MAtexObjetosAcesosBusaoLigadoT2, this.onibusLigado, this.corBranco, this.imgInteriorAceso);
				this.ProcessaMaterialIluminado(this.MAtexPainelAceso, this.onibusLigado, this.corMeio, this.imgFundoPainelAceso);
				this.ProcessaMaterialIluminado(this.MApntVelocidade, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
				this.ProcessaMaterialIluminado(this.MApntRPM, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
				this.ProcessaMaterialIluminado(this.MApntNaoAnimados, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
				if (this.animarVelocidadeNovoPPSD)
				{
					try
					{
						foreach (MeshRenderer meshRenderer in this.ponteirosVelocidadePPSD)
						{
							this.ProcessaMaterialIluminado(meshRenderer.material, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
						}
					}
					catch
					{
					}
				}
				if (this.animarRPMNovoPPRPM)
				{
					try
					{
						foreach (MeshRenderer meshRenderer2 in this.ponteirosRPMPPRPM)
						{
							this.ProcessaMaterialIluminado(meshRenderer2.material, this.onibusLigado, this.corMeio, this.imgPonteirosAcesos);
						}
					}
					catch
					{
					}
				}
				// The six automatic-gearbox button materials are lit or darkened together with the
				// ignition, using texBotoesCambio.
				this.ProcessaMaterialIluminado(this.MAtexcambioAAUDXON, this.onibusLigado, this.corBranco, this.texBotoesCambio);
				this.ProcessaMaterialIluminado(this.MAtexcambioAAUDXOFF, this.onibusLigado, this.corBranco, this.texBotoesCambio);
				this.ProcessaMaterialIluminado(this.MAtexcambioAAUNXON, this.onibusLigado, this.corBranco, this.texBotoesCambio);
				this.ProcessaMaterialIluminado(this.MAtexcambioAAUNXOFF, this.onibusLigado, this.corBranco, this.texBotoesCambio);
				this.ProcessaMaterialIluminado(this.MAtexcambioAAURXON, this.onibusLigado, this.corBranco, this.texBotoesCambio);
				this.ProcessaMaterialIluminado(this.MAtexcambioAAURXOFF, this.onibusLigado, this.corBranco, this.texBotoesCambio);
				try
				{
					this.objLuzEletricaLigada.SetActive(this.onibusLigado);
				}
				catch
				{
				}
				try
				{
					this.objLuzEletricaLigadaT1.SetActive(this.onibusLigado);
				}
				catch
				{
				}
				try
				{
					this.objLuzEletricaLigadaT2.SetActive(this.onibusLigado);
				}
				catch
				{
				}
				// AtualizaChaveIgnicao runs after all the electrical visuals have been applied.
				this.AtualizaChaveIgnicao();
			}
		}

		/// <summary>
		/// Checks the controller type again itself, so calling it for any other type does nothing.
		/// For EVP5 it plays the motor start or stop clip that matches onibusLigado.
		/// </summary>
		private void LigaDesligaMotorEVP5()
		{
			if (this.scriptCarroTipo == tipoControleCarro.EVP5)
			{
				if (this.onibusLigado)
				{
					this.TocaSom(this.ASsomLigandoMotor);
					return;
				}
				this.TocaSom(this.ASsomDesligandoMotor);
			}
		}

		/// <summary>
		/// Shows or hides the three mirror cameras from the CyveviaMobileControls flags. It then
		/// sets the render distance of the left and right cameras; the middle camera's far clip is
		/// not changed here.
		/// </summary>
		private void AtualizaEspelhosMobile()
		{
			try
			{
				this.camEspEsq.SetActive(CyveviaMobileControls.usarEspelhoEsq);
			}
			catch
			{
			}
			try
			{
				this.camEspDir.SetActive(CyveviaMobileControls.usarEspelhoDir);
			}
			catch
			{
			}
			try
			{
				this.camEspMeio.SetActive(CyveviaMobileControls.usarEspelhoMeio);
			}
			catch
			{
			}
			try
			{
				this.camEspEsq.GetComponent<Camera>().farClipPlane = this.distRenderEspelhoEsq;
			}
			catch
			{
			}
			try
			{
				this.camEspDir.GetComponent<Camera>().farClipPlane = this.distRenderEspelhoDir;
			}
			catch
			{
			}
		}

		public void TocaValidador()
		{
			// The Unity object check skips a missing source, and the isPlaying check keeps
			// repeated taps from restarting a sound that is still playing.
			if (this.ASsomValidador && !this.ASsomValidador.isPlaying)
			{
				this.TocaSom(this.ASsomValidador);
			}
		}

		/// <summary>
		/// Adds one passenger to three counters at once: session, this bus, and overall.
		/// </summary>
		public void AddUmPassageiroNaContagem()
		{
			this.qtdeCatracadosSessao++;
			this.qtdeCatracadosEsteBusTotal++;
			this.qtdeCatracadosGeral++;
		}

		public void TocaCatraca()
		{
			// Unless the turnstile sound is already playing, it plays and starts the turnstile
			// animation.
			if (!this.ASsomCatraca || !this.ASsomCatraca.isPlaying)
			{
				this.TocaSom(this.ASsomCatraca);
				if (this.animarCatracaATU1)
				{
					this.podeAnimarCatracaATU1 = true;
					this.jaResetouCatracaATU1 = false;
					// Invoke looks up ParaCatracaATU1 by its name as a string, so renaming that
					// method stops the animation from ever being reset. The delay is
					// tempoResetCatracaATU1 seconds.
					base.Invoke("ParaCatracaATU1", this.tempoResetCatracaATU1);
				}
			}
		}

		public void TocaCampainha()
		{
			// One ring per cycle: while jaTocouCampainha stays true, every later call returns at
			// once. Nothing in this method clears it.
			if (this.jaTocouCampainha)
			{
				return;
			}
			// If an exit door is already open, the request is recorded as handled but no sound
			// plays and no fare-collector reminder is scheduled.
			if (this.scritptPortas.TemPortaDeSaidaAberta())
			{
				this.jaTocouCampainha = true;
				return;
			}
			this.jaTocouCampainha = true;
			this.TocaSom(this.ASsomCampainha);
			this.cobradorJaAvisouQueDesceuTodoMundo = false;
			// First call after 10 s, then every 3 s until it is cancelled by name.
			// cobradorJaAvisouQueDesceuTodoMundo is reset beforehand so the repeating call starts
			// from a clean state.
			base.InvokeRepeating("CobradorAvisaQueDesceuTodoMundo", 10f, 3f);
		}

		public void TocaFreioPisada()
		{
			try
			{
				// Random.Range with ints excludes the upper bound, so a 3-clip array gives index
				// 0, 1 or 2. An empty array makes the index throw, the catch swallows it, and
				// nothing plays.
				if (this.usarMultiSomFreoPisada)
				{
					this.ASsomFreioPisada.clip = this.multiSomFreioPisada[UnityEngine.Random.Range(0, this.multiSomFreioPisada.Length)];
				}
				this.TocaSom(this.ASsomFreioPisada);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Puts every animated cab element into its resting pose. Each element's animation flag is
		/// cleared, its "On" model is hidden and its "Off" model is shown, so a part that is not
		/// animated still shows a consistent default.
		/// </summary>
		private void DesativaAnimacoes()
		{
			this.animarFreioDeMaoAHBK = false;
			try
			{
				this.freioAHBKOn.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.freioAHBKOff.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarBtLuzABL1 = false;
			try
			{
				this.btABL1On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btABL1Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarBtLuzABL2 = false;
			try
			{
				this.btABL2On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btABL2Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarBtLuzABL3 = false;
			try
			{
				this.btABL3On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btABL3Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarBtFarolBaixoABLB = false;
			try
			{
				this.btABLBOn.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btABLBOff.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarBtFarolAltoABHB = false;
			try
			{
				this.btABHBOn.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btABHBOff.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarBtPiscaAlerta = false;
			try
			{
				this.btPiscaAlertaOn.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btPiscaAlertaOff.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtSwitchPortaEsquerda = false;
			try
			{
				this.btSwitchLeftDoorOn.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btSwitchLeftDoorOff.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtAllDoors = false;
			try
			{
				this.btAllDoorsOn.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btAllDoorsOff.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarBtRetarderAuto = false;
			try
			{
				this.btRetarderAutoOn.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btRetarderAutoOff.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarBtTravaDiferencial = false;
			try
			{
				this.btTravaDiferencialOn.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btTravaDiferencialOff.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtR1 = false;
			try
			{
				this.btPortaAR1On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btPortaAR1Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtR2 = false;
			try
			{
				this.btPortaAR2On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btPortaAR2Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtR3 = false;
			try
			{
				this.btPortaAR3On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btPortaAR3Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtR4 = false;
			try
			{
				this.btPortaAR4On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btPortaAR4Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtL1 = false;
			try
			{
				this.btPortaAL1On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btPortaAL1Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtL2 = false;
			try
			{
				this.btPortaAL2On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btPortaAL2Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtL3 = false;
			try
			{
				this.btPortaAL3On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btPortaAL3Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtL4 = false;
			try
			{
				this.btPortaAL4On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btPortaAL4Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtAWB1 = false;
			try
			{
				this.btLimpadorAWB1On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btLimpadorAWB1Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtAWBF1 = false;
			try
			{
				this.btLimpadorAWBF1On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btLimpadorAWBF1Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtAWB2 = false;
			try
			{
				this.btLimpadorAWB2On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btLimpadorAWB2Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			this.animarbtAWBF2 = false;
			try
			{
				this.btLimpadorAWBF2On.gameObject.SetActive(false);
			}
			catch
			{
			}
			try
			{
				this.btLimpadorAWBF2Off.gameObject.SetActive(true);
			}
			catch
			{
			}
			// From here on, everything is inside one try. The first exception skips every later
			// element, including animarCatracaATU1, and logs only when Zebug.Zebugar is set.
			try
			{
				this.animarJanelasAWBK = false;
				foreach (MeshRenderer meshRenderer in this.janelasAWBKXON)
				{
					meshRenderer.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer2 in this.janelasAWBKXOFF)
				{
					meshRenderer2.gameObject.SetActive(true);
				}
				this.animarJanelasAWFR = false;
				foreach (MeshRenderer meshRenderer3 in this.janelasAWFRXON)
				{
					meshRenderer3.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer4 in this.janelasAWFRXOFF)
				{
					meshRenderer4.gameObject.SetActive(true);
				}
				this.animarJanelasAWD = false;
				foreach (MeshRenderer meshRenderer5 in this.janelasAWDXON)
				{
					meshRenderer5.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer6 in this.janelasAWDXOFF)
				{
					meshRenderer6.gameObject.SetActive(true);
				}
				this.animarLimpadoresNovoAWIP = false;
				// Wipers: every frame is hidden and then frame 0 is shown as the parked pose. An
				// empty list makes the [0] index throw and end the whole block.
				foreach (MeshRenderer meshRenderer7 in this.limpadoresAWIP)
				{
					meshRenderer7.gameObject.SetActive(false);
				}
				this.limpadoresAWIP[0].gameObject.SetActive(true);
				this.animarLimpadoresNovoAWIP2 = false;
				foreach (MeshRenderer meshRenderer8 in this.limpadoresAWIP2)
				{
					meshRenderer8.gameObject.SetActive(false);
				}
				this.limpadoresAWIP2[0].gameObject.SetActive(true);
				// All rain-glass variants are hidden, both the wet ones and the cleaned ones, and
				// temVidrosChuva is cleared.
				this.temVidrosChuva = false;
				foreach (MeshRenderer meshRenderer9 in this.vidroChuvaSmpMolhadaZTWN)
				{
					meshRenderer9.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer10 in this.vidroChuvaLimpoZTWC)
				{
					meshRenderer10.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer11 in this.vidroChuvaLimpoZTWC2)
				{
					meshRenderer11.gameObject.SetActive(false);
				}
				this.animarTampaoAEM1 = false;
				foreach (MeshRenderer meshRenderer12 in this.tampoesAEM1XON)
				{
					meshRenderer12.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer13 in this.tampoesAEM1XOFF)
				{
					meshRenderer13.gameObject.SetActive(true);
				}
				this.animarParasolASU = false;
				foreach (MeshRenderer meshRenderer14 in this.parasolASUXON)
				{
					meshRenderer14.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer15 in this.parasolASUXOFF)
				{
					meshRenderer15.gameObject.SetActive(true);
				}
				this.animarChaveDeSetaABLK = false;
				// The signal stalk is shown in its neutral model, with its left and right
				// positions hidden.
				foreach (MeshRenderer meshRenderer16 in this.chaveSetaABLKXOFF)
				{
					meshRenderer16.gameObject.SetActive(true);
				}
				foreach (MeshRenderer meshRenderer17 in this.chaveSetaABLKXONL)
				{
					meshRenderer17.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer18 in this.chaveSetaABLKXONR)
				{
					meshRenderer18.gameObject.SetActive(false);
				}
				this.animarChaveIgnicaoAKEY = false;
				// The ignition key is shown in its OFF model, with both ON positions hidden.
				foreach (MeshRenderer meshRenderer19 in this.chaveAKEYOFF)
				{
					meshRenderer19.gameObject.SetActive(true);
				}
				foreach (MeshRenderer meshRenderer20 in this.chaveAKEYON1)
				{
					meshRenderer20.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer21 in this.chaveAKEYON2)
				{
					meshRenderer21.gameObject.SetActive(false);
				}
				this.animarCambioManual = false;
				// Every manual gear position is hidden, and neutral is shown only when
				// ehCambioManual is true.
				foreach (MeshRenderer meshRenderer22 in this.cambioAGB1)
				{
					meshRenderer22.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer23 in this.cambioAGB2)
				{
					meshRenderer23.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer24 in this.cambioAGB3)
				{
					meshRenderer24.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer25 in this.cambioAGB4)
				{
					meshRenderer25.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer26 in this.cambioAGB5)
				{
					meshRenderer26.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer27 in this.cambioAGB6)
				{
					meshRenderer27.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer28 in this.cambioAGBR)
				{
					meshRenderer28.gameObject.SetActive(false);
				}
				foreach (MeshRenderer meshRenderer29 in this.cambioAGBN)
				{
					meshRenderer29.gameObject.SetActive(this.ehCambioManual);
				}
				this.animarCambioAutomatico = false;
				// The automatic selector's base and OFF buttons appear only on non-manual buses.
				// Its ON buttons are always hidden, so exactly one gearbox style stays visible.
				try
				{
					this.cambioAAUBASE.gameObject.SetActive(!this.ehCambioManual);
				}
				catch
				{
				}
				try
				{
					this.cambioAAUDXOFF.gameObject.SetActive(!this.ehCambioManual);
				}
				catch
				{
				}
				try
				{
					this.cambioAAUDXON.gameObject.SetActive(false);
				}
				catch
				{
				}
				try
				{
					this.cambioAAURXOFF.gameObject.SetActive(!this.ehCambioManual);
				}
				catch
				{
				}
				try
				{
					this.cambioAAURXON.gameObject.SetActive(false);
				}
				catch
				{
				}
				try
				{
					this.cambioAAUNXOFF.gameObject.SetActive(!this.ehCambioManual);
				}
				catch
				{
				}
				try
				{
					this.cambioAAUNXON.gameObject.SetActive(false);
				}
				catch
				{
				}
				this.animarCatracaATU1 = false;
			}
			catch
			{
				if (Zebug.Zebugar)
				{
					Zebug.LogError("Deu ruim ao desativar animacoes...");
				}
			}
		}
	}
}

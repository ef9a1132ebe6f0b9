/*
 * Static helpers for a Unity mod loader. They check scene names against the build list, remap and
 * smooth numbers, read vectors, rotations and colours from INI sections, load sounds and textures
 * from disk, escape non-ASCII text and hash files with MD5. Sound and texture loads share the
 * path-keyed caches in DicCacheMods. Texture loading also adds to the static megabyte counter and
 * can shrink images larger than the platform or user limit.
 */
using System.Linq;
using System.Security.Cryptography;
using System;
using System.IO;
using UnityEngine;

public class CyveviaUtils : MonoBehaviour
{
	/// <summary>
	/// Running total, in megabytes, of texture file bytes read by the byte-array path of
	/// CarregaTextura; the shown code only ever adds to it.
	/// </summary>
	public static float qtdeMBTexturasExternas = 0f;

	// retorna true somente quando a cena existir realmente no jogo. o campo name de entrada deve estar no formato "cena 1", sem caminho e nem extensão. não diferencia maiúsculas de minúsculas
	public static bool DoesSceneExist(string name)
	{
		if(string.IsNullOrEmpty(name))return false;
		
		// Only scenes listed in the build settings are checked, by build index.
		for(int i=0;i<UnityEngine.SceneManagement.SceneManager.sceneCountInBuildSettings;++i)
		{
			var scenePath = UnityEngine.SceneManagement.SceneUtility.GetScenePathByBuildIndex(i);
			var lastSlash = scenePath.LastIndexOf("/");
			// Takes the text between the last slash and the last dot, so "Assets/Scenes/Cena
			// 1.unity" yields "Cena 1".
			var sceneName = scenePath.Substring(lastSlash + 1, scenePath.LastIndexOf(".") - lastSlash - 1);
	
			if(string.Compare(name, sceneName, true) == 0)
			{
				return true;
			}
		}
		return false;
	}
	public static float Remap(float from, float fromMin, float fromMax, float toMin,  float toMax)
	{
		var fromAbs  =  from - fromMin;
		var fromMaxAbs = fromMax - fromMin;      
		
		// The source range must be non-empty. Example: Remap(5, 0, 10, 100, 200) gives normal 0.5,
		// then 100 * 0.5 + 100 = 150; values outside the source range extrapolate.
		var normal = fromAbs / fromMaxAbs;
	
		var toMaxAbs = toMax - toMin;
		var toAbs = toMaxAbs * normal;
	
		var to = toAbs + toMin;
		return to;
	}

	public static Vector3 LeTamanhoVector3(ref INIParser i, string section)
	{
		try
		{
			// Each missing key falls back to 0, and any exception yields Vector3.zero.
			return new Vector3((float)i.ReadValue(section,"sizeX",0d),(float)i.ReadValue(section,"sizeY",0d),(float)i.ReadValue(section,"sizeZ",0d));
		}
		catch(Exception e)
		{
			return Vector3.zero;
		}
	}

	public static Color LeCorRGB(ref INIParser ini, string secao, float defaultR = 0.5f, float defaultG = 0.5f, float defaultB = 0.5f, float defaultA = 1f)
	{
		// Each channel falls back to its own default; unlike the vector readers, no exception is
		// caught here.
		return new Color((float)ini.ReadValue(secao,"colorR",defaultR),(float)ini.ReadValue(secao,"colorG",defaultG),(float)ini.ReadValue(secao,"colorB",defaultB),(float)ini.ReadValue(secao,"colorA",defaultA));
	}

	public static Vector3 LePosicaoVector3(ref INIParser i, string section)
	{
		try
		{
			return new Vector3((float)i.ReadValue(section,"posX",0d),(float)i.ReadValue(section,"posY",0d),(float)i.ReadValue(section,"posZ",0d));
		}
		catch(Exception e)
		{
			return Vector3.zero;
		}
	}

	public static Vector3 LeRotacaoVector3(ref INIParser i, string section)
	{
		try
		{
			return new Vector3((float)i.ReadValue(section,"rotX",0d),(float)i.ReadValue(section,"rotY",0d),(float)i.ReadValue(section,"rotZ",0d));
		}
		catch(Exception e)
		{
			return Vector3.zero;
		}
	}


	public static Vector3 LeScaleVector3(ref INIParser i, string section)
	{
		try
		{
			// Keys default to 1 when absent, but an exception still returns Vector3.zero.
			return new Vector3((float)i.ReadValue(section,"scaleX",1d),(float)i.ReadValue(section,"scaleY",1d),(float)i.ReadValue(section,"scaleZ",1d));
		}
		catch(Exception e)
		{
			return Vector3.zero;
		}
	}

	public static Quaternion LeQuaternion(ref INIParser i, string section, Quaternion startQuaternion)
	{
		try
		{
			// Reads the same rotX/rotY/rotZ keys as LeRotacaoVector3, taken as Euler degrees;
			// startQuaternion is returned only when reading throws.
			return Quaternion.Euler((float)i.ReadValue(section,"rotX",0d),(float)i.ReadValue(section,"rotY",0d),(float)i.ReadValue(section,"rotZ",0d));
		}
		catch(Exception e)
		{
			return startQuaternion;
		}
	}
	
	public static float ConvertBytesToMegabytes(float bytes)
	{
		// 1048576 bytes gives 1 MB.
		return (bytes / 1024f) / 1024f;
	}
	
	public static float ConvertKilobytesToMegabytes(float kilobytes)
	{
		return (kilobytes / 1024f);
	}
	
	public static AudioClip CarregaSom(string pathSom)
	{
		AudioClip tempSom = null;
		try
		{
			if(File.Exists(pathSom))
			{
				if(Zebug.Zebugar)Zebug.Log("Vai carregar som: "+pathSom);
				
				// The cache key is the exact path string, so one file reached through two
				// different spellings is loaded twice.
				if(DicCacheMods.dicSom.ContainsKey(pathSom))
				{
					tempSom = DicCacheMods.dicSom[pathSom];
					if(Zebug.Zebugar)Zebug.Log("Som reutilizado: "+pathSom);
				}
				else
				{
					tempSom = RuntimeAudioClipLoader.Manager.Load(pathSom,false,false,false);
					// Only reached on a cache miss, so Add never meets a duplicate key.
					DicCacheMods.dicSom.Add(pathSom,tempSom);
					if(Zebug.Zebugar)Zebug.Log("Som carregado: "+pathSom);
				}
			}
			else
			{
				if(Zebug.Zebugar)Zebug.LogError("Som inexistente: "+pathSom);
			}
		}
		catch(Exception e)
		{
			if(Zebug.Zebugar)Zebug.LogError("Falhou carregamento do som: "+pathSom);
			tempSom = null;
		}
		
		return tempSom;
	}
	
	public static Texture2D CarregaTextura(string pathTextura, bool ehPraCachear = true)
	{
		Texture2D tempTex = null;
		try
		{
			if(File.Exists(pathTextura))
			{
				if(Zebug.Zebugar)Zebug.Log("Vai carregar textura: "+pathTextura);
				if(Zebug.Zebugar)Zebug.Log("Memória de textura antes: "+CyveviaUtils.qtdeMBTexturasExternas.ToString()+" MB");
				
				bool tempExisteCache = false;
				// With caching off, the cache is neither read here nor written at the end, so each
				// call loads a fresh texture.
				if(ehPraCachear)
				{
					tempExisteCache = DicCacheMods.dicTex.ContainsKey(pathTextura);
				}
				if(tempExisteCache)
				{
					tempTex = DicCacheMods.dicTex[pathTextura];
					if(Zebug.Zebugar)Zebug.Log("Imagem reutilizada: "+pathTextura);
				}
				else
				{
					// A sidecar "<path>.config.txt" picks the ImageLoader path; only the other
					// path reads raw bytes and adds to the megabyte counter.
					bool temConfig = File.Exists(pathTextura+".config.txt");
					try
					{
						if(temConfig)
						{
							tempTex = Dummiesman.ImageLoader.LoadTexture(pathTextura);
							if(Zebug.Zebugar)Zebug.Log("Imagem carregada via NOVO: "+pathTextura);
						}
						else
						{
							byte[] tempData = File.ReadAllBytes(pathTextura);
							CyveviaUtils.qtdeMBTexturasExternas += CyveviaUtils.ConvertBytesToMegabytes(tempData.Length);
							// The 1x1 size is a placeholder; LoadImage replaces it with the
							// decoded image's size.
							tempTex = new Texture2D(1,1,TextureFormat.RGB24,false);
							tempTex.LoadImage(tempData);
							
							if(Zebug.Zebugar)Zebug.Log("Imagem carregada via VELHO: "+pathTextura);
						}
					}
					catch
					{
						tempTex = null;
					}
					if(tempTex == null)
					{
						if(Zebug.Zebugar)Zebug.Log("Imagem nao pode ser processada: "+pathTextura);
					}
					var tamWidth = tempTex.width;
					var tamHeight = tempTex.height;
					if(Zebug.Zebugar)Zebug.Log("Tamanho da imagem: "+tamWidth+"x"+tamHeight);
					// The limit is the GPU's maximum texture size unless the user has chosen to
					// resize, in which case the user's size is used.
					var maxDim = SystemInfo.maxTextureSize;
					if(CyveviaMobileControls.usuarioQuerRedimensionarTexturas)
					{
						maxDim = CyveviaMobileControls.usuarioMaxTamanhoTexturas;
					}
					var tempMuitoWidth = tamWidth > maxDim;
					var tempMuitoHeight = tamHeight > maxDim;
					var tempPerigo = (tempMuitoWidth || tempMuitoHeight);
					var tempProssegue = !tempPerigo;
					if(tempPerigo)
					{
						if(Zebug.Zebugar)
						{
							Zebug.LogError("Imagem com dimensão maior que "+maxDim+"!\n"+
										pathTextura+"\n"+
										"Geralmente os celulares atuais não aceitam texturas com largura ou altura maior que 2048 pixels, podendo ocasionar vários travamentos e inconsistências no jogo.");
						}
					}

					if(tempProssegue==false)
					{
						//se ele quer carregar mesmo, então carrega, mas redimensionada para ficar na dimensão máxima
						if(CyveviaPrefs.GetBool("carregarTexturasGrandes",false))
						{
							tempProssegue = true;
						}
						// Each axis is clamped on its own, so aspect ratio is not kept: 4096x1024
						// with a limit of 2048 becomes 2048x1024.
						var novoWidth = tamWidth;
						if(tempMuitoWidth)
						{
							novoWidth = maxDim;
						}
						var novoHeight = tamHeight;
						if(tempMuitoHeight)
						{
							novoHeight = maxDim;
						}
						if(Zebug.Zebugar)Zebug.LogError("Redimensionando imagem! Tamanho antes: "+tamWidth+"x"+tamHeight+" - Tamanho depois: "+novoWidth+"x"+novoHeight);
						TextureScale.Bilinear(tempTex,novoWidth,novoHeight);
						tempProssegue = true;
					}
					
					if(tempProssegue)
					{
						if(ehPraCachear)
						{
							DicCacheMods.dicTex.Add(pathTextura,tempTex);
						}
					}
					else
					{
						tempTex = null;
					}
				}
				if(Zebug.Zebugar)Zebug.Log("Memória de textura agora: "+CyveviaUtils.qtdeMBTexturasExternas.ToString()+" MB");
			}
			else
			{
				// A path naming a directory returns null without logging the missing-image error.
				if(Directory.Exists(pathTextura) == false)
				{
					if(Zebug.Zebugar)Zebug.LogError("Imagem inexistente: "+pathTextura);
				}
			}
		}
		catch
		{
			if(Zebug.Zebugar)Zebug.LogError("Falhou carregamento da textura: "+pathTextura);
			tempTex = null;
		}

		return tempTex;
	}
	
	public static float LowPassFloat(float input, float output, float sensibilidade) 
	{
		// Time.deltaTime scales the step, so smoothing speed holds across frame rates: output 0,
		// input 10, sensibilidade 5 and a 0.02 s frame give 1.
		return  (output + sensibilidade * Time.deltaTime * (input - output));
	}
	
	
	public static Vector3 lowPassFilter(Vector3 targetValue, ref Vector3 intermediateValueBuf, float factor, bool init)
	{
		if( init )
		{
			// Seeding the buffer with the target makes the first output equal the target.
			intermediateValueBuf = targetValue;
		}

		Vector3 temp;

		// Factor 1 follows the target at once and 0 keeps the buffer. With factor 0.25, buffer 0
		// and target 8, x becomes 2.
		temp.x = targetValue.x * factor + intermediateValueBuf.x * (1.0f - factor);
		temp.y = targetValue.y * factor + intermediateValueBuf.y * (1.0f - factor);
		temp.z = targetValue.z * factor + intermediateValueBuf.z * (1.0f - factor);

		// The caller's buffer holds the result and is the starting point of the next call.
		intermediateValueBuf = temp;

		return temp;
	}

	// *** INICIO BLOQUEIO CARACTERES NÃO ASCII NO CAMINHO DO MOD ***
	public static string StringFold(string input, Func<char, string> proc)
	{
	  return string.Concat(input.Select(proc).ToArray());
	}

	public static string FoldProc(char input)
	{
	  if (input >= 128)
	    return string.Format(@"\u{0:x4}", (int)input);
	  return input.ToString();
	}

	public static string EscapeToAscii(string input)
	{
	  return StringFold(input, FoldProc);
	}
	// *** FINAL BLOQUEIO CARACTERES NÃO ASCII NO CAMINHO DO MOD ***
	
	public static string CalculateMD5FromFile(string filename)
	{
		using (MD5 md5 = MD5.Create())
		{
			using (FileStream stream = File.OpenRead(filename))
			{
				var hash = md5.ComputeHash(stream);
				// The 16-byte hash becomes 32 lowercase hex characters with the dashes removed.
				return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
			}
		}		
	}

	public static string CalculateMD5FromStream(System.IO.Stream stream)
	{
		using (MD5 md5 = MD5.Create())
		{
			// Hashes from the stream's current position to its end. The using block disposes only
			// the MD5 object, so the caller still owns the stream.
			var hash = md5.ComputeHash(stream);
			return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
			
		}		
	}	
}

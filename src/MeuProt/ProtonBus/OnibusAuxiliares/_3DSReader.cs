/*
 * Builds a Unity GameObject tree from a 3DS file, which may be plain or XOR-coded with one of two
 * fixed keys. The bytes are decoded if needed, then LeChunks walks the nested chunks into a
 * Leitura of objects and materials. ImportaDosBytes then turns each object that has a mesh into a
 * child object, with one submesh per material group. PegaMaterial builds the materials on demand.
 * The static TexturePath and useStandardShader are read during the import, so set them before
 * calling.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

//importa os .3ds dos mods (onibus e mapas): um filho por objeto do arquivo, com MeshFilter e MeshRenderer
public class _3DSReader {
	/// <summary>
	/// Joined to texture names by plain string concatenation, so a folder path needs its trailing
	/// separator.
	/// </summary>
	public static string TexturePath = "";
	public static bool useStandardShader = false;

	//codificacao dos modelos c1/c2: xor com chave fixa, o mesmo passo codifica e decodifica
	static readonly byte[] chaveC1 = Encoding.ASCII.GetBytes ("CyveviaProtonBusC1");
	static readonly byte[] chaveC2 = Encoding.ASCII.GetBytes ("pRoToNbUs-CyV-c2#77");

	/// <summary>
	/// faces holds three vertex indices per triangle. nomesGrupos and facesGrupos are parallel
	/// lists: the g-th name is the material for the triangle numbers in the g-th array. The empty
	/// defaults keep an object usable when one of its chunks is missing.
	/// </summary>
	class Objeto3DS {
		public string nome;
		public bool temMalha;
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uvs = new Vector2[0];
		public int[] faces = new int[0];
		public List<string> nomesGrupos = new List<string> ();
		public List<int[]> facesGrupos = new List<int[]> ();
	}

	class Material3DS {
		public string nome = "";
		public Color cor = Color.white;
		public float transparencia;
		public string textura;
	}

	/// <summary>
	/// Sub-chunks write into the most recently opened object and material, so results depend on the
	/// nesting order in the file.
	/// </summary>
	class Leitura {
		public List<Objeto3DS> objetos = new List<Objeto3DS> ();
		public List<Material3DS> materiais = new List<Material3DS> ();
		public Objeto3DS objetoAtual;
		public Material3DS materialAtual;
	}

	public static GameObject Import3DS (string caminho) {
		return ImportaDosBytes (File.ReadAllBytes (caminho), caminho);
	}

	public static GameObject Import3DS_C1 (string caminho) {
		return ImportaDosBytes (Codifica (File.ReadAllBytes (caminho), chaveC1), caminho);
	}

	public static GameObject Import3DS_C2 (string caminho) {
		return ImportaDosBytes (Codifica (File.ReadAllBytes (caminho), chaveC2), caminho);
	}

	/// <summary>
	/// Writes the coded copy to the source path plus the suffix and leaves the source untouched;
	/// File.WriteAllBytes overwrites any file already there.
	/// </summary>
	public static void SalvaModeloC1 (string caminho) {
		File.WriteAllBytes (caminho + CyveviaMobileControls.sSufixoArquivoC1, Codifica (File.ReadAllBytes (caminho), chaveC1));
	}

	public static void SalvaModeloC2 (string caminho) {
		File.WriteAllBytes (caminho + CyveviaMobileControls.sSufixoArquivoC2, Codifica (File.ReadAllBytes (caminho), chaveC2));
	}

	/// <summary>
	/// Example with a 3-byte key: byte 5 is XORed with key byte 2, since 5 mod 3 is 2.
	/// </summary>
	static byte[] Codifica (byte[] dados, byte[] chave) {
		byte[] saida = new byte[dados.Length];
		for (int i = 0; i < dados.Length; i++)
			saida [i] = (byte)(dados [i] ^ chave [i % chave.Length]);
		return saida;
	}

	/// <summary>
	/// Removes both coded-file suffixes wherever they occur in the file name, then the extension,
	/// so the root object is named after the model.
	/// </summary>
	static string NomeDoModelo (string caminho) {
		string nome = Path.GetFileName (caminho);
		nome = nome.Replace (CyveviaMobileControls.sSufixoArquivoC1, "").Replace (CyveviaMobileControls.sSufixoArquivoC2, "");
		return Path.GetFileNameWithoutExtension (nome);
	}

	static GameObject ImportaDosBytes (byte[] dados, string caminho) {
		Leitura l = new Leitura ();
		using (BinaryReader br = new BinaryReader (new MemoryStream (dados))) {
			// BinaryReader reads the id little-endian. The stream is rewound so LeChunks reads the
			// main chunk as an ordinary container; fewer than 6 bytes can't hold even one chunk
			// header.
			if (dados.Length < 6 || br.ReadUInt16 () != 0x4D4D)
				throw new InvalidDataException ("Nao eh um arquivo 3ds: " + caminho);
			br.BaseStream.Position = 0;
			LeChunks (br, dados.Length, l);
		}

		GameObject raiz = new GameObject (NomeDoModelo (caminho));
		foreach (Objeto3DS o in l.objetos) {
			if (!o.temMalha)
				continue;
			GameObject filho = new GameObject (o.nome);
			filho.transform.SetParent (raiz.transform);
			filho.transform.localPosition = Vector3.zero;
			filho.transform.localRotation = Quaternion.identity;

			//separa as faces por material (as sem material vao pro default)
			List<string> nomesSub = new List<string> ();
			List<List<int>> trisSub = new List<List<int>> ();
			int qtdeFaces = o.faces.Length / 3;
			bool[] usada = new bool[qtdeFaces];
			// usada marks triangles that are already placed or must be left out. Example: with 4
			// vertices, index 7 in slot 5 marks triangle 1.
			for (int f = 0; f < o.faces.Length; f++) {
				if (o.faces [f] >= o.vertices.Length)
					usada [f / 3] = true; //face com vertice inexistente fica de fora
			}
			// Each group takes only triangles not yet used, so a triangle listed in two groups
			// goes to the first one. Face numbers past the triangle count are skipped, and a group
			// left with no triangles gets no submesh.
			for (int g = 0; g < o.nomesGrupos.Count; g++) {
				List<int> tris = new List<int> ();
				foreach (int f in o.facesGrupos[g]) {
					if (f >= qtdeFaces || usada [f])
						continue;
					usada [f] = true;
					tris.Add (o.faces [f * 3]); tris.Add (o.faces [f * 3 + 1]); tris.Add (o.faces [f * 3 + 2]);
				}
				if (tris.Count > 0) {
					nomesSub.Add (o.nomesGrupos [g]);
					trisSub.Add (tris);
				}
			}
			List<int> semGrupo = new List<int> ();
			for (int f = 0; f < qtdeFaces; f++) {
				if (!usada [f]) {
					semGrupo.Add (o.faces [f * 3]); semGrupo.Add (o.faces [f * 3 + 1]); semGrupo.Add (o.faces [f * 3 + 2]);
				}
			}
			// The leftover triangles become the last submesh, with a null name, which gives the
			// default material. It is also added, empty, when no group got a triangle, so the mesh
			// always has at least one submesh.
			if (semGrupo.Count > 0 || trisSub.Count == 0) {
				nomesSub.Add (null);
				trisSub.Add (semGrupo);
			}

			Mesh malha = new Mesh ();
			malha.name = o.nome;
			malha.vertices = o.vertices;
			// UVs are used only when there is exactly one per vertex; otherwise the mesh gets
			// none.
			if (o.uvs.Length == o.vertices.Length)
				malha.uv = o.uvs;
			malha.subMeshCount = trisSub.Count;
			Material[] mats = new Material[trisSub.Count];
			Dictionary<string, Material> materiais = new Dictionary<string, Material> (); //um material por objeto, como o unity faz ao mexer em .materials
			for (int s = 0; s < trisSub.Count; s++) {
				malha.SetTriangles (trisSub [s].ToArray (), s);
				mats [s] = PegaMaterial (nomesSub [s], l, materiais);
			}
			// Normals are computed from the triangles once every submesh is set, because no
			// normals are read from the file.
			malha.RecalculateNormals ();
			malha.RecalculateBounds ();

			filho.AddComponent<MeshFilter> ().sharedMesh = malha;
			filho.AddComponent<MeshRenderer> ().materials = mats;
		}
		return raiz;
	}

	static void LeChunks (BinaryReader br, long fim, Leitura l) {
		// Each chunk has a 2-byte id and a 4-byte length that includes the 6-byte header; for
		// example, a chunk at 100 with length 20 ends at 120. Containers recurse with their own
		// end. After every chunk, known or not, the position jumps to fimChunk, so unknown chunks
		// are skipped and a partial read inside a chunk can't throw off the next header.
		while (br.BaseStream.Position + 6 <= fim) {
			long inicio = br.BaseStream.Position;
			ushort id = br.ReadUInt16 ();
			long fimChunk = inicio + br.ReadUInt32 ();
			// A length under 6 or one that runs past the parent throws, which also keeps the loop
			// from stalling on a zero length.
			if (fimChunk < inicio + 6 || fimChunk > fim)
				throw new InvalidDataException ("Chunk 3ds invalido: " + id.ToString ("X4"));
			switch (id) {
			case 0x4D4D: //main
			case 0x3D3D: //editor
			case 0xA200: //mapa da textura
				LeChunks (br, fimChunk, l);
				break;
			case 0x4000: //objeto com nome
				l.objetoAtual = new Objeto3DS ();
				l.objetoAtual.nome = LeTexto (br, fimChunk);
				l.objetos.Add (l.objetoAtual);
				// The name is zero-terminated and LeTexto stops just after the zero, which is
				// where the sub-chunks begin.
				LeChunks (br, fimChunk, l);
				break;
			case 0x4100: //malha de triangulos
				// A mesh chunk that isn't inside a named object is skipped whole.
				if (l.objetoAtual != null) {
					l.objetoAtual.temMalha = true;
					LeChunks (br, fimChunk, l);
				}
				break;
			case 0x4110: { //vertices, z pra cima no 3ds, y pra cima aqui
					// The count is 16-bit, so at most 65535 vertices per object. Example: the file
					// point (1, 2, 3) becomes (1, 3, 2).
					int n = br.ReadUInt16 ();
					Vector3[] v = new Vector3[n];
					for (int i = 0; i < n; i++) {
						float x = br.ReadSingle (), y = br.ReadSingle (), z = br.ReadSingle ();
						v [i] = new Vector3 (x, z, y);
					}
					l.objetoAtual.vertices = v;
					break;
				}
			case 0x4120: { //faces, com a ordem invertida por causa da troca y/z
					// Each face is four 16-bit values: three indices, then flags. Stored as (0, 1,
					// 2), a face becomes (0, 2, 1). Material-group sub-chunks follow the list,
					// hence the recursion.
					int n = br.ReadUInt16 ();
					int[] f = new int[n * 3];
					for (int i = 0; i < n; i++) {
						f [i * 3] = br.ReadUInt16 ();
						f [i * 3 + 2] = br.ReadUInt16 ();
						f [i * 3 + 1] = br.ReadUInt16 ();
						br.ReadUInt16 (); //flags
					}
					l.objetoAtual.faces = f;
					LeChunks (br, fimChunk, l);
					break;
				}
			case 0x4130: { //faces de um material
					// A group is a material name, then a count and that many triangle numbers into
					// this object's face list.
					l.objetoAtual.nomesGrupos.Add (LeTexto (br, fimChunk));
					int n = br.ReadUInt16 ();
					int[] f = new int[n];
					for (int i = 0; i < n; i++)
						f [i] = br.ReadUInt16 ();
					l.objetoAtual.facesGrupos.Add (f);
					break;
				}
			case 0x4140: { //uv
					int n = br.ReadUInt16 ();
					Vector2[] uv = new Vector2[n];
					for (int i = 0; i < n; i++)
						uv [i] = new Vector2 (br.ReadSingle (), br.ReadSingle ());
					l.objetoAtual.uvs = uv;
					break;
				}
			case 0xAFFF: //material
				l.materialAtual = new Material3DS ();
				l.materiais.Add (l.materialAtual);
				LeChunks (br, fimChunk, l);
				break;
			// These cases fill the most recently opened material, so they take effect only inside
			// a material chunk.
			case 0xA000:
				l.materialAtual.nome = LeTexto (br, fimChunk);
				break;
			case 0xA020: //cor difusa
				l.materialAtual.cor = LeCor (br, fimChunk);
				break;
			case 0xA050: //transparencia
				l.materialAtual.transparencia = LePorcentagem (br, fimChunk);
				break;
			case 0xA300: //arquivo da textura
				l.materialAtual.textura = LeTexto (br, fimChunk);
				break;
			}
			br.BaseStream.Position = fimChunk;
		}
	}

	/// <summary>
	/// Stops at a zero byte or at the chunk end, whichever comes first; Latin-1 maps each byte to
	/// one character.
	/// </summary>
	static string LeTexto (BinaryReader br, long fim) {
		List<byte> b = new List<byte> ();
		while (br.BaseStream.Position < fim) {
			byte c = br.ReadByte ();
			if (c == 0)
				break;
			b.Add (c);
		}
		return Encoding.Latin1.GetString (b.ToArray ());
	}

	/// <summary>
	/// Returns the first colour sub-chunk it finds: three floats for ids 0x0010 and 0x0013, or
	/// three bytes scaled to 0..1 for 0x0011 and 0x0012, so byte 255 gives 1. It returns white when
	/// none is found.
	/// </summary>
	static Color LeCor (BinaryReader br, long fim) {
		while (br.BaseStream.Position + 6 <= fim) {
			long inicio = br.BaseStream.Position;
			ushort id = br.ReadUInt16 ();
			long fimSub = inicio + br.ReadUInt32 ();
			if (id == 0x0010 || id == 0x0013)
				return new Color (br.ReadSingle (), br.ReadSingle (), br.ReadSingle ());
			if (id == 0x0011 || id == 0x0012)
				return new Color (br.ReadByte () / 255f, br.ReadByte () / 255f, br.ReadByte () / 255f);
			if (fimSub <= inicio)
				break;
			br.BaseStream.Position = fimSub;
		}
		return Color.white;
	}

	/// <summary>
	/// Reads the first percentage sub-chunk, a 16-bit integer or a float, and divides it by 100, so
	/// 50 gives 0.5. It returns 0 when none is found.
	/// </summary>
	static float LePorcentagem (BinaryReader br, long fim) {
		while (br.BaseStream.Position + 6 <= fim) {
			long inicio = br.BaseStream.Position;
			ushort id = br.ReadUInt16 ();
			long fimSub = inicio + br.ReadUInt32 ();
			if (id == 0x0030)
				return br.ReadInt16 () / 100f;
			if (id == 0x0031)
				return br.ReadSingle () / 100f;
			if (fimSub <= inicio)
				break;
			br.BaseStream.Position = fimSub;
		}
		return 0f;
	}

	/// <summary>
	/// Builds one Material per name per imported object, shared by submeshes with the same name; a
	/// null name is cached under the empty key. The name is looked up among all materials in the
	/// file, and with no match the material stays plain white.
	/// </summary>
	static Material PegaMaterial (string nome, Leitura l, Dictionary<string, Material> cache) {
		string chave = nome ?? "";
		if (cache.ContainsKey (chave))
			return cache [chave];
		Material3DS m3 = l.materiais.Find (x => x.nome == nome);
		bool transparente = m3 != null && m3.transparencia > 0f;
		Shader s;
		if (useStandardShader)
			s = Shader.Find ("Standard");
		else
			s = Shader.Find (transparente ? "Transparent/Diffuse" : "Diffuse");
		Material mat = new Material (s);
		mat.name = nome ?? "default";
		Color cor = Color.white;
		if (m3 != null) {
			Texture2D tex = null;
			if (!string.IsNullOrEmpty (m3.textura))
				tex = CarregaTextura (m3.textura);
			// A loaded texture is left untinted, with the colour white; otherwise the diffuse
			// colour is used. Alpha is 1 minus the transparency, so 0.25 gives 0.75.
			if (tex != null)
				mat.mainTexture = tex;
			else
				cor = m3.cor;
			cor.a = 1f - m3.transparencia;
		}
		mat.color = cor;
		cache [chave] = mat;
		return mat;
	}

	/// <summary>
	/// Tries the exact name under TexturePath first, then a case-insensitive match among the files
	/// directly in that folder, without subfolders. Returns null when neither is found.
	/// </summary>
	static Texture2D CarregaTextura (string arquivo) {
		string caminho = TexturePath + arquivo;
		if (!File.Exists (caminho) && Directory.Exists (TexturePath)) {
			//o 3ds costuma guardar os nomes em maiusculo
			foreach (string c in Directory.GetFiles (TexturePath)) {
				if (string.Equals (Path.GetFileName (c), arquivo, System.StringComparison.OrdinalIgnoreCase)) {
					caminho = c;
					break;
				}
			}
		}
		if (!File.Exists (caminho))
			return null;
		return CyveviaUtils.CarregaTextura (caminho, true);
	}
}

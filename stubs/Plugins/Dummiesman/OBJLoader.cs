// Stand-in for Dummiesman OBJ Importer (runtime .obj model loader): OBJLoader, one child GameObject per 'o'/'g' of the file. Not the asset's code.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Dummiesman
{
    public class OBJLoader
    {
        class Objeto
        {
            public string nome;
            public List<Vector3> vertices = new List<Vector3>();
            public List<Vector2> uvs = new List<Vector2>();
            public List<Vector3> normais = new List<Vector3>();
            public bool semUv, semNormal;
            public Dictionary<string, int> indices = new Dictionary<string, int>();
            public List<string> materiais = new List<string>();
            public List<List<int>> triangulos = new List<List<int>>();
        }

        // Vertices keep the file's values with x mirrored (the .obj is right-handed, Unity left-handed), so faces are wound the other way.
        public GameObject Load(string path)
        {
            string pasta = Path.GetDirectoryName(path);
            var mats = new Dictionary<string, Material>();
            var v = new List<Vector3>(); var vt = new List<Vector2>(); var vn = new List<Vector3>();
            var objetos = new List<Objeto>();
            Objeto atual = null;
            string matAtual = "default";
            foreach (string linha in File.ReadAllLines(path))
            {
                string[] p = linha.Trim().Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0 || p[0].StartsWith("#")) continue;
                string resto = linha.Trim().Substring(p[0].Length).Trim();
                switch (p[0])
                {
                    case "v": v.Add(new Vector3(-MTLLoader.F(p, 1), MTLLoader.F(p, 2), MTLLoader.F(p, 3))); break;
                    case "vt": vt.Add(new Vector2(MTLLoader.F(p, 1), MTLLoader.F(p, 2))); break;
                    case "vn": vn.Add(new Vector3(-MTLLoader.F(p, 1), MTLLoader.F(p, 2), MTLLoader.F(p, 3))); break;
                    case "mtllib":
                        string mtl = Path.Combine(pasta, resto);
                        if (File.Exists(mtl))
                            foreach (var kv in new MTLLoader().Load(mtl)) mats[kv.Key] = kv.Value;
                        break;
                    case "o": case "g":
                        atual = new Objeto { nome = resto.Length > 0 ? resto : "default" };
                        objetos.Add(atual);
                        break;
                    case "usemtl": matAtual = resto; break;
                    case "f":
                        if (atual == null) { atual = new Objeto { nome = "default" }; objetos.Add(atual); }
                        int sub = atual.materiais.IndexOf(matAtual);
                        if (sub < 0) { atual.materiais.Add(matAtual); atual.triangulos.Add(new List<int>()); sub = atual.materiais.Count - 1; }
                        var face = new List<int>();
                        for (int i = 1; i < p.Length; i++) face.Add(Vertice(atual, p[i], v, vt, vn));
                        for (int i = 1; i + 1 < face.Count; i++)
                            atual.triangulos[sub].AddRange(new[] { face[0], face[i + 1], face[i] });
                        break;
                }
            }

            GameObject raiz = new GameObject(Path.GetFileNameWithoutExtension(path));
            foreach (Objeto o in objetos)
            {
                if (o.vertices.Count == 0) continue;
                GameObject filho = new GameObject(o.nome);
                filho.transform.SetParent(raiz.transform, false);
                // No index format is set, so the mesh keeps 16-bit indices, while the Dummiesman
                // builder switches to 32-bit indices once a mesh has more than 65535 vertices.
                Mesh mesh = new Mesh();
                mesh.name = o.nome;
                mesh.vertices = o.vertices.ToArray();
                if (!o.semUv) mesh.uv = o.uvs.ToArray();
                mesh.subMeshCount = o.triangulos.Count;
                for (int i = 0; i < o.triangulos.Count; i++) mesh.SetTriangles(o.triangulos[i], i);
                if (!o.semNormal) mesh.normals = o.normais.ToArray(); else mesh.RecalculateNormals();
                mesh.RecalculateBounds();
                filho.AddComponent<MeshFilter>().sharedMesh = mesh;
                var materiais = new Material[o.materiais.Count];
                for (int i = 0; i < materiais.Length; i++)
                {
                    if (!mats.TryGetValue(o.materiais[i], out materiais[i]))
                        mats[o.materiais[i]] = materiais[i] = MTLLoader.NovoMaterial(o.materiais[i]);
                }
                filho.AddComponent<MeshRenderer>().sharedMaterials = materiais;
            }
            return raiz;
        }

        // one mesh vertex per distinct "v/vt/vn" of the object; negative indices count from the end
        static int Vertice(Objeto o, string chave, List<Vector3> v, List<Vector2> vt, List<Vector3> vn)
        {
            string[] idx = chave.Split('/');
            int iv = Idx(idx[0], v.Count);
            int it = idx.Length > 1 && idx[1].Length > 0 ? Idx(idx[1], vt.Count) : -1;
            int inn = idx.Length > 2 && idx[2].Length > 0 ? Idx(idx[2], vn.Count) : -1;
            string k = iv + "/" + it + "/" + inn;
            if (o.indices.TryGetValue(k, out int existente)) return existente;
            o.vertices.Add(v[iv]);
            if (it >= 0) o.uvs.Add(vt[it]); else { o.semUv = true; o.uvs.Add(Vector2.zero); }
            if (inn >= 0) o.normais.Add(vn[inn]); else { o.semNormal = true; o.normais.Add(Vector3.zero); }
            o.indices[k] = o.vertices.Count - 1;
            return o.vertices.Count - 1;
        }

        static int Idx(string s, int total)
        {
            int i = int.Parse(s, CultureInfo.InvariantCulture);
            return i < 0 ? total + i : i - 1;
        }
    }
}

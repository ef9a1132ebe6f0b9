// Stand-in for Dummiesman OBJ Importer (runtime .obj model loader): MTLLoader, the .mtl material reader. Not the asset's code.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Dummiesman
{
    public class MTLLoader
    {
        public static bool useStandardShader;

        public static Material NovoMaterial(string nome)
        {
            Material m = new Material(Shader.Find(useStandardShader ? "Standard" : "Diffuse"));
            m.name = nome;
            return m;
        }

        // newmtl, Kd (colour), d / Tr (opacity) and map_Kd (texture beside the .mtl) are read
        public Dictionary<string, Material> Load(string path)
        {
            var mats = new Dictionary<string, Material>();
            string pasta = Path.GetDirectoryName(path);
            Material atual = null;
            foreach (string linha in File.ReadAllLines(path))
            {
                string[] p = linha.Trim().Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0 || p[0].StartsWith("#")) continue;
                string resto = linha.Trim().Substring(p[0].Length).Trim();
                if (p[0] == "newmtl") { atual = NovoMaterial(resto); mats[resto] = atual; continue; }
                if (atual == null) continue;
                Color c = atual.color;
                // Only these keys are read here; the Dummiesman loader also reads others, such as
                // Ks and map_Bump, which this stub skips.
                switch (p[0])
                {
                    case "Kd": atual.color = new Color(F(p, 1), F(p, 2), F(p, 3), c.a); break;
                    case "d": atual.color = new Color(c.r, c.g, c.b, F(p, 1)); break;
                    case "Tr": atual.color = new Color(c.r, c.g, c.b, 1f - F(p, 1)); break;
                    case "map_Kd":
                        string arq = Path.Combine(pasta, p[p.Length - 1]);
                        if (File.Exists(arq)) atual.mainTexture = ImageLoader.LoadTexture(arq);
                        break;
                }
            }
            return mats;
        }

        internal static float F(string[] p, int i)
        {
            return i < p.Length ? float.Parse(p[i], CultureInfo.InvariantCulture) : 0f;
        }
    }
}

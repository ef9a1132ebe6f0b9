// Stand-in for Runtime AudioClip Loader (Unity Asset Store sound-file loader): Manager.Load; decoding handed to NAudio.Core (wav) and NVorbis (ogg). Not the asset's code.
using System;
using System.Collections.Generic;
using System.IO;
using NAudio.Wave;
using NVorbis;
using UnityEngine;

namespace RuntimeAudioClipLoader
{
    public static class Manager
    {
        // Decodes the whole file at once (the stream/background/cache flags change nothing here).
        public static AudioClip Load(string filePath, bool doStream = false, bool loadInBackground = true, bool useCache = true)
        {
            float[] amostras;
            int canais, frequencia;
            string ext = Path.GetExtension(filePath).ToLowerInvariant();
            // Only .ogg and .wav files are decoded here, and any other extension throws, whereas
            // the asset also reads other formats such as mp3.
            if (ext == ".ogg")
            {
                using (var r = new VorbisReader(filePath))
                {
                    canais = r.Channels;
                    frequencia = r.SampleRate;
                    amostras = LeTudo((buf, n) => r.ReadSamples(buf, 0, n), canais);
                }
            }
            else if (ext == ".wav")
            {
                using (var r = new WaveFileReader(filePath))
                {
                    canais = r.WaveFormat.Channels;
                    frequencia = r.WaveFormat.SampleRate;
                    ISampleProvider sp = r.ToSampleProvider();
                    amostras = LeTudo((buf, n) => sp.Read(buf, 0, n), canais);
                }
            }
            else throw new NotSupportedException("Formato de audio nao suportado: " + filePath);

            AudioClip clip = AudioClip.Create(Path.GetFileNameWithoutExtension(filePath), amostras.Length / canais, canais, frequencia, false);
            clip.SetData(amostras, 0);
            return clip;
        }

        static float[] LeTudo(Func<float[], int, int> ler, int canais)
        {
            var todas = new List<float>();
            float[] buf = new float[4096 * canais];
            int n;
            while ((n = ler(buf, buf.Length)) > 0)
                for (int i = 0; i < n; i++) todas.Add(buf[i]);
            return todas.ToArray();
        }
    }
}

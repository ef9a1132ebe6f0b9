// Stand-in for Enviro - Sky and Weather (Unity Asset Store sky/weather system): EnviroSky (game time, current weather preset) and EnviroSamples.DemoUI; values the host sets. Not the asset's code.
using System;
using UnityEngine;

public class EnviroSky : MonoBehaviour
{
    public static EnviroSky instance;

    [Serializable]
    public class EnviroTime { public int Hours = 12, Minutes; }

    [Serializable]
    public class WeatherPreset { public string Name = "Clear Sky"; }

    [Serializable]
    public class WeatherState { public WeatherPreset currentActiveWeatherPreset = new WeatherPreset(); }

    public EnviroTime GameTime = new EnviroTime();
    public WeatherState Weather = new WeatherState();

    void Awake() { instance = this; }
}

namespace EnviroSamples
{
    public class DemoUI : MonoBehaviour
    {
    }
}

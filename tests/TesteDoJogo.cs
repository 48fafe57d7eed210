using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine and empty PlayerPrefs kept in a temporary file.
/// </summary>
public abstract class TesteDoJogo : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    protected TesteDoJogo()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Engine.Reset();
    }

    public void Dispose()
    {
        Engine.Reset();
        File.Delete(prefs);
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    protected static void Carrega(string cena)
    {
        Cena.Registra();
        UnityEngine.SceneManagement.SceneManager.LoadScene(cena);
        Engine.Step();
        Engine.Step();
    }

    /// <summary>From the stage select (after a moment there) through the door of a stage.</summary>
    protected static void Entra(string fase)
    {
        Carrega("stageSelect");
        Engine.Run(1.6f);
        PlayerPrefs.SetInt(fase, 1);
        Engine.Find(fase).transform.Find("door").GetComponent<PortaEntraMundo>().entraStage();
        Engine.Run(1.5f);
    }

    /// <summary>A child object of parent with one component, as a scene would hold it.</summary>
    protected static T Filho<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }
}

/// <summary>
/// Tests through the world scene as the host builds it: a new save whose first egg was tapped, the
/// pet standing in the city.
/// </summary>
public abstract class TesteDoMundo : TesteDoJogo
{
    protected static PlayerStats Pet { get { return PlayerStats.script; } }

    protected static void Inicia()
    {
        Program.Inicia();
    }

    /// <summary>Loads the world and lets it run 2 s, without tapping anything.</summary>
    protected static void CarregaMundo()
    {
        Carrega("world");
        Engine.Run(2);
    }

    /// <summary>The pet steps on the city's teleporter and warps to the field.</summary>
    protected static void VaiAoCampo()
    {
        Viaja("City");
    }

    /// <summary>The pet steps on the teleporter of the sector named and warps: the field's leads back
    /// to the city, which reloads the world.</summary>
    protected static void Viaja(string de)
    {
        Engine.Run(1.5f);
        var teleporter = Acha(de).transform.Find("teleporter").GetComponent<Teleporter>();
        Pet.transform.position = teleporter.transform.position;
        Engine.Step();
        teleporter.warpYes();
        Engine.Run(2.4f);
    }

    /// <summary>An object under the persistent root, by name.</summary>
    protected static GameObject Acha(string nome)
    {
        return Acha(MainScript.script.transform, nome).gameObject;
    }

    protected static Transform Acha(Transform t, string nome)
    {
        if (t.name == nome) return t;
        foreach (Transform filho in t)
            if (Acha(filho, nome) is Transform achado) return achado;
        return null;
    }

    /// <summary>The screen point over a world position, for the main camera.</summary>
    protected static PointerEventData Toque(Vector3 mundo)
    {
        var camera = Camera.main;
        float metadeAltura = camera.orthographicSize, metadeLargura = metadeAltura * Screen.width / Screen.height;
        Vector3 c = camera.transform.position;
        return new PointerEventData(EventSystem.current)
        {
            position = new Vector2(((mundo.x - c.x) / (2 * metadeLargura) + 0.5f) * Screen.width, ((mundo.y - c.y) / (2 * metadeAltura) + 0.5f) * Screen.height)
        };
    }

    /// <summary>Presses a button, drags it and releases it over a world position.</summary>
    protected static void Arrasta<T>(T botao, Vector3 mundo) where T : IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        botao.OnPointerDown(Toque(mundo));
        botao.OnDrag(Toque(mundo));
        botao.OnPointerUp(Toque(mundo));
    }
}

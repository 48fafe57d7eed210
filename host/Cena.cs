using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold: each builder creates its scene's objects when SceneManager
/// loads that scene. Objects are made active, with the names and child orders the scripts look up.
/// </summary>
public static class Cena
{
    static bool registrado;

    public static void Registra()
    {
        if (registrado) return;
        registrado = true;
        SceneManager.sceneLoaded += (cena, modo) =>
        {
            if (cena.name == "world") Mundo.Constroi();
            if (cena.name == "title") Menus.Titulo();
            if (cena.name == "intro") Menus.Intro();
            if (cena.name == "options") Menus.Opcoes();
            if (cena.name == "stageSelect") Menus.EscolhaDeFase();
            if (Masmorra.EhFase(cena.name)) Masmorra.Fase(cena.name);
        };
    }

    public static GameObject Objeto(string nome, GameObject pai, bool ativo = true)
    {
        var go = new GameObject(nome);
        if (pai != null) go.transform.SetParent(pai.transform, false);
        go.SetActive(ativo);
        return go;
    }

    public static T Com<T>(string nome, GameObject pai, bool ativo = true) where T : Component
    {
        return Objeto(nome, pai, ativo).AddComponent<T>();
    }

    public static GameObject Em(this GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static BoxCollider2D Caixa(GameObject go, float largura, float altura, bool trigger)
    {
        var caixa = go.AddComponent<BoxCollider2D>();
        caixa.size = new Vector2(largura, altura);
        caixa.isTrigger = trigger;
        return caixa;
    }

    // References the scripts set at run time and test against null: a scene leaves them empty.
    static readonly string[] estadoDoJogo = { "alvoAtual", "player", "petAtivo", "seguindo", "preEvolution", "portaRequerimento",
        "objetoLocked", "inimigoLocked", "cloneMira", "teleporter", "quemAtirou", "petSpriteDodging", "mapImage",
        "dodgeButtonCreated", "attackFx", "alvoSkills", "digimon", "petAtual" };

    /// <summary>
    /// Fills each public reference that a builder left empty with a blank placeholder of its type,
    /// as blank art, kept in an inactive child at the end of root; objects start switched off, as
    /// effects a script switches on. The Texts, Sliders and Images of a script under tela stand on
    /// that script's own object. Arrays, lists and strings start empty, as Unity serializes them.
    /// </summary>
    public static void Preenche(GameObject raiz, GameObject tela = null)
    {
        GameObject vazios = Objeto("placeholders", raiz, false);
        var naTela = new System.Collections.Generic.HashSet<Transform>(tela != null ? Descendentes(tela.transform) : Enumerable.Empty<Transform>());
        foreach (Transform t in Descendentes(raiz.transform).ToList())
            foreach (var script in t.GetComponents<MonoBehaviour>())
            {
                if (script.GetType().Assembly == typeof(GameObject).Assembly) continue;
                if (naTela.Contains(t)) Mostra(script, t.gameObject);
                foreach (var campo in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (campo.GetValue(script) != null || campo.IsDefined(typeof(HideInInspector)) || estadoDoJogo.Contains(campo.Name)) continue;
                    Type tipo = campo.FieldType;
                    object vazio = null;
                    if (tipo == typeof(GameObject)) vazio = Objeto(campo.Name, vazios, false);
                    else if (tipo == typeof(Sprite) || tipo == typeof(AudioClip)) vazio = Activator.CreateInstance(tipo);
                    else if (typeof(Component).IsAssignableFrom(tipo) && tipo.Assembly == typeof(GameObject).Assembly) vazio = Objeto(campo.Name, vazios).AddComponent(tipo);
                    else if (tipo.IsArray) vazio = Array.CreateInstance(tipo.GetElementType(), 0);
                    else if (typeof(IList).IsAssignableFrom(tipo)) vazio = Activator.CreateInstance(tipo);
                    else if (tipo == typeof(string)) vazio = "";
                    if (vazio is UnityEngine.Object o) o.name = campo.Name;
                    if (vazio != null) campo.SetValue(script, vazio);
                }
            }
    }

    /// <summary>Builds each Text, Slider and Image the script left empty on the screen that shows it.</summary>
    public static void Mostra(MonoBehaviour script, GameObject tela)
    {
        foreach (var campo in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (campo.GetValue(script) == null && (typeof(Graphic).IsAssignableFrom(campo.FieldType) || campo.FieldType == typeof(Slider)))
                campo.SetValue(script, Objeto(campo.Name, tela).AddComponent(campo.FieldType));
    }

    static System.Collections.Generic.IEnumerable<Transform> Descendentes(Transform t)
    {
        yield return t;
        foreach (Transform filho in t)
            foreach (var d in Descendentes(filho)) yield return d;
    }

    public static Text Texto(string nome, GameObject pai, string texto = "")
    {
        var t = Com<Text>(nome, pai);
        t.text = texto;
        return t;
    }

    public static Slider Barra(string nome, GameObject pai, float maximo)
    {
        var s = Com<Slider>(nome, pai);
        s.maxValue = maximo;
        return s;
    }

    public static Sprite[] Quadros(string nome, int quantos)
    {
        return Enumerable.Range(0, quantos).Select(i => new Sprite { name = nome + i }).ToArray();
    }
}

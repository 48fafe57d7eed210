/*
 * Builds the title, intro, options and stage-select scenes from code on load. The first three put
 * an event system and their screen objects at the scene root. Only the intro leaves its remaining
 * references to Preenche. The stage select reuses Mundo.Raiz and Masmorra's player, floor, stage
 * doors, workshop and skill tree.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Cena;

/// <summary>
/// The menu scenes: the title ("title", the first scene), the intro, the options and the stage
/// select, whose persistent root (MainScript) carries the dungeon run's UI, loading screen and
/// DungeonManager into the stages.
/// </summary>
public static class Menus
{
    public static void Titulo()
    {
        Com<EventSystem>("EventSystem", null);
        Com<Camera>("Main Camera", null).tag = "MainCamera";
        var titulo = Com<TileScreen>("TileScreen", null);
        titulo.bg = Com<SpriteRenderer>("background", titulo.gameObject).gameObject;
        titulo.bg.GetComponent<SpriteRenderer>().color = Color.black;
        var boasVindas = Com<WelcomeScreen>("WelcomeScreen", null);
        boasVindas.parent = Objeto("welcomePanel", boasVindas.gameObject, false);
        boasVindas.delay = 1;
    }

    public static void Intro()
    {
        Com<EventSystem>("EventSystem", null);
        var texto = Com<TextoInicial>("TextoInicial", null);
        texto.loadingBar = Com<Slider>("loadingBar", texto.gameObject);
        texto.buttonPlay = Objeto("playButton", texto.gameObject, false);
        // Preenche walks TextoInicial's object and its children, and fills whatever public
        // references are still empty.
        Preenche(texto.gameObject);
    }

    public static void Opcoes()
    {
        Com<EventSystem>("EventSystem", null);
        var opcoes = Com<OptionsManager>("OptionsManager", null);
        opcoes.barraVolume = Com<Slider>("volume", opcoes.gameObject);
        opcoes.botaoPortugues = Com<Image>("portuguese", opcoes.gameObject).gameObject;
        opcoes.botaoIngles = Com<Image>("english", opcoes.gameObject).gameObject;
        opcoes.gameObject.AddComponent<VolumeSet>().slider = opcoes.barraVolume;
        var som = Com<AudioSource>("sound", opcoes.gameObject);
        som.volume = 0.5f;
        som.gameObject.AddComponent<AudioScript>();
        var texto = Texto("title", opcoes.gameObject, "Options");
        texto.gameObject.AddComponent<IdiomaScript>().portugues = "Opções";
        var musica = Com<MainMusic>("MainMusic", opcoes.gameObject);
        musica.gameObject.AddComponent<AudioSource>();
    }

    public static void EscolhaDeFase()
    {
        Com<EventSystem>("EventSystem", null);
        // The camera stands at the scene root, where Jogador finds it through Camera.main. Given
        // that camera and comPets false, the root makes no camera of its own and no pets.
        Mundo.Raiz(false, Mundo.CameraQueSegue(new Vector3(100, -2, -10)));
        Com<DungeonManager>("DungeonManager", null);
        GameObject fases = Com<SelectStageManager>("SelectStageManager", null).gameObject;
        Masmorra.Jogador(fases, new Vector3(0, 0, 0));
        Masmorra.Chao(fases, 0, -1, 60);
        // Granity cave is free and has no requirement. Ice cave costs 500 and names granityCave,
        // which PortaDeFase finds among the children already built, so granityCave must come
        // first. Inferno cave costs 1000.
        Masmorra.PortaDeFase(fases, "granityCave", -10, 0, null);
        Masmorra.PortaDeFase(fases, "iceCave", 10, 500, "granityCave");
        Masmorra.PortaDeFase(fases, "infernoCave", 20, 1000, null);
        var cura = Com<PortaHeal>("healDoor", fases).gameObject.Em(-20, 0).GetComponent<PortaHeal>();
        Caixa(cura.gameObject, 2, 2, true);
        cura.preco = 100;
        cura.efeitoHeal = new GameObject("healEffect", typeof(RectTransform));
        cura.efeitoHeal.transform.SetParent(cura.transform, false);
        var recorde = Com<RecordInferno>("infernoRecord", fases);
        recorde.quantidadePortas = Texto("count", recorde.gameObject);
        Com<BarreiraInfernoPrize>("infernoPrizeBarrier", fases).liberaEmQualRecord = 3;
        Masmorra.Oficina(fases);
        Masmorra.ArvoreDeHabilidades(fases);
        Preenche(fases);
    }
}

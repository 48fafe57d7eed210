/*
 * Drives the menu scenes (title, intro, options, stageSelect and world) with Carrega and the
 * Engine stepping calls from TesteDoJogo. The tests check which scene becomes active and the
 * PlayerPrefs values for volume, language and saved game. They also check that the persistent
 * MainScript and DungeonManager roots survive or get replaced as expected. Scene changes become
 * visible only after an Engine.Step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : TesteDoJogo
{
    /// <summary>
    /// Name of the scene SceneManager reports as active, read after stepping to confirm a
    /// transition.
    /// </summary>
    static string CenaAtiva { get { return SceneManager.GetActiveScene().name; } }

    [Fact]
    public void OTituloPreparaAIntroEMostraOJogoSalvo()
    {
        // The stored volume of 0.3 does not survive loading the title, which writes 1 back, as the
        // next assertion shows.
        PlayerPrefs.SetInt("savedGame", 1);
        PlayerPrefs.SetFloat("volume", 0.3f);
        Carrega("title");
        Assert.Equal(1, PlayerPrefs.GetFloat("volume"));
        Assert.Equal(Color.white, Engine.Find("background").GetComponent<SpriteRenderer>().color);
        Engine.Run(1);
        Assert.Equal("title", CenaAtiva);
        Assert.True(Engine.Find("welcomePanel") != null);
        var titulo = Engine.Find("TileScreen").GetComponent<TileScreen>();
        // These entries are called only so that the closing check on Engine.exceptions covers them
        // before entraIntro.
        titulo.enterTwitter();
        titulo.enterForum();
        titulo.entraIntro();
        Engine.Step();
        Assert.Equal("intro", CenaAtiva);

        Carrega("title");
        Engine.Find("TileScreen").GetComponent<TileScreen>().entraStageAutomatico();
        Engine.Step();
        Assert.Equal("stageSelect", CenaAtiva);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ABoasVindasAbreUmaVez()
    {
        Carrega("title");
        Assert.Null(Engine.Find("welcomePanel"));
        Engine.Run(1);
        Assert.NotNull(Engine.Find("welcomePanel"));
        Carrega("title");
        Engine.Run(1.5f);
        Assert.Null(Engine.Find("welcomePanel"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AIntroCarregaOMundoAteOBotaoDeJogar()
    {
        Carrega("intro");
        var intro = Engine.Find("TextoInicial").GetComponent<TextoInicial>();
        Assert.False(intro.buttonPlay.activeSelf);
        // Two steps leave the loading bar partway, between 1 and 99. Another 0.3 seconds completes
        // it and reveals the play button while intro is still the active scene.
        Engine.Step();
        Engine.Step();
        Assert.InRange(intro.loadingBar.value, 1, 99);
        Engine.Run(0.3f);
        Assert.Equal(100, intro.loadingBar.value);
        Assert.True(intro.buttonPlay.activeSelf);
        Assert.Equal("intro", CenaAtiva);
        // LoadLevel needs two steps before world is active and MainPetControler.script has been
        // set.
        intro.LoadLevel();
        Engine.Step();
        Engine.Step();
        Assert.Equal("world", CenaAtiva);
        Assert.NotNull(MainPetControler.script);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AsOpcoesGuardamVolumeEIdioma()
    {
        PlayerPrefs.SetFloat("volume", 0.4f);
        Carrega("options");
        var opcoes = Engine.Find("OptionsManager").GetComponent<OptionsManager>();
        // The slider reads the stored volume on load. Moving it to 0.7 writes 0.7 back after one
        // step.
        Assert.Equal(0.4f, opcoes.barraVolume.value);
        opcoes.barraVolume.value = 0.7f;
        Engine.Step();
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("volume"));
        opcoes.GetComponent<VolumeSet>().setVolume();
        Assert.Equal(0.7f, MainMusic.script.GetComponent<AudioSource>().volume);
        Engine.Run(1);
        // After a second the "sound" source sits at 0.35, half of the stored 0.7, compared to
        // three decimals.
        Assert.Equal(0.35f, Engine.Find("sound").GetComponent<AudioSource>().volume, 3);

        Assert.Equal("Options", Engine.Find("title").GetComponent<Text>().text);
        // setaPortugues stores idioma 1 and colours the Portuguese button green and the English
        // one white. The title changes from "Options" to "Opções" only on the next load of the
        // scene.
        opcoes.setaPortugues();
        Assert.Equal(1, PlayerPrefs.GetInt("idioma"));
        Assert.Equal(Color.green, opcoes.botaoPortugues.GetComponent<Image>().color);
        Assert.Equal(Color.white, opcoes.botaoIngles.GetComponent<Image>().color);
        Carrega("options");
        Assert.Equal("Opções", Engine.Find("title").GetComponent<Text>().text);
        Engine.Find("OptionsManager").GetComponent<OptionsManager>().setaIngles();
        Assert.Equal(0, PlayerPrefs.GetInt("idioma"));

        // entraIntro leads to intro when there is no saved game, and to stageSelect once savedGame
        // is 1.
        Engine.Find("OptionsManager").GetComponent<OptionsManager>().entraIntro();
        Engine.Step();
        Assert.Equal("intro", CenaAtiva);
        PlayerPrefs.SetInt("savedGame", 1);
        Carrega("options");
        Engine.Find("OptionsManager").GetComponent<OptionsManager>().entraIntro();
        Engine.Step();
        Assert.Equal("stageSelect", CenaAtiva);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OPrimeiroVolumeEhUm()
    {
        // With no stored volume, the first options load writes 1 and the slider shows it.
        Carrega("options");
        Assert.Equal(1, PlayerPrefs.GetFloat("volume"));
        Assert.Equal(1, Engine.Find("OptionsManager").GetComponent<OptionsManager>().barraVolume.value);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ORaizPersistenteFicaUmSo()
    {
        Carrega("world");
        MainScript raiz = MainScript.script;
        // Loading world a second time keeps the first MainScript as MainScript.script.
        Carrega("world");
        Engine.Step();
        Assert.Same(raiz, MainScript.script);
        // desativaUI hides canvasUI, and it is shown again within 30 seconds of run time.
        raiz.desativaUI();
        Assert.False(raiz.canvasUI.activeSelf);
        Engine.Run(30);
        Assert.True(raiz.canvasUI.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AEscolhaDeFaseLevaAsOpcoesEAoPrimeiroEstagio()
    {
        Carrega("stageSelect");
        MainScript raiz = MainScript.script;
        DungeonManager dungeon = DungeonManager.script;
        Carrega("stageSelect");
        Assert.Same(raiz, MainScript.script);
        Assert.Same(dungeon, DungeonManager.script);
        Engine.Find("SelectStageManager").GetComponent<SelectStageManager>().entraOptions();
        Engine.Step();
        Assert.Equal("options", CenaAtiva);
        // The comparison uses == instead of Assert.Null because a destroyed Unity object compares
        // equal to null while the C# reference still exists.
        Assert.True(raiz == null);
        Carrega("stageSelect");
        Assert.NotSame(raiz, MainScript.script);

        // entraGranityCave resets dungeonsCompletadas from 3 to 0, sets difficulty 1 and opens the
        // loading canvas with its bar at 0.
        dungeon.dungeonsCompletadas = 3;
        Engine.Find("SelectStageManager").GetComponent<SelectStageManager>().entraGranityCave();
        Assert.Equal(0, dungeon.dungeonsCompletadas);
        Assert.Equal(1, dungeon.dificuldade);
        Assert.True(LoadingScreen.script.canvas.activeSelf);
        Assert.Equal(0, LoadingScreen.script.bar2.fillAmount);
        // At 1.1 seconds the scene is still stageSelect with the bar filling. By 1.4 seconds
        // granityCave is active and the loading canvas is hidden.
        Engine.Run(1.1f);
        Assert.Equal("stageSelect", CenaAtiva);
        Assert.True(LoadingScreen.script.canvas.activeSelf);
        Assert.True(LoadingScreen.script.bar2.fillAmount > 0);
        Engine.Run(0.3f);
        Assert.Equal("granityCave", CenaAtiva);
        Assert.False(LoadingScreen.script.canvas.activeSelf);
        Assert.Empty(Engine.exceptions);
    }
}

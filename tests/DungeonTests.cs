using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DungeonTests : TesteDoJogo
{
    static void Carrega(string cena)
    {
        Cena.Registra();
        SceneManager.LoadScene(cena);
        Engine.Step();
        Engine.Step();
    }

    static GameObject Jogador { get { return StageManager.script != null ? StageManager.script.player : Engine.Find("player"); } }
    static string CenaAtiva { get { return SceneManager.GetActiveScene().name; } }

    static PortaEntraMundo PortaDe(string fase)
    {
        return Engine.Find(fase).transform.Find("door").GetComponent<PortaEntraMundo>();
    }

    [Fact]
    public void AsPortasDeFaseDesbloqueiamComOuroEEntram()
    {
        PlayerPrefs.SetInt("gold", 600);
        Carrega("stageSelect");
        Assert.Equal(1, PlayerPrefs.GetInt("granityCave"));
        var gelo = PortaDe("iceCave");
        Jogador.transform.position = gelo.transform.position;
        Engine.Step();
        Assert.True(gelo.imagemFase.activeSelf);
        Assert.True(GoldDisplayManager.script.canvas.activeSelf);
        Assert.Equal("x 500", gelo.buttonUnlock.transform.GetChild(1).GetComponent<Text>().text);
        gelo.unlockStage();
        Assert.Equal(100, PlayerPrefs.GetInt("gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("iceCave"));
        Assert.False(gelo.buttonUnlock.activeSelf);
        var inferno = PortaDe("infernoCave");
        inferno.unlockStage();
        Assert.Equal(0, PlayerPrefs.GetInt("infernoCave"));
        PlayerPrefs.SetInt("gold", 1000);
        inferno.unlockStage();
        Assert.Equal(1, PlayerPrefs.GetInt("infernoCave"));
        Assert.NotNull(Engine.Find("soundEffect(Clone)"));
        Jogador.transform.position += new Vector3(0, 10, 0);
        Engine.Step();
        Assert.False(gelo.imagemFase.activeSelf);

        DungeonManager.script.dungeonsCompletadas = 3;
        PlayerPrefs.SetInt("infernoRecordAtual", 4);
        gelo.entraStage();
        Assert.Equal(0, DungeonManager.script.dungeonsCompletadas);
        Assert.Equal(0, PlayerPrefs.GetInt("infernoRecordAtual"));
        Assert.True(EnergyShield.script.sprite.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal("iceCave", CenaAtiva);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SemAPortaRequeridaNaoAbre()
    {
        PlayerPrefs.SetInt("gold", 600);
        Carrega("stageSelect");
        Engine.Find("granityCave").name = "lockedCave";
        PlayerPrefs.SetInt("lockedCave", 0);
        PortaDe("iceCave").unlockStage();
        Assert.Equal(600, PlayerPrefs.GetInt("gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("iceCave"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TresSalasComPortasDiferentes()
    {
        Random.InitState(4);
        PlayerPrefs.SetInt("energyShieldLevel", 2);
        Carrega("stageSelect");
        Carrega("granityCave");
        Engine.Step();
        int quantas = 0;
        var tipos = new System.Collections.Generic.HashSet<string>();
        Engine.Run(5.1f);
        foreach (var s in Engine.FindAll<ScenarioScript>())
        {
            quantas++;
            Assert.Contains(s.transform.position.x, new[] { 5f, 76.5f, 148f });
            int abertas = 0;
            foreach (Transform porta in s.doors.transform) if (porta.gameObject.activeSelf) { abertas++; tipos.Add(porta.name); }
            Assert.Equal(1, abertas);
        }
        Assert.Equal(3, quantas);
        Assert.Equal(3, tipos.Count);
        Assert.True(EnergyShield.script.sprite.activeSelf);
        Assert.True(PlayerStats.script.invencivel);
        Assert.True(Engine.Find("MapManager").GetComponent<MapManager>().rooms[0].transform.Find("position").gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }
}

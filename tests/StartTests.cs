/*
 * Starts the game, runs it into its second day and checks mission, hunger and pet, then resets the
 * engine and restarts to check the same pet and day return.
 */
using UnityEngine;
using Xunit;

public class StartTests : TesteDoJogo
{
    [Fact]
    public void UmDiaNovoEDepoisContinuaOMesmoJogo()
    {
        Program.Inicia();
        Assert.False(MainPetControler.script.eggs.activeSelf);
        Engine.Run(360 * 0.7f + 6);

        Assert.Equal("day 2", TimeControler.script.diaAtualText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("playingMission"));
        Assert.True(MissionControler.script.missionIcon.activeSelf);
        Assert.True(PlayerStats.script.fomeBar.value < 500);
        Assert.Equal("redBaby", PlayerStats.script.nomePet);
        Assert.Empty(Engine.exceptions);

        // PlayerPrefs stay in the temporary file until Dispose, so this restart reads what the
        // first run saved.
        Engine.Reset();
        Program.Inicia();
        Assert.False(MainPetControler.script.eggs.activeSelf);
        Assert.Equal("redBaby", PlayerStats.script.nomePet);
        Assert.Equal("day 2", TimeControler.script.diaAtualText.text);
        Assert.Empty(Engine.exceptions);
    }
}

using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads the "world" scene and runs frames for the given simulated seconds (one game day,
/// 360 × 0.7 s, by default), printing what the HUD shows once per game hour. On a new save it taps
/// the first egg, as a player's first tap would. Exits with 1 when a script threw.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        float segundos = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 360 * 0.7f;
        Inicia();

        int horaMostrada = -1;
        for (float t = 0; t < segundos; t += Time.deltaTime)
        {
            Engine.Step();
            int hora = (int)TimeControler.script.horaAtual;
            if (hora != horaMostrada)
            {
                horaMostrada = hora;
                Console.WriteLine(Hud());
            }
        }
        Engine.Quit();
        Console.WriteLine(Engine.exceptions.Count + " script exception(s)");
        return Engine.exceptions.Count == 0 ? 0 : 1;
    }

    /// <summary>Loads the world; on a new save the egg screen is open, and two seconds later the
    /// first egg is tapped, as a player's first tap would.</summary>
    public static void Inicia()
    {
        Cena.Registra();
        SceneManager.LoadScene("world");
        Engine.Step();
        Engine.Run(2);
        if (MainPetControler.script.eggs.activeSelf)
            MainPetControler.script.eggs.GetComponentInChildren<EvoButton>().evolve();
    }

    /// <summary>One line of what the HUD shows.</summary>
    public static string Hud()
    {
        var pet = PlayerStats.script;
        var tempo = TimeControler.script;
        return string.Format(CultureInfo.InvariantCulture,
            "{0} hour {1,3} | {2} {3} HP {4} | hunger {5} happiness {6} love {7} | mood {8} | chips {9}",
            tempo.diaAtualText.text, (int)tempo.horaAtual, pet.nomePet, pet.levelTx.text, pet.vidaAtualTx.text,
            pet.fomeBar.value, pet.felicidadeBar.value, pet.amorBar.value, pet.moodAtual,
            MainScript.script.canvasUI.transform.Find("statsHud").Find("chipsText").GetComponent<Text>().text);
    }
}

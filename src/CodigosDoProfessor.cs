/*
 * Shared enums used across the game. Each member converts to its zero-based position in the
 * declaration, so inserting or reordering members changes that integer.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum stages { training, rookie, champion, ultimate, mega };
public enum horaDoDia { manha, tarde, noite, madrugada };
/// <summary>
/// comidas, custoChip and State share leading member names but are separate types. meat is 0 in all
/// three, yet index 4 is potion in comidas and State and bits in custoChip.
/// </summary>
public enum comidas { meat, chicken, leaf, mush, potion, eggs, vazio };
public enum moods { happy, normal, sad, angry};
public enum MissionType { evolve, eatMeat, eatChicken, eatMush, eatLeaf, battle, getDataEgg, eatAny };
public enum natures { dragon, baby, aero, aquatic, machine, dark, florest, fight};
public enum crest { coragem, amizade, esperanca, sabedoria, luz, sinceridade, lealdade, amor};
public enum eggLine { redEgg, blueEgg, GreenEgg, purpleEgg, yellowEgg, numemonLine };
public enum custoChip { meat, chicken, leaf, mush, bits, medals, free };
public enum tipoBattleChip { extraAttack, cureChip, blockChip, powerChip, speedChip, aimChip, levelChip};
public enum State { meat, chicken, mush, leaf, potion };
/// <summary>
/// videoAdScript.reward switches on this value, and none makes reward do nothing.
/// </summary>
public enum prizeType { levelUp, timeWarp, none };

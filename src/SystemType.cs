using UnityEngine;

/// <summary>
/// Systems that open by player level; each value is the id of its sg_switch row and the mainid of its
/// sg_guide chain.
/// </summary>
public enum SystemType
{
	Squads = 1,
	Shop = 2,
	EquipStrength = 3,
	Sign = 4,
	LevelGift = 5,
	TreasureStrength = 6,
	DailyQuest = 7,
	Arena = 8,
	EliteCopy = 9,
	ActivityCopy = 10,
	RobTreasure = 11,
	PracticeTower = 12,
	Refine = 13,
	Destiny = 14,
	FamousGeneral = 15,
	Pet = 16,
	Resources = 17,
	Army = 18,
	Contest = 19,
	BossFight = 20,
	Astral = 21,
	WarSoul = 22
}

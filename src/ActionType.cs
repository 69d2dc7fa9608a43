/*
 * Gives each action kind a fixed number from 0: HP and MP gains and losses, CritHp, Shanbi.
 */
using UnityEngine;

public enum ActionType
{
    AddHp = 0,
    AddMp = 1,
    ReduceHp = 2,
    ReduceMp = 3,
    CritHp = 4,
    Shanbi = 5,
}

/*
 * Three box states with explicit values 0 to 2, NotEnough through Got.
 */
using UnityEngine;

public enum BoxState
{
    NotEnough = 0,
    NotGot = 1,
    Got = 2,
}

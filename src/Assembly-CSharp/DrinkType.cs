/*
 * Enumerations for ghost movement states, actions at a table, and drink kinds.
 */
using UnityEngine;
public enum GhostState
{
    ENTERING,
    SEARCHING,
    TRAVELLING_TO,
    AT_TABLE,
    TRAVELLING_FROM,
    EXITING,
    WAIT
}

public enum TableActions
{
    ORDER_DRINK,
    WAITING,
    TALKING,
    DRINK
}

public enum DrinkType
{
    WATER_SPIRITS,
    FIRE_EYE_JUMPERS,
    SMOKE_WATER
}

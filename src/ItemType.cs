/*
 * Lists the kinds of item, with None as an explicit no-kind value.
 */
using UnityEngine;

public enum ItemType
{
    Prize,
    Vehicle,
    GameMode,
    IAPItem,
    None
}

/*
 * Lists the three billboard modes: normal, horizontal or vertical facing.
 */
using UnityEngine;

public enum RenderBillBoardType
{
    Normal,
    Horizontal,
    Vertical
}

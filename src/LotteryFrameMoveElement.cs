/*
 * Lottery element type that adds no members of its own to LotteryBaseElement.
 */
using UnityEngine;

public class LotteryFrameMoveElement : LotteryBaseElement
{
}

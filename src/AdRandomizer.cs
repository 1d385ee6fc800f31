/*
 * Enums naming ad placement spots and how an ad is displayed: single, sequence or animated.
 */
using UnityEngine;
using ProCore.SpriteSheetAnimator;
using GARRITIX;

public enum AdType
{
    Court,
    CourtSide,
    RingSide,
    MiddleStadium,
    TopStadium
}

public enum AdDisplayType{
    single,
    sequence,
    animated
}
